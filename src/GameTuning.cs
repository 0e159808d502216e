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
/// The game's tuning values. Costs are linear in the level (a mineral, gem or zone index from 0):
/// level 0 costs one unit of its column, level 9 ten units. The item rows of PatternTable carry
/// one weight per zone: rolls of 0..99 (item picks) or 0..9999 (tile fills) are compared with
/// the running sum of a row range's weights, see DungeonLevelManager.PickWeightedIndex.
/// </summary>
public class GameTuning
{
    // Value popups (ValueDisplay arguments).
    public static int StepCount = 3;
    public static float BaseCost = 1000f;
    public static float CostStep = 0.05f;
    public static int BaseOffset = 20;

    // Cards: buying costs Radius times the sell value, which is the summed part values times
    // Bounce.
    public static float Bounce = 1f;
    public static float Radius = 2f;

    // Mouse buttons for InputState.IsNewMouseButtonPress: 0 left, 1 right, 2 middle.
    public static int ButtonRight = 1;
    public static int ButtonMiddle = 2;

    // Hero light radius in pixels: Capacity plus Limit per stage level.
    public static int Capacity = 100;
    public static int Limit = 20;

    // Relic values in shops, per zone display cost.
    public static int RecoilScale = 1;
    public static int ChargeRate = 2;

    // Name parts for SharedUtilities.GenerateRandomName.
    public static string[] DialogLines = new string[] { "Ka", "Lo", "Mi", "Ru", "Te", "Zo" };
    public static string[] TooltipLines = new string[] { "ba", "ki", "no", "ra", "su", "ve" };
    public static string[] CreditLines = new string[] { "n", "k", "s", "th", "l", "x" };

    // Obstacle waypoint steps in ms (MapChunkLoader): a range scaled by the tile value, a fixed
    // wait, and the speed between the points.
    public static int LowBound = 1000;
    public static float BoundRange = 1000f;
    public static int TimeLimit = 500;
    public static int MinDistance = 1000;
    public static float DistanceRange = 1000f;
    public static float PauseDuration = 1f;
    public static float MaxLives = 0f;

    // Factors on the scaled costs of platforms, obstacles and monsters.
    public static int DragRate = 1;
    public static int FrictionHigh = 1;
    public static int FrictionLow = 1;
    public static int MinSpread = 1;
    public static int TurnRate = 1;

    // Attack stats per card type, before the gem factors: projectile speed (health), range
    // (gold), delay between shots in ms (timer) and reload time in ms (damage); the power's
    // average cost is divided by the step.
    public static float MediumDelay = 400f;
    public static float LongDelay = 300f;
    public static float HoldDelay = 300f;
    public static float ExtendedDelay = 1000f;
    public static float ThirdStep = 3f;
    public static float SecondWaveDelay = 350f;
    public static float Cooldown = 250f;
    public static float WarmupTime = 500f;
    public static float MaxTimer = 1500f;
    public static float HalfStep = 2f;
    public static float FourthDelay = 600f;
    public static float FourthWaveTime = 500f;
    public static float FrameRate = 400f;
    public static float FifthDelay = 2000f;
    public static float SevenSixths = 7f / 6f;
    public static float SixthDelay = 300f;
    public static float SeventhDelay = 200f;
    public static float EighthDelay = 800f;
    public static float NinthDelay = 2500f;
    public static float InverseStep = 1f;
    public static float TenthDelay = 300f;
    public static float EleventhDelay = 100f;
    public static float TwelfthDelay = 250f;
    public static float Offset = 500f;

    // Charges per reload (the Wave/Slot/Tier values) and reloads (the Seed values) of each card
    // type; RandomSeed marks endless reloads and is never counted down.
    public static int RandomSeed = int.MaxValue;
    public static int FirstWave = 5;
    public static int FirstWaveSeed = RandomSeed;
    public static int ThirdWave = 3;
    public static int ThirdWaveSeed = 5;
    public static int FifthWave = 4;
    public static int FifthWaveSeed = 5;
    public static int FirstSlot = 2;
    public static int FirstSlotSeed = 3;
    public static int Tier = 10;
    public static int TierSeed = RandomSeed;

    // Projectiles of a spread shot.
    public static int SecondWave = 3;

    // Shop appearance prices: the sell value comes from ScoreTable (built with these factors by
    // DungeonLevelManager), buying costs EnemyRange times that.
    public static int EnemySpeed = 1;
    public static int EnemyFireRate = 1;
    public static int EnemyRange = 2;
    public static int[] ScoreTable = new int[19];

    // Build card flags: bit one and bit two (both: special item), one per build kind 4..37.
    public static int[] EnemyPattern = new int[34];

    // Mover speeds per mover kind, and the health factor per block variant.
    public static List<float> HighWeights = new List<float> { 2f, 3f, 4f, 5f };
    public static List<double> LowWeights = new List<double> { 1d, 1d, 1d, 1d };
    public static decimal WeightCap = 1m;
    public static decimal WeightFloor = 8m;

    // Gold for a beaten monster: its max health times both.
    public static double ScoreRate = 1d;
    public static double Friction = 1d;

    // Hero: speed and jump scales, energy refill per frame on safe tiles (part of the maximum),
    // part of the coins lost on death, gold pick throw time in ms, dropped items; the reward
    // counts (GetLinkId) of beaten heroes and movers.
    public static float Multiplier = 1f;
    public static float Growth = 1f;
    public static double MaxSpread = 0.01d;
    public static float Tolerance = 0.1f;
    public static double ShortDelay = 500d;
    public static int ReserveSlots = 1;
    public static int MaxSlots = 1;
    public static int StartSlots = 1;
    public static int MinSlots = 1;

    // Animation frame time in ms, jet and square speed, walk stride in pixels, mouse wheel step.
    public static int HudMargin = 100;
    public static float JitterAmount = 1f;
    public static int ViewHeight = 90;
    public static int ViewWidth = 120;
    public static float PulseStrength = 10f;

    // Slow mover climb speed per tile value, and the map screen's zoom steps.
    public static byte ZoomMin = 1;
    public static byte ZoomMax = 2;
    public static float[] SpeedSteps = new float[] { 1f, 2f, 4f };

    // Stats screen layout in pixels.
    public static float PlayfieldWidth = 640f;
    public static float PanelHeight = 100f;
    public static float PanelTop = 420f;
    public static float TileSize = 40f;

    // Inventory capacity, the capacity upgrades shops offer, and the number of save slots.
    public static int Reserve = 10;
    public static int[] ThresholdLevels = new int[] { 15, 20, 25 };
    public static int StartingLives = 3;

    // Stat percentages of generated items in shops: this zone, then the next zone.
    public static int PieceLimit = 20;
    public static int ScoreTarget = 60;
    public static int ShotCost = 30;
    public static int ReloadFrames = 81;

    // Shop stock per spawner kind (one entry per SpawnerActor.ActorKind, five): pairs of rows, minimum then maximum count for each column
    // (charms of the previous, this and the next zone, cards of this and the next zone, two
    // relics, build cards of this and the next zone, appearances).
    public static List<int[][]> ShapeSets = new List<int[][]>
    {
        new int[][] { new int[] { 1, 1, 0, 1, 0, 1, 0, 1, 0, 1 }, new int[] { 2, 2, 1, 2, 1, 1, 1, 2, 1, 1 } },
        new int[][] { new int[] { 1, 1, 0, 1, 0, 1, 0, 1, 0, 1 }, new int[] { 2, 2, 1, 2, 1, 1, 1, 2, 1, 1 } },
        new int[][] { new int[] { 1, 1, 0, 1, 0, 1, 0, 1, 0, 1 }, new int[] { 2, 2, 1, 2, 1, 1, 1, 2, 1, 1 } },
        new int[][] { new int[] { 1, 1, 0, 1, 0, 1, 0, 1, 0, 1 }, new int[] { 2, 2, 1, 2, 1, 1, 1, 2, 1, 1 } },
        new int[][] { new int[] { 1, 1, 0, 1, 0, 1, 0, 1, 0, 1 }, new int[] { 2, 2, 1, 2, 1, 1, 1, 2, 1, 1 } },
    };

    // Dungeon generation: marker grid steps, and the rounds of room placement (each round tries
    // every placer at random spots of the whole map, and only the few on reachable ground hold).
    public static int ShapeKinds = 2;
    public static int ShapeLevels = 2;
    public static int SpawnChance = 10;

    // Appearance tier of each zone (SettingIndex 51 is tier 0).
    public static SettingIndex[] TileKinds = new SettingIndex[]
    {
        (SettingIndex)51, (SettingIndex)52, (SettingIndex)53, (SettingIndex)54, (SettingIndex)55, (SettingIndex)56,
        (SettingIndex)57, (SettingIndex)58, (SettingIndex)59, (SettingIndex)60, (SettingIndex)61
    };

    // One colour per zone.
    public static List<Color> PaletteBright = new List<Color>
    {
        Color.LightGreen, Color.LightBlue, Color.Khaki, Color.LightSalmon, Color.Plum, Color.LightCyan,
        Color.Wheat, Color.LightPink, Color.PaleGoldenrod, Color.Lavender, Color.White
    };
    public static List<Color> PaletteWarm = new List<Color>
    {
        Color.SaddleBrown, Color.Sienna, Color.Peru, Color.Chocolate, Color.IndianRed, Color.Firebrick,
        Color.DarkGoldenrod, Color.Tomato, Color.OrangeRed, Color.DarkRed, Color.Maroon
    };
    public static Color[] PaletteDark = new Color[]
    {
        new Color(40, 40, 40), new Color(30, 30, 50), new Color(30, 45, 30), new Color(50, 35, 25), new Color(45, 25, 45),
        new Color(20, 40, 45), new Color(50, 45, 20), new Color(50, 20, 20), new Color(25, 25, 25), new Color(15, 15, 30),
        new Color(10, 10, 10)
    };
    public static Color[] PaletteMuted = new Color[]
    {
        new Color(90, 90, 90), new Color(70, 70, 110), new Color(70, 100, 70), new Color(110, 80, 60), new Color(100, 60, 100),
        new Color(50, 90, 100), new Color(110, 100, 50), new Color(110, 50, 50), new Color(60, 60, 60), new Color(40, 40, 70),
        new Color(30, 30, 30)
    };

    public static Random RandomSource = new Random();

    // Set from the save slot's name; ParseSeed turns it into the dungeon seed.
    public static string SeedText = string.Empty;

    public static int[][] PatternTable = BuildPatternTable();

    // Cost units per level, indexed by StatKind (Primary, Secondary, Minimum, Maximum, Average,
    // Speed).
    private static int[] ScaledUnits = new int[] { 1, 1, 10, 20, 10, 1 };
    private static int[] SellUnits = new int[] { 5, 5, 5, 10, 5, 1 };
    private static int[] DisplayUnits = new int[] { 10, 10, 5, 10, 10, 1 };

    public static int GetScaledCost(int level, StatKind kind)
    {
        return (level + 1) * ScaledUnits[(int)kind];
    }

    public static int GetSellValue(byte level, StatKind kind)
    {
        return (level + 1) * SellUnits[(int)kind];
    }

    public static int GetDisplayCost(int level, StatKind kind)
    {
        return (level + 1) * DisplayUnits[(int)kind];
    }

    /// <summary>
    /// Maximum energy at a stage level.
    /// </summary>
    public static double GetChainReward(int stageLevel)
    {
        return 100d * (stageLevel + 1);
    }

    /// <summary>
    /// Coins the stage upgrade to this level costs.
    /// </summary>
    public static int GetLevelReward(int stageLevel)
    {
        return 100 * stageLevel;
    }

    /// <summary>
    /// Consuming a charm gives this many times its sell value in energy.
    /// </summary>
    public static int GetRateBonus()
    {
        return 2;
    }

    public static bool HasBitOne(int pattern)
    {
        return (pattern & 1) != 0;
    }

    public static bool HasBitTwo(int pattern)
    {
        return (pattern & 2) != 0;
    }

    public static bool HasAllLowBits(int pattern)
    {
        return (pattern & 3) == 3;
    }

    /// <summary>
    /// The same text always gives the same seed (string.GetHashCode differs between runs).
    /// </summary>
    public static int ParseSeed()
    {
        int seed = 0;
        foreach (char c in SeedText)
            seed = unchecked(seed * 31 + c);
        // Kept positive and small enough for the callers' seed arithmetic (seed * 3, + 10000).
        return (seed & int.MaxValue) % 1000000;
    }

    /// <summary>
    /// Rows: 0..9 horizontal zone range and pickups, 10..19 vertical zone range and level
    /// descriptors, 20..27 enemy spawns, 28..33 tile behaviours (spinning and climbing
    /// platforms), 34 electric blocks, 35..51 tile decorations (moving platforms, obstacles,
    /// chasers), 52..55 the four card types, 56..89 the build kinds, 90..108 the shop appearance
    /// tiers. Columns: the eleven zones. Tile rows are rolled out of 10000 per tile, so 10 is one
    /// tile in a thousand.
    /// </summary>
    private static int[][] BuildPatternTable()
    {
        int[][] table = new int[109][];
        for (int row = 0; row < table.Length; row++)
            table[row] = new int[11];
        for (int zone = 0; zone < 11; zone++)
        {
            int tier = Math.Min(zone, 9);
            table[tier][zone] = 100;
            table[10 + tier][zone] = 50;
            for (int row = 20; row <= 51; row++)
                table[row][zone] = 10;
            table[52][zone] = 40;
            table[53][zone] = 30;
            table[54][zone] = 20;
            table[55][zone] = 10;
            for (int row = (int)ItemFlag.AttackRangeStart; row <= (int)ItemFlag.AttackRangeEnd; row++)
                table[row][zone] = 2;
            for (int row = (int)ItemFlag.ShopRangeStart; row <= (int)ItemFlag.ShopRangeEnd; row++)
                table[row][zone] = 5;
        }
        return table;
    }

    public enum ItemFlag
    {
        FirstAttackKind = 52,
        LastAttackKind = 55,
        AttackRangeStart = 56,
        AttackRangeEnd = 89,
        ShopRangeStart = 90,
        ShopRangeEnd = 108,
    }
}
