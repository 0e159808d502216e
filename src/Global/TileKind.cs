using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Base;
using PlatformBase;
using PlatformanceBase;
using PlatformBaseDataTypes;
using Controls;
using Highscores2;

/// <summary>
/// Room template codes and object pool indices share these values. A template code that places
/// an object equals the index of the pool the object comes from: a Colored code minus 58 is the
/// sheet row, an Ore code minus 177 and a Gem code minus 187 the treasure, a Void code minus 197
/// the tutorial barrier row, and the rest follow MapChunkLoader's pool arithmetic.
/// </summary>
public enum TileKind
{
    // Template codes that only shape the grid.
    None = 0,
    Empty = 1,
    Start = 2,
    Undefined = 3,
    Dungeon = 4,
    Earth = 5,
    Heaven = 6,
    Ruins = 7,
    Techno = 10,
    SolidA = 11,
    SolidB = 12,
    Upgrade = 13,
    Rotate = 14,

    // Block pools: half blocks use CompactElement00, every other block CompactElement01.
    Wall = 8,
    CompactElement00 = Wall,
    Ground = 9,
    CompactElement01 = Ground,
    AnimatedTile = 15,
    Electric = AnimatedTile,

    // Creature kinds, pools 36 + margin.
    Wall1 = 37,
    Wall3 = 39,
    Wall4 = 40,
    Wall6 = 42,
    Wall7 = 43,

    // Hazard collider pools: the hero's from 44, the level's from 51.
    SingleShot = 44,
    SpreadShot = 45,
    PierceShot = 46,
    AreaShot = 47,
    EffectBurst = 48,
    SpecialShot = 49,
    BlockShot = 50,
    SingleShotAlt = 51,
    SpreadShotAlt = 52,
    PierceShotAlt = 53,
    AreaShotAlt = 54,
    EffectGlow = 55,

    // Actor pools, 58 + sheet row.
    ArrowB = 60,
    ArrowC = 61,
    ArrowD = 62,
    BridgeA = 63,
    BridgeB = 64,
    BridgeC = 65,
    LadderA = 66,
    LadderB = 67,
    LadderC = 68,
    LadderD = 69,
    LadderE = 70,
    ColoredA = 94,
    ColoredB = 95,
    ColoredC = 96,
    ColoredD = 97,
    ColoredE = 98,
    ColoredF = 99,
    ColoredG = 100,
    ColoredH = 101,
    ColoredI = 102,
    Spike = 103,

    // Moving object pools, 115 + sheet column.
    SpinningPlatform1 = 115,
    SpinningPlatform2 = 116,
    Floor = SpinningPlatform2,
    SpinningPlatform3 = 117,
    SpinningPlatform4 = 118,
    LinearPlatformSpecial = 119,
    LinearPlatform1 = 121,
    DrillB = LinearPlatform1,
    LinearPlatform2 = 122,
    LinearPlatform3 = 123,
    DrillA = LinearPlatform3,
    LinearPlatform4 = 124,
    SlidingPlatform1 = 125,
    SlidingPlatform2 = 126,
    SlidingPlatform3 = 127,
    SlidingPlatform4 = 128,
    Obstacle1 = 129,
    PipeA = Obstacle1,
    Obstacle2 = 130,
    PipeD = Obstacle2,
    Obstacle3 = 131,
    PipeB = Obstacle3,
    Obstacle4 = 132,
    PipeC = Obstacle4,
    SecondObstacle1 = 133,
    PipeE = SecondObstacle1,
    SecondObstacle2 = 134,
    PipeH = SecondObstacle2,
    SecondObstacle3 = 135,
    PipeF = SecondObstacle3,
    SecondObstacle4 = 136,
    PipeG = SecondObstacle4,

    // Boss chain pools, beside the boss group at 174.
    BulletSpawner = 173,
    ChaserA = 175,
    ChaserB = 176,

    // Background arcs, pools 177 to 186.
    OreA = 177,
    OreB = 178,
    OreC = 179,
    OreD = 180,
    OreE = 181,
    OreF = 182,
    OreG = 183,
    OreH = 184,
    OreI = 185,
    OreJ = 186,
    GemA = 187,
    GemB = 188,
    GemC = 189,
    GemD = 190,
    GemE = 191,
    GemF = 192,
    GemG = 193,
    GemH = 194,
    GemI = 195,
    GemJ = 196,

    // Tutorial barrier rows, GardenLevel.HideRow.
    VoidA = 197,
    TutoBarrierJump = VoidA,
    VoidB = 198,
    TutoBarrierShop = VoidB,
    VoidC = 199,
    TutoBarrierPostShop = VoidC,
    VoidD = 200,
    TutoBarrierInventory = VoidD,
    VoidE = 201,
    Hidden = VoidE,
}
