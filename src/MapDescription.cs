/*
 * Enumerations for game sequences, difficulty levels and block kinds, plus a three-dimensional
 * chunk of ints. GameSequence and Difficulty tag each member with a short-name attribute whose
 * string matches the member name. BlockType values follow declaration order, from None at 0 to
 * Count last.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using PlatformBase;
using Base;

#region  GameSequence enum

public enum GameSequence
{
    [EnumShortGameName("Tomb")]
    Tomb,
    [EnumShortGameName("Demo")]
    Demo,
    [EnumShortGameName("SnakeRoom")]
    SnakeRoom,
    [EnumShortGameName("TheEnd")]
    TheEnd
}
#endregion

#region  Difficulty enum

/// <summary>
/// Members take the values 0 to 2 in order, so Easy is also the default value.
/// </summary>
public enum Difficulty
{
    [EnumShortGameName("Easy")]
    Easy,
    [EnumShortGameName("Medium")]
    Medium,
    [EnumShortGameName("HardCore")]
    HardCore
}
#endregion

#region  BlockType enum

public enum BlockType
{
    /// <summary>
    /// None is 0, so a fresh BlockType field or a zeroed array element reads as None.
    /// </summary>
    None, // Default Block Value

    // Earth Block Version Start:
    Earth_Default_1,
    Earth_Default_2,
    Earth_Default_3,
    Earth_Default_4,
    Earth_Default_5,

    /// <summary>
    /// Every group lists its themes in the same order: Earth, Techno, Ruins, Dungeon, Heaven. The
    /// defaults take 1 to 25, so Techno_Default_1 is 6.
    /// </summary>
    Techno_Default_1,
    Techno_Default_2,
    Techno_Default_3,
    Techno_Default_4,
    Techno_Default_5,

    Ruins_Default_1,
    Ruins_Default_2,
    Ruins_Default_3,
    Ruins_Default_4,
    Ruins_Default_5,

    Dungeon_Default_1,
    Dungeon_Default_2,
    Dungeon_Default_3,
    Dungeon_Default_4,
    Dungeon_Default_5,

    Heaven_Default_1,
    Heaven_Default_2,
    Heaven_Default_3,
    Heaven_Default_4,
    Heaven_Default_5,

    /// <summary>
    /// Top blocks continue at 26 (Earth_Top_1 = 1 + 25 defaults), four per theme through 45; Inside
    /// runs 46 to 65, Half 66 to 80, Left 81 to 90 and Right 91 to 100.
    /// </summary>
    Earth_Top_1,
    Earth_Top_2,
    Earth_Top_3,
    Earth_Top_4,

    Techno_Top_1,
    Techno_Top_2,
    Techno_Top_3,
    Techno_Top_4,

    Ruins_Top_1,
    Ruins_Top_2,
    Ruins_Top_3,
    Ruins_Top_4,

    Dungeon_Top_1,
    Dungeon_Top_2,
    Dungeon_Top_3,
    Dungeon_Top_4,

    Heaven_Top_1,
    Heaven_Top_2,
    Heaven_Top_3,
    Heaven_Top_4,

    Earth_Inside_1,
    Earth_Inside_2,
    Earth_Inside_3,
    Earth_Inside_4,

    Techno_Inside_1,
    Techno_Inside_2,
    Techno_Inside_3,
    Techno_Inside_4,

    Ruins_Inside_1,
    Ruins_Inside_2,
    Ruins_Inside_3,
    Ruins_Inside_4,

    Dungeon_Inside_1,
    Dungeon_Inside_2,
    Dungeon_Inside_3,
    Dungeon_Inside_4,

    Heaven_Inside_1,
    Heaven_Inside_2,
    Heaven_Inside_3,
    Heaven_Inside_4,

    Earth_Half_1,
    Earth_Half_2,
    Earth_Half_3,

    Techno_Half_1,
    Techno_Half_2,
    Techno_Half_3,

    Ruins_Half_1,
    Ruins_Half_2,
    Ruins_Half_3,

    Dungeon_Half_1,
    Dungeon_Half_2,
    Dungeon_Half_3,

    Heaven_Half_1,
    Heaven_Half_2,
    Heaven_Half_3,

    Earth_Left_1,
    Earth_Left_2,

    Techno_Left_1,
    Techno_Left_2,

    Ruins_Left_1,
    Ruins_Left_2,

    Dungeon_Left_1,
    Dungeon_Left_2,

    Heaven_Left_1,
    Heaven_Left_2,

    Earth_Right_1,
    Earth_Right_2,

    Techno_Right_1,
    Techno_Right_2,

    Ruins_Right_1,
    Ruins_Right_2,

    Dungeon_Right_1,
    Dungeon_Right_2,

    Heaven_Right_1,
    Heaven_Right_2,

    ElectricBlock01,


    BuildColorTurquoise,
    BuildColorGreen2,
    BuildColorPurple,
    BuildColorPink,
    BuildColorLightBlue,
    BuildColorOrange,
    BuildColorBlue,
    BuildColorEarth,

    BuildPlateBlue,

    BuildDiggerRemover,
    BuildDigger01,
    BuildDigger02,
    BuildDigger03,
    BuildDigger04,
    BuildDigger05,
    BuildDigger06,
    BuildDigger07,
    BuildDigger08,
    BuildDigger09,
    BuildDigger10,

    BuildFlag01,

    BuildRock01,
    BuildRock02,
    BuildTree01,
    BuildTree02,
    BuildGrass1,
    BuildGrass2,
    BuildWood1,
    BuildStone01,
    BuildStone02,
    BuildStoneCat,
    BuildStoneOwl,
    BuildVolcanoRock,
    BuildCrate01,

    /// <summary>
    /// UndefinedBlock is 136 and Count is 137, the number of members before it; inserting a member
    /// anywhere renumbers every later one.
    /// </summary>
    UndefinedBlock,

    Count,
}
#endregion

#region  ChunkData structure

public struct ChunkData
{
    /// <summary>
    /// A default ChunkData has all sizes at 0 and Blocks null, so Blocks must be allocated before
    /// indexing.
    /// </summary>
    public int SizeX; // Longueur X
    public int SizeY; // Longueur Y
    public int SizeZ; // Longueur Z
    /// <summary>
    /// Jagged, so each inner array can differ in length; nothing here makes the lengths match
    /// SizeX, SizeY and SizeZ.
    /// </summary>
    public int[][][] Blocks;
}

#endregion
