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

public class GameTuning
{
    public static float BaseCost { get; set; }
    public static int BaseOffset { get; set; }
    public static float Bounce { get; set; }
    public static float BoundRange { get; set; }
    public static object ButtonMiddle { get; set; }
    public static object ButtonRight { get; set; }
    public static int Capacity { get; set; }
    public static int ChargeRate { get; set; }
    public static float Cooldown { get; set; }
    public static float CostStep { get; set; }
    public static string[] CreditLines { get; set; }
    public static string[] DialogLines { get; set; }
    public static float DistanceRange { get; set; }
    public static int DragRate { get; set; }
    public static float EighthDelay { get; set; }
    public static float EleventhDelay { get; set; }
    public static int EnemyFireRate { get; set; }
    public static object[] EnemyPattern { get; set; }
    public static int EnemyRange { get; set; }
    public static int EnemySpeed { get; set; }
    public static float ExtendedDelay { get; set; }
    public static float FifthDelay { get; set; }
    public static int FifthWave { get; set; }
    public static int FifthWaveSeed { get; set; }
    public static int FirstSlot { get; set; }
    public static int FirstSlotSeed { get; set; }
    public static int FirstWave { get; set; }
    public static int FirstWaveSeed { get; set; }
    public static float FourthDelay { get; set; }
    public static float FourthWaveTime { get; set; }
    public static float FrameRate { get; set; }
    public static double Friction { get; set; }
    public static int FrictionHigh { get; set; }
    public static int FrictionLow { get; set; }
    public static double GetChainReward(int p0) { return default(double); }
    public static int GetDisplayCost(int p0, StatKind p1) { return default(int); }
    public static int GetLevelReward(int p0) { return default(int); }
    public static int GetRateBonus() { return default(int); }
    public static int GetScaledCost(int p0, StatKind p1) { return default(int); }
    public static int GetSellValue(byte p0, StatKind p1) { return default(int); }
    public static float Growth { get; set; }
    public static float HalfStep { get; set; }
    public static bool HasAllLowBits(object p0) { return default(bool); }
    public static bool HasBitOne(object p0) { return default(bool); }
    public static bool HasBitTwo(object p0) { return default(bool); }
    public static List<float> HighWeights { get; set; }
    public static float HoldDelay { get; set; }
    public static int HudMargin { get; set; }
    public static float InverseStep { get; set; }
    public static float JitterAmount { get; set; }
    public static int Limit { get; set; }
    public static float LongDelay { get; set; }
    public static int LowBound { get; set; }
    public static List<double> LowWeights { get; set; }
    public static float MaxLives { get; set; }
    public static object MaxSlots { get; set; }
    public static double MaxSpread { get; set; }
    public static float MaxTimer { get; set; }
    public static float MediumDelay { get; set; }
    public static int MinDistance { get; set; }
    public static int MinSlots { get; set; }
    public static int MinSpread { get; set; }
    public static float Multiplier { get; set; }
    public static float NinthDelay { get; set; }
    public static float Offset { get; set; }
    public static List<Color> PaletteBright { get; set; }
    public static Color[] PaletteDark { get; set; }
    public static Color[] PaletteMuted { get; set; }
    public static List<Color> PaletteWarm { get; set; }
    public static float PanelHeight { get; set; }
    public static float PanelTop { get; set; }
    public static int ParseSeed() { return default(int); }
    public static int[][] PatternTable { get; set; }
    public static float PauseDuration { get; set; }
    public static int PieceLimit { get; set; }
    public static float PlayfieldWidth { get; set; }
    public static float PulseStrength { get; set; }
    public static float Radius { get; set; }
    public static int RandomSeed { get; set; }
    public static Random RandomSource { get; set; }
    public static int RecoilScale { get; set; }
    public static int ReloadFrames { get; set; }
    public static int Reserve { get; set; }
    public static object ReserveSlots { get; set; }
    public static double ScoreRate { get; set; }
    public static int[] ScoreTable { get; set; }
    public static int ScoreTarget { get; set; }
    public static int SecondWave { get; set; }
    public static float SecondWaveDelay { get; set; }
    public static string SeedText { get; set; }
    public static float SevenSixths { get; set; }
    public static float SeventhDelay { get; set; }
    public static int ShapeKinds { get; set; }
    public static int ShapeLevels { get; set; }
    public static List<int[][]> ShapeSets { get; set; }
    public static double ShortDelay { get; set; }
    public static int ShotCost { get; set; }
    public static float SixthDelay { get; set; }
    public static int SpawnChance { get; set; }
    public static float[] SpeedSteps { get; set; }
    public static int StartSlots { get; set; }
    public static int StartingLives { get; set; }
    public static int StepCount { get; set; }
    public static float TenthDelay { get; set; }
    public static float ThirdStep { get; set; }
    public static int ThirdWave { get; set; }
    public static int ThirdWaveSeed { get; set; }
    public static int[] ThresholdLevels { get; set; }
    public static int Tier { get; set; }
    public static int TierSeed { get; set; }
    public static SettingIndex[] TileKinds { get; set; }
    public static float TileSize { get; set; }
    public static int TimeLimit { get; set; }
    public static float Tolerance { get; set; }
    public static string[] TooltipLines { get; set; }
    public static int TurnRate { get; set; }
    public static float TwelfthDelay { get; set; }
    public static int ViewHeight { get; set; }
    public static int ViewWidth { get; set; }
    public static float WarmupTime { get; set; }
    public static decimal WeightCap { get; set; }
    public static decimal WeightFloor { get; set; }
    public static byte ZoomMax { get; set; }
    public static byte ZoomMin { get; set; }

    public enum ItemFlag
    {
        AttackRangeEnd,
        AttackRangeStart,
        FirstAttackKind,
        LastAttackKind,
        ShopRangeEnd,
        ShopRangeStart,
    }
}
