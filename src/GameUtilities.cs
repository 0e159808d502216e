/*
 * Builds and displays the game's items: it rolls seeded random stat pairs into one of four stat
 * records, fires an attack's projectiles with their sounds, and draws an item's stats against the
 * owned item of the same kind. It also picks which of several shared static menus applies to a
 * screen, and holds the menu actions that move items between the inventory, the scene's left and
 * right containers and the tile inventory, or add and remove coins. GenerateObject calls
 * RollFourStats, RollFiveStats or RollEightStats, and each of those calls RollStats, all on one
 * Random, so a seed gives the same item each time. DrawStatComparison relies on GetSelector, Draw
 * and GetPList and on the layout fields at the top of the class.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

/// <summary>
/// Static Wrapper for some features.
/// </summary>
public static class GameUtilities
{
    /// <summary>
    /// Vertical step added to the caller's position after each stat row, so rows stack 20 units
    /// apart.
    /// </summary>
    private static int m_DrawText_Y_Height = 20;
    /// <summary>
    /// The three X spacings are cumulative: the label sits at X+150, the value at X+300 and the
    /// difference text at X+400.
    /// </summary>
    private static int m_DrawText_X_StringSpacing = 150;
    private static int m_DrawText_X_ArrowSpacing = 150;
    private static int m_DrawText_X_PointSpacing = 100;

    /// <summary>
    /// Indexed by the integer value of a StatTrend, so the trend chosen for a row decides that
    /// row's colour.
    /// </summary>
    private static Color[] m_DrawText_Colors = { Color.White, Color.LawnGreen, Color.Red };

    /// <summary>
    /// Differences no larger than this count as equal in GetSelector, so 1.0005 against 1.0 is
    /// shown as neutral.
    /// </summary>
    private static float m_DrawText_precission = 0.001f;

    /// <summary>
    /// Menus.
    /// </summary>
    public static DescriptionMenuItem HeroMenu = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), StringTable.Get(2071790379), StringTable.Get(2071802312), new PlatformBase.MenuAction(ConfirmPurchase), new PlatformBase.MenuAction(ExecuteStore));
    /// <summary>
    /// Each menu is built once when the class is first used, and SelectMenu hands out these same
    /// instances. Each one binds its first action, and HeroMenu also binds a second action, to the
    /// private handlers further down.
    /// </summary>
    public static DescriptionMenuItem ShopMenu = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), StringTable.Get(2071790375), (string)null, new PlatformBase.MenuAction(ExecuteRemove), (PlatformBase.MenuAction)null);
    public static DescriptionMenuItem InventoryMenu = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), StringTable.Get(2071790419), (string)null, new PlatformBase.MenuAction(ExecuteArchieve), (PlatformBase.MenuAction)null);
    public static DescriptionMenuItem QuestMenu = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), StringTable.Get(2071792744), (string)null, new PlatformBase.MenuAction(ExecutePurchase), (PlatformBase.MenuAction)null);
    public static DescriptionMenuItem UpgradeMenu = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), StringTable.Get(2071802309), (string)null, new PlatformBase.MenuAction(ExecuteSell), (PlatformBase.MenuAction)null);
    public static DescriptionMenuItem BlankMenu = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), (string)null, (string)null, (PlatformBase.MenuAction)null, (PlatformBase.MenuAction)null);
    /// <summary>
    /// Built with no text or actions, and returned by SelectMenu for MenuContext.Other.
    /// </summary>
    public static DescriptionMenuItem PlaceholderMenu = new WeaponMenuEntry(ServiceLocator.GetDynamicMenuManager(), null, null, null, null);

    /// <summary>
    /// Adds Size steps of Step to InitialTime for a total period, turns it into a per-second rate
    /// as 1000 / total, and scales that by Time * Size. Example: Time 2, Size 3, Step 10,
    /// InitialTime 20 gives a total of 50, a rate of 20 and Arcs 6, so the result is 120. A total
    /// of zero makes the float division infinite, or NaN when Arcs is also zero.
    /// </summary>
    public static float CalculateRate(float Time, int Size, float Step, float InitialTime)
    {
        float TotalTime = InitialTime + Size * Step;
        float frequencyInHertz = 1000f / TotalTime;
        float Arcs = Time * Size;
        return frequencyInHertz * Arcs;
    }

    /// <summary>
    /// Show the drop help on the first run when the object is new or better than the owned one.
    /// </summary>
    /// <param name="H"></param>
    /// <returns>Whether the bag still has room.</returns>
    public static bool CheckDropHelp(Gardener H,
                                     IPlayerStats BC)
    {
        // Read before any state changes, so the result reflects the bag as it was on entry,
        // whatever happens to the help flags.
        bool RefreshHero = !H.CheckBagFull();
        if (H.IsFirstRun())
        {
            AttackKind Kind = BC.GetAttackKind();
            // Help applies when the hero owns nothing of this attack kind, or when the new item's
            // level is above the owned item's level. An equal level does not trigger it.
            bool ShowHelp = !H.HasItem(Kind) || H.HasItem(Kind) && BC.GetLevel() > H.GetItem(Kind).GetSequence().GetLevel();

            if (ShowHelp)
            {
                // Setting the screen's static help mode and clearing the first-run flag together
                // makes the drop help appear at most once per first run.
                TreasureHunt.GameplayScreen.ms_displayGardenHelp = TreasureHunt.EHelpMode.DropObjects;
                H.SetFirstRun(false);
            }
        }
        return RefreshHero;
    }

    /// <summary>
    /// Generate a random object for a zone.
    /// </summary>
    public static AttackController GenerateObject(int H, int Seed, int Min, int Max, bool GreenIce)
    {
        // A fresh Random from the given seed makes the whole roll repeatable. Adding, removing or
        // reordering any RS.Next call here or in the roll helpers changes which item a seed
        // produces.
        System.Random RS = new System.Random(Seed);

        // Num is in 0..99 and picks from row H of the weight table, between the first and last
        // attack kind flags.
        int Num = RS.Next(0, 100);
        byte Gen = DungeonLevelManager.PickWeightedIndex(DungeonLevelManager.GetWeightTable()[H], GameTuning.ItemFlag.FirstAttackKind, GameTuning.ItemFlag.LastAttackKind, Num, (byte)100);
        // A pick of 100 is folded to 0 before the cast, so it takes the kind whose value is 0.
        Gen = Gen != 100 ? Gen : (byte)0;

        BytePair Stat1;
        Stat1 = default(BytePair);
        BytePair Stat2;
        Stat2 = default(BytePair);
        BytePair Stat3;
        Stat3 = default(BytePair);
        BytePair Stat4;
        Stat4 = default(BytePair);
        BytePair Stat5;
        Stat5 = default(BytePair);
        BytePair Stat6;
        Stat6 = default(BytePair);
        BytePair Stat7;
        Stat7 = default(BytePair);

        IPlayerStats Stats;
        // Each kind fills a different subset of the seven pairs: Single uses 1, 3, 4 and 7, Spread
        // and Pierce use 1, 3, 4, 5 and 7, and Area uses all seven. The unused pairs stay at their
        // default. Only Single passes GreenIce on. Any other kind returns null, so callers must
        // handle a missing item.
        switch ((AttackKind)Gen)
        {
            case AttackKind.Single:
                RollFourStats(H, RS, ref Stat1, ref Stat3, ref Stat4, ref Stat7, Min, Max, GreenIce);
                Stats = new LevelThumbnail(Stat1, Stat3, Stat4, Stat7, GameTuning.FirstWaveSeed, GameTuning.FirstWave);
                return new AttackController(Stats);
            case AttackKind.Spread:
                RollFiveStats(H, RS, ref Stat1, ref Stat3, ref Stat4, ref Stat5, ref Stat7, Min, Max);
                Stats = new ItemInfo(Stat1, Stat3, Stat4, Stat5, Stat7, GameTuning.ThirdWaveSeed, GameTuning.ThirdWave);
                return new AttackController(Stats);
            case AttackKind.Pierce:
                RollFiveStats(H, RS, ref Stat1, ref Stat3, ref Stat4, ref Stat5, ref Stat7, Min, Max);
                Stats = new PlayerRecord(Stat1, Stat3, Stat4, Stat5, Stat7, GameTuning.FifthWaveSeed, GameTuning.FifthWave);
                return new AttackController(Stats);
            case AttackKind.Area:
                RollEightStats(H, RS, ref Stat1, ref Stat2, ref Stat3, ref Stat4, ref Stat5, ref Stat6, ref Stat7, Min, Max);
                Stats = new UnitStats(Stat1, Stat2, Stat3, Stat4, Stat5, Stat6, Stat7, GameTuning.FirstSlotSeed, GameTuning.FirstSlot);
                return new AttackController(Stats);
            default:
                return null;
        }
    }

    /// <summary>
    /// Produces three key bytes for zone H. Stat2 is the zone's vertical range value Base. Stat1 is
    /// random within one step of Base, clamped at 0 below and at 9 above. Stat3 is 5..9 for zones
    /// above 6 and 0..4 otherwise.
    /// </summary>
    public static void RollStats(int H,
                                 System.Random RS,
                                 ref byte Stat1,
                                 ref byte Stat2,
                                 ref byte Stat3,
                                 bool GreenIce)
    {
        int Base = DungeonLevelManager.GetZoneRange(H, AxisKind.Vertical);
        DungeonLevelManager.GetZoneRange(H, AxisKind.Horizontal);
        DungeonLevelManager.GetZoneCount();
        // With Base 5 the bounds are 4 and 6. With Base 0 they are 0 and 1, and with Base 9 they
        // are 8 and 9, so the step never crosses those edges.
        int Base2 = Base > 0 ? Base - 1 : Base;
        int Base3 = Base < 9 ? Base + 1 : 9;

        // GreenIce raises the lower bound to the upper one, so Stat1 is forced to Base3. For Base
        // 5 that is always 6.
        Base2 = GreenIce ? Base3 : Base2;

        // Random.Next excludes its upper bound, hence the +1 that makes Base3 reachable.
        Stat1 = (byte)RS.Next(Base2, Base3 + 1);
        Stat2 = (byte)Base;
        // Consumes one more value from RS after Stat1, so it must stay after Stat1 to keep seeded
        // results stable.
        Stat3 = H > 6 ? (byte)(RS.Next(0, 5) + 5) : (byte)RS.Next(0, 5);
    }

    /// <summary>
    /// Spreads the three RollStats keys over four pairs: Key1 goes to the first, Key2 to the second
    /// and third, and Key3 to the fourth. Each pair's second byte is drawn from Min up to but not
    /// including Max. Random.Next throws when Min exceeds Max, and values above 255 wrap when cast
    /// to byte.
    /// </summary>
    public static void RollFourStats(int H,
                                     System.Random RS,
                                     ref BytePair Stat1,
                                     ref BytePair Stat2,
                                     ref BytePair Stat3,
                                     ref BytePair Stat4,
                                     int Min,
                                     int Max,
                                     bool GreenIce)
    {
        byte Key1 = 0;
        byte Key2 = 0;
        byte Key3 = 0;
        RollStats(H, RS, ref Key1, ref Key2, ref Key3, GreenIce);
        Stat1.FirstByte = Key1;
        // Each SecondByte draw comes after RollStats and in pair order, which keeps a given seed's
        // output fixed.
        Stat1.SecondByte = (byte)RS.Next(Min, Max);
        Stat2.FirstByte = Key2;
        Stat2.SecondByte = (byte)RS.Next(Min, Max);
        Stat3.FirstByte = Key2;
        Stat3.SecondByte = (byte)RS.Next(Min, Max);
        Stat4.FirstByte = Key3;
        Stat4.SecondByte = (byte)RS.Next(Min, Max);
    }

    /// <summary>
    /// Same scheme as RollFourStats with GreenIce fixed to false: Key1 goes to the first pair, Key2
    /// to the middle three, Key3 to the last, and each second byte comes from Min..Max-1.
    /// </summary>
    public static void RollFiveStats(int H,
                                     System.Random RS,
                                     ref BytePair Stat1,
                                     ref BytePair Stat2,
                                     ref BytePair Stat3,
                                     ref BytePair Stat4,
                                     ref BytePair Stat5,
                                     int Min,
                                     int Max)
    {
        bool GreenIce = false;
        byte Key1 = 0;
        byte Key2 = 0;
        byte Key3 = 0;
        RollStats(H, RS, ref Key1, ref Key2, ref Key3, GreenIce);
        Stat1.FirstByte = Key1;
        Stat1.SecondByte = (byte)RS.Next(Min, Max);
        Stat2.FirstByte = Key2;
        Stat2.SecondByte = (byte)RS.Next(Min, Max);
        Stat3.FirstByte = Key2;
        Stat3.SecondByte = (byte)RS.Next(Min, Max);
        Stat4.FirstByte = Key2;
        Stat4.SecondByte = (byte)RS.Next(Min, Max);
        Stat5.FirstByte = Key3;
        Stat5.SecondByte = (byte)RS.Next(Min, Max);
    }

    /// <summary>
    /// Fills seven pairs with GreenIce off: Key1 goes to the first two, Key2 to the next four, and
    /// Key3 to the last. Each second byte is again drawn in order from Min..Max-1.
    /// </summary>
    public static void RollEightStats(int H,
                                      System.Random RS,
                                      ref BytePair Stat1,
                                      ref BytePair Stat2,
                                      ref BytePair Stat3,
                                      ref BytePair Stat4,
                                      ref BytePair Stat5,
                                      ref BytePair Stat6,
                                      ref BytePair Stat7,
                                      int Min,
                                      int Max)
    {
        bool GreenIce = false;
        byte Key1 = 0;
        byte Key2 = 0;
        byte Key3 = 0;
        RollStats(H, RS, ref Key1, ref Key2, ref Key3, GreenIce);
        Stat1.FirstByte = Key1;
        Stat1.SecondByte = (byte)RS.Next(Min, Max);
        Stat2.FirstByte = Key1;
        Stat2.SecondByte = (byte)RS.Next(Min, Max);
        Stat3.FirstByte = Key2;
        Stat3.SecondByte = (byte)RS.Next(Min, Max);
        Stat4.FirstByte = Key2;
        Stat4.SecondByte = (byte)RS.Next(Min, Max);
        Stat5.FirstByte = Key2;
        Stat5.SecondByte = (byte)RS.Next(Min, Max);
        Stat6.FirstByte = Key2;
        Stat6.SecondByte = (byte)RS.Next(Min, Max);
        Stat7.FirstByte = Key3;
        Stat7.SecondByte = (byte)RS.Next(Min, Max);
    }

    /// <summary>
    /// Get an object of the given kind.
    /// </summary>
    public static IPlayerStats CreateUnitOfKind(AttackKind Key)
    {
        // The four attack kinds map to the default value of their stat type. Any other kind
        // becomes a BuildItem carrying the kind and two zeros.
        switch (Key)
        {
            case AttackKind.Single: return default(LevelThumbnail);
            case AttackKind.Spread: return default(ItemInfo);
            case AttackKind.Pierce: return default(PlayerRecord);
            case AttackKind.Area: return default(UnitStats);
        }
        return new BuildItem(Key, 0, 0);
    }

    /// <summary>
    /// Play Attack Effect.
    /// </summary>
    /// <param name="Manager"></param>
    /// <param name="Alternate"></param>
    /// <param name="Duration"></param>
    /// <param name="Position"></param>
    /// <param name="Direction"></param>
    /// <param name="Duration2"></param>
    /// <param name="IsLastLevel"></param>
    public static void PlayAttackEffect(ObjectManager Manager,
                                        bool Alternate,
                                        IPlayerStats Duration,
                                        Vector2 Position,
                                        Vector2 Direction,
                                        ref double Duration2,
                                        bool IsLastLevel)
    {
        // The caller gets the item's timer through the ref parameter, for example to time the next
        // shot.
        Duration2 = Duration.GetTimer();

        // The gold stat is passed as the fourth SpawnObject argument for every kind.
        float Distance = Duration.GetGold();

        AttackKind Kind = Duration.GetAttackKind();

        // Every branch spawns with velocity GetHealth() * Direction and picks one of four sound
        // variants with the current millisecond % 4. The bases are 0 for Single, 10 for Spread, 20
        // for Pierce, 30 for Area, and 36 or 40 for the remaining kinds.
        switch (Kind)
        {
            case AttackKind.Single:
                {
                    Vector2 C = Duration.GetHealth() * Direction;
                    HazardCollider Effect = Manager.SpawnObject(Alternate ? TileKind.SingleShotAlt : TileKind.SingleShot,
                                                                Position,
                                                                C,
                                                                Distance);

                    MusicPlayer.Audio.PlaySoundEffect(DateTime.Now.Millisecond % 4);
                    Effect.Brightness(Duration.GetPower());
                }
                break;
            case AttackKind.Spread:
                {
                    float Power = Duration.GetPower();
                    // The power is split evenly over the SecondWave projectiles, so each one's
                    // brightness is a share of the whole. For example, 12 over 3 projectiles gives
                    // 4 each.
                    Power /= GameTuning.SecondWave;

                    for (int i = 0; i < GameTuning.SecondWave; i++)
                    {
                        Vector2 Dir = Duration.GetHealth() * Direction;

                        // Variation In Radio Position
                        int GGenMove = 150;
                        // The offset is uniform in -150..150.
                        int RandX = GameTuning.RandomSource.Next(2 * GGenMove + 1) - GGenMove;

                        // The first and last projectiles are pinned to +150 and -150 so the spread
                        // always has fixed edges. With a single projectile the later check wins
                        // and it gets -150.
                        if (i == 0)
                        {
                            RandX = GGenMove;
                        }

                        if (i == GameTuning.SecondWave - 1)
                        {
                            RandX = -GGenMove;
                        }

                        // For a purely horizontal direction the offset goes into Y, otherwise into
                        // X, so it lies across the line of travel for axis-aligned shots.
                        if (Direction.Y == 0f)
                        {
                            Dir.Y += RandX;
                        }
                        else
                        {
                            Dir.X += RandX;
                        }

                        HazardCollider Effect = Manager.SpawnObject(Alternate ? TileKind.SpreadShotAlt : TileKind.SpreadShot,
                                                                    Position,
                                                                    Dir,
                                                                    Distance);
                        // A sound is played for every projectile in the volley, not once per
                        // volley.
                        MusicPlayer.Audio.PlaySoundEffect(10 + DateTime.Now.Millisecond % 4);
                        Effect.Brightness(Power);
                    }
                    break;
                }
            case AttackKind.Pierce:
                {
                    Vector2 GenA = Duration.GetHealth() * Direction;

                    HazardCollider Effect = Manager.SpawnObject(Alternate ? TileKind.PierceShotAlt : TileKind.PierceShot,
                                                                Position,
                                                                GenA,
                                                                Distance);
                    MusicPlayer.Audio.PlaySoundEffect(20 + DateTime.Now.Millisecond % 4);
                    Effect.Brightness(Duration.GetPower());

                    break;
                }
            case AttackKind.Area:
                {
                    Vector2 GenA = Duration.GetHealth() * Direction;

                    HazardCollider Effect = Manager.SpawnObject(Alternate ? TileKind.AreaShotAlt : TileKind.AreaShot,
                                                                Position,
                                                                GenA,
                                                                Distance);
                    MusicPlayer.Audio.PlaySoundEffect(30 + DateTime.Now.Millisecond % 4);
                    Effect.Brightness(Duration.GetPower());

                    break;
                }
            default:
                {
                    Vector2 GenA = Duration.GetHealth() * Direction;

                    // DiggerRemover fires SpecialShot and every other kind here fires BlockShot.
                    bool Select = Kind == AttackKind.DiggerRemover;

                    HazardCollider T = Manager.SpawnObject(Select ? TileKind.SpecialShot : TileKind.BlockShot,
                                                           Position,
                                                           GenA,
                                                           Distance);
                    int Sound = !IsLastLevel ? 36 : 40;
                    MusicPlayer.Audio.PlaySoundEffect(Sound + DateTime.Now.Millisecond % 4);
                    // On the last level the casts need Duration to be a BuildItem and, for
                    // BlockShot, T to be a ShiftingPlatform. Otherwise they throw
                    // InvalidCastException. The tile type is the item kind minus 4 plus 102, so
                    // kind 4 maps to block type 102.
                    if (IsLastLevel)
                    {
                        ((Base.Drawable)T).PictureTex = ((BuildItem)Duration).GetIconTexture();
                        if (!Select)
                        {
                            ((ShiftingPlatform)T).SetTileType((BlockType)((int)((BuildItem)Duration).GetKind() - 4 + 102));
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Get IObject Desription.
    /// </summary>
    /// <param name="Sender"></param>
    /// <returns></returns>
    public static Base.IObjectDescription BuildObjectDescription(string Sender)
    {
        // Bundles the gameplay screen's shared fonts, background and button textures with Sender
        // as the title and no description. Sender must not be null because ToString is called on
        // it.
        return new ThemeAssets()
        {
            TitleFont = TreasureHunt.GameplayScreen.ms_frontEndFont,
            BodyFont = TreasureHunt.GameplayScreen.ms_frontEndTitleFont,
            Background = TreasureHunt.GameplayScreen.ms_frontEndBackTextureSelection,
            Frame = TreasureHunt.GameplayScreen.ms_buttonA,
            ButtonImage = TreasureHunt.GameplayScreen.ms_buttonB,
            Icon = TreasureHunt.GameplayScreen.ms_buttonX,
            Cursor = TreasureHunt.GameplayScreen.ms_buttonY,
            Title = Sender.ToString(),
            Description = null
        };
    }

    /// <summary>
    /// Draw the stats of an object, compared with the owned one of the same kind.
    /// </summary>
    public static void DrawStatComparison(IPlayerStats Item, ref Vector2 DefaultPosition, SpriteBatch _m_spriteBatch, SpriteFont _m_spriteFont, bool Version)
    {
        // Gold and health are shown through ToUnitScale, while power, timer and damage are shown
        // raw.
        float ItemGold = SharedUtilities.ToUnitScale(Item.GetGold());
        float ItemHealth = SharedUtilities.ToUnitScale(Item.GetHealth());

        // With Version false, the owner's item of the same attack kind becomes the comparison.
        // With Version true there is nothing to compare against, the power row and perk list are
        // skipped, and every row keeps the initial Neutral colour.
        AttackController Alt = !Version ? Item.GetOwner().GetItem(Item.GetAttackKind()) : null;

        IPlayerStats Alt_Var = Alt != null ? Alt.GetSequence() : null;

        StatTrend Z = StatTrend.Neutral;
        int Z2 = (int)Z;

        float LabelX = DefaultPosition.X + m_DrawText_X_StringSpacing;
        float ValueX = LabelX + m_DrawText_X_ArrowSpacing;
        float ArrowX = ValueX + m_DrawText_X_PointSpacing;
        float Scale = DescriptionMenuItem.textScale;

        // Each row follows one pattern: choose a trend, optionally draw the signed difference at
        // ArrowX, draw the label and value in the trend colour, then move down one row.
        // DefaultPosition is passed by ref, so the caller continues below the last row.
        if (!Version)
        {
            float ItemPower = Item.GetPower();
            // Without an owned item every row is marked Positive.
            Z = Alt_Var != null ? GetSelector(ItemPower, Alt_Var.GetPower()) : StatTrend.Positive;
            Z2 = (int)Z;

            _m_spriteBatch.DrawString(_m_spriteFont, StringTable.Get(2071844906), new Vector2(LabelX, DefaultPosition.Y), m_DrawText_Colors[Z2], 0f, Vector2.Zero, Scale, SpriteEffects.None, 0f);
            _m_spriteBatch.DrawString(_m_spriteFont, ItemPower.ToString(StringTable.Get(2071793484)) + StringTable.Get(2071844902), new Vector2(ValueX, DefaultPosition.Y), m_DrawText_Colors[Z2], 0f, Vector2.Zero, Scale, SpriteEffects.None, 0f);
            if (Alt_Var != null)
            {
                _m_spriteBatch.DrawString(_m_spriteFont, Draw(Alt_Var.GetPower(), ItemPower, StringTable.Get(2071793484)), new Vector2(ArrowX, DefaultPosition.Y), m_DrawText_Colors[Z2], 0f, Vector2.Zero, Scale, SpriteEffects.None, 0f);
            }
            DefaultPosition.Y += m_DrawText_Y_Height;
        }

        float ItemTimer = Item.GetTimer();
        if (!Version)
        {
            // Timer and damage are compared negated, so a lower value counts as an improvement. A
            // timer of 0.5 against an owned 0.8 compares -0.5 > -0.8 and is Positive.
            Z = Alt_Var != null ? GetSelector(-ItemTimer, -Alt_Var.GetTimer()) : StatTrend.Positive;
            Z2 = (int)Z;
            if (Alt_Var != null)
            {
                _m_spriteBatch.DrawString(_m_spriteFont, Draw(Alt_Var.GetTimer(), ItemTimer, StringTable.Get(2071793484)), new Vector2(ArrowX, DefaultPosition.Y), m_DrawText_Colors[Z2], 0f, Vector2.Zero, Scale, SpriteEffects.None, 0f);
            }
        }
        // The label and value are drawn after the difference, but in the same colour chosen above.
        _m_spriteBatch.DrawString(_m_spriteFont, StringTable.Get(2071844944), new Vector2(LabelX, DefaultPosition.Y), m_DrawText_Colors[Z2], 0f, Vector2.Zero, Scale, SpriteEffects.None, 0f);
        _m_spriteBatch.DrawString(_m_spriteFont, ItemTimer.ToString(StringTable.Get(2071793484)) + StringTable.Get(2071844928), new Vector2(ValueX, DefaultPosition.Y), m_DrawText_Colors[Z2], 0f, Vector2.Zero, Scale, SpriteEffects.None, 0f);
        DefaultPosition.Y += m_DrawText_Y_Height;

        float ItemDamage = Item.GetDamage();
        if (!Version)
        {
            Z = Alt_Var != null ? GetSelector(-ItemDamage, -Alt_Var.GetDamage()) : StatTrend.Positive;
            Z2 = (int)Z;
            if (Alt_Var != null)
            {
                _m_spriteBatch.DrawString(_m_spriteFont, Draw(Alt_Var.GetDamage(), ItemDamage, StringTable.Get(2071793484)), new Vector2(ArrowX, DefaultPosition.Y), m_DrawText_Colors[Z2], 0f, Vector2.Zero, Scale, SpriteEffects.None, 0f);
            }
        }
        _m_spriteBatch.DrawString(_m_spriteFont, StringTable.Get(2071844986), new Vector2(LabelX, DefaultPosition.Y), m_DrawText_Colors[Z2], 0f, Vector2.Zero, Scale, SpriteEffects.None, 0f);
        _m_spriteBatch.DrawString(_m_spriteFont, ItemDamage.ToString(StringTable.Get(2071793484)) + StringTable.Get(2071844928), new Vector2(ValueX, DefaultPosition.Y), m_DrawText_Colors[Z2], 0f, Vector2.Zero, Scale, SpriteEffects.None, 0f);
        DefaultPosition.Y += m_DrawText_Y_Height;

        // AltHealth and AltGold stay 0 when there is no owned item. They are then only read when
        // Version is false, where the missing item already forces Positive.
        float AltHealth = 0f;
        if (Alt_Var != null)
        {
            AltHealth = SharedUtilities.ToUnitScale(Alt_Var.GetHealth());
        }
        if (!Version)
        {
            Z = Alt_Var != null ? GetSelector(ItemHealth, AltHealth) : StatTrend.Positive;
            Z2 = (int)Z;
            if (Alt_Var != null)
            {
                _m_spriteBatch.DrawString(_m_spriteFont, Draw(AltHealth, ItemHealth, StringTable.Get(2071844972)), new Vector2(ArrowX, DefaultPosition.Y), m_DrawText_Colors[Z2], 0f, Vector2.Zero, Scale, SpriteEffects.None, 0f);
            }
        }
        _m_spriteBatch.DrawString(_m_spriteFont, StringTable.Get(2071844967), new Vector2(LabelX, DefaultPosition.Y), m_DrawText_Colors[Z2], 0f, Vector2.Zero, Scale, SpriteEffects.None, 0f);
        _m_spriteBatch.DrawString(_m_spriteFont, ItemHealth.ToString(StringTable.Get(2071844972)) + StringTable.Get(2071845774), new Vector2(ValueX, DefaultPosition.Y), m_DrawText_Colors[Z2], 0f, Vector2.Zero, Scale, SpriteEffects.None, 0f);
        DefaultPosition.Y += m_DrawText_Y_Height;

        float AltGold = 0f;
        if (Alt_Var != null)
        {
            AltGold = SharedUtilities.ToUnitScale(Alt_Var.GetGold());
        }
        if (!Version)
        {
            Z = Alt_Var != null ? GetSelector(ItemGold, AltGold) : StatTrend.Positive;
            Z2 = (int)Z;
            if (Alt_Var != null)
            {
                _m_spriteBatch.DrawString(_m_spriteFont, Draw(AltGold, ItemGold, StringTable.Get(2071844972)), new Vector2(ArrowX, DefaultPosition.Y), m_DrawText_Colors[Z2], 0f, Vector2.Zero, Scale, SpriteEffects.None, 0f);
            }
        }
        _m_spriteBatch.DrawString(_m_spriteFont, StringTable.Get(2071845819), new Vector2(LabelX, DefaultPosition.Y), m_DrawText_Colors[Z2], 0f, Vector2.Zero, Scale, SpriteEffects.None, 0f);
        _m_spriteBatch.DrawString(_m_spriteFont, ItemGold.ToString(StringTable.Get(2071844972)) + StringTable.Get(2071815178), new Vector2(ValueX, DefaultPosition.Y), m_DrawText_Colors[Z2], 0f, Vector2.Zero, Scale, SpriteEffects.None, 0f);
        DefaultPosition.Y += m_DrawText_Y_Height;

        if (!Version)
        {
            // The perk line is drawn in its own colour and, unlike the stat rows, does not advance
            // DefaultPosition.
            string SZ = GetPList(Item);
            _m_spriteBatch.DrawString(_m_spriteFont, SZ, new Vector2(LabelX, DefaultPosition.Y), Color.Turquoise, 0f, Vector2.Zero, Scale, SpriteEffects.None, 0f);
        }
    }

    /// <summary>
    /// Formats the change from Actual to Sender with the given number format. Equal values give an
    /// empty string. A rise gets an extra prefix string, and the text is then wrapped between two
    /// more table strings. For example, owned power 10 and new 12 give M = 2, which takes the
    /// prefix.
    /// </summary>
    private static string Draw(float Actual, float Sender, string ItemName_Name)
    {
        float M = Sender - Actual;
        if (M == 0)
        {
            return string.Empty;
        }

        string Output = M.ToString(ItemName_Name);

        if (M > 0)
        {
            Output = StringTable.Get(2071845801) + M.ToString(ItemName_Name);
        }
        Output = StringTable.Get(2071808158) + Output + StringTable.Get(2071845793);
        return Output;
    }

    /// <summary>
    /// Compares with the m_DrawText_precission tolerance. Actual more than 0.001 above Sender is
    /// Positive, more than 0.001 below is Negative, and anything within the tolerance, equality
    /// included, is Neutral.
    /// </summary>
    private static StatTrend GetSelector(float Actual, float Sender)
    {
        // 0 Neutral
        // 1 Positive
        // 2 Negative
        if (Actual > Sender)
        {
            if (Actual - Sender > m_DrawText_precission)
            {
                return StatTrend.Positive;
            }
            else
            {
                return StatTrend.Neutral;
            }
        }
        else
        {
            if (Sender - Actual > m_DrawText_precission)
            {
                return StatTrend.Negative;
            }
            else
            {
                return StatTrend.Neutral;
            }
        }

    }

    /// <summary>
    /// Lists a bonus for each multiplier that is not exactly 1. Each bonus is the part of the stat
    /// that the multiplier adds: value - value / scale. For example, power 12 with scale 1.2 gives
    /// 12 - 10 = 2.
    /// </summary>
    private static string GetPList(IPlayerStats Item)
    {
        string A = StringTable.Get(2071845848);
        float z;
        if (Item.GetPowerScale() != 1f)
        {
            z = Item.GetPower() - Item.GetPower() / Item.GetPowerScale();
            A += StringTable.Get(2071845846) + z.ToString(StringTable.Get(2071793484)) + StringTable.Get(2071845830);
        }
        if (Item.GetSpeed() != 1f)
        {
            // Timer and damage use the reverse sign, value / multiplier - value, so a multiplier
            // that shortens the stat shows as a positive bonus. A timer of 0.5 with speed 0.5
            // gives 1 - 0.5 = 0.5.
            z = -Item.GetTimer() + Item.GetTimer() / Item.GetSpeed();
            A += StringTable.Get(2071845875) + z.ToString(StringTable.Get(2071793484)) + StringTable.Get(2071845858);
        }
        if (Item.GetGoldScale() != 1f)
        {
            z = Item.GetGold() - Item.GetGold() / Item.GetGoldScale();
            // The gold and health bonuses go through ToUnitScale, like their rows in
            // DrawStatComparison.
            z = SharedUtilities.ToUnitScale(z);
            A += StringTable.Get(2071845663) + z.ToString(StringTable.Get(2071844972)) + StringTable.Get(2071845644);
        }
        if (Item.GetEnergy() != 1f)
        {
            z = Item.GetHealth() - Item.GetHealth() / Item.GetEnergy();
            z = SharedUtilities.ToUnitScale(z);
            A += StringTable.Get(2071845638) + z.ToString(StringTable.Get(2071844972)) + StringTable.Get(2071845674);
        }
        if (Item.GetRange() != 1f)
        {
            z = -Item.GetDamage() + Item.GetDamage() / Item.GetRange();
            A += StringTable.Get(2071845670) + z.ToString(StringTable.Get(2071793484)) + StringTable.Get(2071845858);
        }
        return A;
    }

    /// <summary>
    /// Get the Preview of the Current BarObject.
    /// </summary>
    public static Texture2D EnsureRenderTarget(Texture2D Result, IPlayerStats ActiveObject)
    {
        // Builds the preview only when none was passed in. Callers must keep the returned texture,
        // or every call renders again.
        if (Result == null)
        {
            RenderTarget2D[] RenderString = new RenderTarget2D[3]; // String Buffer for Complete Rendering..

            // BuildTextures fills the three-slot array, and only its first target is handed back.
            ServiceLocator.GetEffectRenderer().BuildTextures(ref RenderString, ActiveObject);

            Result = RenderString[0];
        }
        return Result;
    }

    /// <summary>
    /// Only For Render Targets whose content was lost.
    /// </summary>
    public static Texture2D RecreateLostTarget(
                                       Texture2D Result,
                                       IPlayerStats ActiveObject)
    {
        // Result must be a RenderTarget2D or the cast throws. XNA sets IsContentLost when the
        // graphics device drops the target's contents.
        if (((RenderTarget2D)Result).IsContentLost)
        {
            RenderTarget2D[] RenderString = new RenderTarget2D[3]; // String Buffer for Complete Rendering.
            ServiceLocator.GetEffectRenderer().BuildTextures(ref RenderString, ActiveObject);

            return RenderString[0];
        }
        // Null means the existing texture is still valid, so the caller should keep using it
        // rather than replace it.
        return null;
    }

    /// <summary>
    /// Return Dynamic Effect.
    /// </summary>
    public static Texture2D LoadIconTexture(Category A)
    {
        // Loading goes through the shared ContentManager, which hands back the same loaded asset
        // for repeated names. Every category other than Equipped gets the same asset that
        // LoadVariantTexture uses for Category.None.
        if (A != Category.Equipped)
        {
            return ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.Get(2071808133));
        }
        return ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.Get(2071845707));
    }
    /// <summary>
    /// Magic Texture 2D.
    /// </summary>
    public static Texture2D LoadVariantTexture(Category Size)
    {
        // Only Category.None gets the first asset; every other category gets the second.
        if (Size == Category.None)
        {
            return ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.Get(2071808133));
        }
        return ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.Get(2071833390));
    }

    /// <summary>
    /// Get the menu for the current and previous menu step.
    /// </summary>
    public static PlatformBase.DynamicMenu SelectMenu(MenuContext Key, MenuContext Previous,
                                                     Gardener Z,
                                                     Category P)
    {
        // The current context and the one before it choose the menu. Inventory gives HeroMenu.
        // Storage after Inventory gives ShopMenu, and Storage after Storage gives InventoryMenu.
        // Shop after Inventory gives UpgradeMenu, and Shop after Shop gives QuestMenu. Other gives
        // the placeholder. Any pair not listed returns null, which callers must handle. The
        // returned menus are the shared static instances.
        switch (Key)
        {
            case MenuContext.Inventory:
                {
                    // Owned or equipped items get the blank menu in place of actions.
                    if (P != Category.None)
                    {
                        return BlankMenu;
                    }
                    return HeroMenu;
                }
            case MenuContext.Storage:
                {
                    switch (Previous)
                    {
                        case MenuContext.Inventory:
                            {
                                if (P != Category.None)
                                {
                                    return BlankMenu;
                                }
                                return ShopMenu;
                            }
                        case MenuContext.Storage:
                            {
                                return InventoryMenu;
                            }
                        default:
                            return null;
                    }
                }
            case MenuContext.Shop:
                {
                    switch (Previous)
                    {
                        case MenuContext.Inventory:
                            {
                                // Upgrade opens only for items neither owned nor equipped once the help mode
                                // has reached 9.
                                bool Blocked = P != Category.None || (int)Z.GetHelpMode() < 9;
                                if (!Blocked)
                                {
                                    return UpgradeMenu;
                                }
                                return BlankMenu;
                            }
                        case MenuContext.Shop:
                            {
                                return QuestMenu;
                            }
                        default:
                            return null;
                    }
                }
            case MenuContext.Other:
                {
                    return PlaceholderMenu;
                }
            default:
                return null;
        }
    }

    /// <summary>
    /// Wraps the selected stats in a new AttackController and equips it on the hero. H must be a
    /// Gardener and the entry an IPlayerStats, or the casts throw.
    /// </summary>
    public static void BuyItem(PlayerIndex? X, Base.IDescriptible Var_SelectedEntry, PlatformBase.HeroBase H)
    {
        // Types
        Gardener Owner = (Gardener)H;
        IPlayerStats SelectedEntry = (IPlayerStats)Var_SelectedEntry;

        Owner.EquipItem(new AttackController(SelectedEntry));

        // Sound Effects
        MusicPlayer.Audio.PlaySoundEffect(45);
    }

    /// <summary>
    /// HeroMenu's first action. It opens the new-weapon help before equipping, so the help sees the
    /// hero as it was before BuyItem runs.
    /// </summary>
    public static void ConfirmPurchase(PlayerIndex? X, Base.IDescriptible Var_SelectedEntry, PlatformBase.HeroBase H)
    {
        // Open Help
        HelpPagesScreen.ShowNewWeaponHelp(ServiceLocator.GetDynamicMenuManager().ScreenManager, X, (Gardener)H, (IPlayerStats)Var_SelectedEntry);

        GameUtilities.BuyItem(X, Var_SelectedEntry, H);
    }

    /// <summary>
    /// InventoryMenu's action. It moves the entry from the current scene's left container into the
    /// inventory. The add comes first and the store copy is removed only if the add succeeded, so a
    /// full inventory leaves the item where it was. Sound 45 marks success and 68 failure.
    /// </summary>
    private static void ExecuteArchieve(PlayerIndex? X, Base.IDescriptible Var_SelectedEntry, PlatformBase.HeroBase H)
    {
        ItemContainer Inventory = ((Gardener)H).GetInventory();
        if (Inventory.TryAddCard(new AttackController((IPlayerStats)Var_SelectedEntry)))
        {
            // Get From Store To Inventory
            GardenLevel Level = ((Gardener)H).GetCurrentScene();
            ItemContainer Store = Level.GetLeftSpawner();
            // Items are removed by the index that GetMode returns on the menu entry, so that index
            // must still match the container.
            Store.RemoveCardByGlobalIndex(((IMenuProvider)Var_SelectedEntry).GetMode());

            // Sound Effects
            MusicPlayer.Audio.PlaySoundEffect(45);
            HelpPagesScreen.ShowPreSafeHelp(ServiceLocator.GetDynamicMenuManager().ScreenManager, X, (Gardener)H);
            return;
        }
        MusicPlayer.Audio.PlaySoundEffect(68);
    }

    /// <summary>
    /// QuestMenu's action. It needs enough coins and a bag that is not full. It then deducts the
    /// price, truncated to int, removes the entry from the scene's right container and adds it to
    /// the inventory.
    /// </summary>
    private static void ExecutePurchase(PlayerIndex? X, Base.IDescriptible Var_SelectedEntry, PlatformBase.HeroBase H)
    {
        IPlayerStats Item = (IPlayerStats)Var_SelectedEntry;
        float Price = ((IMenuProvider)Item).GetPrice();
        Gardener Owner = (Gardener)H;
        ItemContainer Inventory = ((Gardener)H).GetInventory();
        if (Owner.GetCoins() >= Price && !Owner.CheckBagFull())
        {
            Owner.SetCoins(Owner.GetCoins() - (int)Price);
            Owner.GetCurrentScene().GetRightSpawner().RemoveCardByGlobalIndex(((IMenuProvider)Item).GetMode());
            Inventory.TryAddCard(new AttackController(Item));
            // Raises the inventory's cleared notification after the add.
            Inventory.RaiseCleared();
            MusicPlayer.Audio.PlaySoundEffect(61);
            return;
        }
        MusicPlayer.Audio.PlaySoundEffect(68);
    }

    /// <summary>
    /// ShopMenu's action. It moves the entry from the inventory into the scene's left container,
    /// again adding first and removing only on success.
    /// </summary>
    private static void ExecuteRemove(PlayerIndex? X, Base.IDescriptible Var_SelectedEntry, PlatformBase.HeroBase H)
    {
        GardenLevel Level = ((Gardener)H).GetCurrentScene();
        ItemContainer Store = Level.GetLeftSpawner();
        if (Store.TryAddCard(new AttackController((IPlayerStats)Var_SelectedEntry)))
        {
            // Get from Inventory to Store
            ItemContainer Inventory = ((Gardener)H).GetInventory();
            Inventory.RemoveCardByGlobalIndex(((IMenuProvider)Var_SelectedEntry).GetMode());
            MusicPlayer.Audio.PlaySoundEffect(45);
            return;
        }
        MusicPlayer.Audio.PlaySoundEffect(68);
    }

    /// <summary>
    /// UpgradeMenu's action. It credits the entry's sell value and removes it from the inventory
    /// with no check and no sound.
    /// </summary>
    private static void ExecuteSell(PlayerIndex? X, Base.IDescriptible Var_SelectedEntry, PlatformBase.HeroBase H)
    {
        IPlayerStats Item = (IPlayerStats)Var_SelectedEntry;
        Gardener Owner = (Gardener)H;
        Owner.SetCoins(Owner.GetCoins() + ((IMenuProvider)Item).GetSellValue());
        ItemContainer Inventory = ((Gardener)H).GetInventory();
        Inventory.RemoveCardByGlobalIndex(((IMenuProvider)Item).GetMode());
    }

    /// <summary>
    /// HeroMenu's second action. It moves the entry from the inventory into the tile inventory and
    /// plays 68 on success or 65 when the tile inventory refuses it.
    /// </summary>
    private static void ExecuteStore(PlayerIndex? X, Base.IDescriptible Var_SelectedEntry, PlatformBase.HeroBase H)
    {
        IPlayerStats Item = (IPlayerStats)Var_SelectedEntry;
        ItemContainer Inventory = ((Gardener)H).GetInventory();
        // The item leaves the inventory only after the tile inventory accepted it.
        if (((Gardener)H).GetTileInventory().TryAddCard(new AttackController(Item)))
        {
            Inventory.RemoveCardByGlobalIndex(((IMenuProvider)Item).GetMode());
            MusicPlayer.Audio.PlaySoundEffect(68);
            return;
        }
        MusicPlayer.Audio.PlaySoundEffect(65);
    }
}
