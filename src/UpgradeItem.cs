/*
 * Describes one level upgrade offered in a dynamic menu: a level number, a mode used as a trait
 * index, and the hero whose progress picks the menu. CreateMenu shows MainEntry for levels above
 * the hero's stage and SecondaryEntry otherwise; MainEntry is built around OnUpgradeSelected,
 * which charges GetPrice, removes a trait and raises the hero's stage. Serialization writes only a
 * version number and the level, so mode and hero must be set again after reading. Being a struct,
 * copies do not share SetHero, SetMode or SetLevel changes.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using TreasureHunt;
using Base;
using PlatformBase;

/// <summary>
/// Level upgrade option
/// </summary>
public struct UpgradeItem : IMenuProvider, IBinaryWritable, IDescriptible, IDescriptibleBase
{
    int level;

    Gardener hero;

    int mode;

    /// <summary>
    /// mode starts at -1 and hero at null; SetHero must run before CreateMenu, which calls
    /// GetHero().GetStageLevel().
    /// </summary>
    public UpgradeItem(int nJour)
    {
        level = nJour;
        mode = -1;
        hero = null;
    }

    #region Helpers

    public Gardener GetHero()
    {
        return hero;
    }

    public void SetHero(Gardener hero)
    {
        this.hero = hero;
    }

    #endregion

    #region Consts

    /// <summary>
    /// Serialization version
    /// </summary>
    static int versionNumberSerialize = 0;

    /// <summary>
    /// Thumbnail height adjustment
    /// </summary>
    static int ms_thumbTextureYAdjust = 225;

    /// <summary>
    /// Main menu for the upgrade
    /// </summary>
    public static DescriptionMenuItem MainEntry = new DescriptionMenuItem
         (
         ServiceLocator.GetDynamicMenuManager(),
         "",
         null,
         OnUpgradeSelected,
         null
         );

    /// <summary>
    /// Menu for an upgrade already reached
    /// </summary>
    public static DescriptionMenuItem SecondaryEntry = new DescriptionMenuItem
        (
        ServiceLocator.GetDynamicMenuManager(),
        null,
        null,
        null,
        null
        );

    /// <summary>
    /// string.Concat adds no separator: a chain reward of 3 gives "Level Select3".
    /// </summary>
    static string m_titlePrefix = "Level Select";

    /// <summary>
    /// Shared by every upgrade; only the title varies with the level.
    /// </summary>
    static string m_descriptionKey = "Scroll to the campaign level selection screen?";

    #endregion

    #region IBinaryWritable

    /// <summary>
    /// Implements the binary writing
    /// </summary>
    /// <param name="binaryWriter"></param>
    public void BinaryWrite(System.IO.BinaryWriter binaryWriter)
    {
        // Version first, then level, each a 4-byte Int32; BinaryRead must read them in the same
        // order.
        binaryWriter.Write(versionNumberSerialize);
        binaryWriter.Write(Level());
    }

    /// <summary>
    /// Implements binary reading
    /// </summary>
    /// <param name="binaryReader"></param>
    public void BinaryRead(System.IO.BinaryReader binaryReader)
    {
        // Do not care of the serialization version for now
        binaryReader.ReadInt32();
        SetLevel(binaryReader.ReadInt32());
    }

    #endregion

    #region IDescriptible interface members
    /// <summary>
    /// Generic description for in-game text input dialog 
    /// </summary>
    /// <returns></returns>
    public IObjectDescription GetGenericDescription()
    {
        return new ThemeAssets
        {
            BodyFont = GameplayScreen.ms_frontEndTitleFont,
            TitleFont = GameplayScreen.ms_frontEndFont,
            Background = GameplayScreen.ms_frontEndBackTextureSelection,
            Frame = GameplayScreen.ms_buttonA,
            ButtonImage = GameplayScreen.ms_buttonB,
            Icon = GameplayScreen.ms_buttonX,
            Cursor = GameplayScreen.ms_buttonY,
            Title = GetDescriptionText(),
            Description = m_descriptionKey,
        };
    }

    /// <summary>
    /// Get an object thumbnail for general parameters dialog
    /// </summary>
    /// <returns></returns>
    public Microsoft.Xna.Framework.Graphics.Texture2D GetThumbnail()
    {
        // Levels 1 to 4 each load their own thumbnail; any other level gets null.
        switch (Level())
        {
            case 1:
                return ServiceLocator.GetContentManager().Load<Microsoft.Xna.Framework.Graphics.Texture2D>("textures/textinput/scroll2campaign");
            case 2:
                return ServiceLocator.GetContentManager().Load<Microsoft.Xna.Framework.Graphics.Texture2D>("textures/textinput/return2campaign");
            case 3:
                return ServiceLocator.GetContentManager().Load<Microsoft.Xna.Framework.Graphics.Texture2D>("textures/textinput/scrollandreturn2campaign");
            case 4:
                return ServiceLocator.GetContentManager().Load<Microsoft.Xna.Framework.Graphics.Texture2D>("");
        }

        return null;
    }

    /// <summary>
    /// Get an object thumbnail background for general parameters dialog
    /// </summary>
    /// <returns></returns>
    public Microsoft.Xna.Framework.Graphics.Texture2D GetThumbnailBackground()
    {
        return ServiceLocator.GetContentManager().Load<Microsoft.Xna.Framework.Graphics.Texture2D>("textures/textinput/graytexture");
    }

    /// <summary>
    /// Drawing layer
    /// </summary>
    /// <returns></returns>
    public int GetLayer()
    {
        return 0;
    }

    /// <summary>
    /// Draw specific object extra description
    /// </summary>
    /// <param name="drawPos"></param>
    /// <param name="sb"></param>
    /// <param name="descriptionFont"></param>
    public void DrawSpecificDetails(ref Vector2 drawPos, SpriteBatch sb, SpriteFont descriptionFont)
    {
        // One position lower than description
        drawPos.Y += 90;

        // drawPos is passed by ref, so the 90 px step above stays in the caller's position; the
        // chain reward is drawn 225 px to the right.
        sb.DrawString(
            descriptionFont,
            "" + GameTuning.GetChainReward(Level()).ToString() + "",
            new Vector2(drawPos.X + ms_thumbTextureYAdjust, drawPos.Y),
            Color.White,
            0,
            Vector2.Zero,
            DescriptionMenuItem.textScale,
            SpriteEffects.None,
            0);
    }

    /// <summary>
    /// Choose menu according to the hero's progress status
    /// </summary>
    /// <returns></returns>
    public DynamicMenu CreateMenu(Gardener owner, MenuContext previousContext, MenuContext currentContext)
    {
        // A level at or below the hero's stage counts as reached: at stage 2, level 2 gets
        // SecondaryEntry and level 3 gets MainEntry.
        if (Level() <= GetHero().GetStageLevel())
            return SecondaryEntry;
        return MainEntry;
    }

    /// <summary>
    /// The mode is the global trait index OnUpgradeSelected removes on purchase.
    /// </summary>
    public void SetMode(int newMode)
    {
        mode = newMode;
    }

    public int GetMode()
    {
        return mode;
    }

    public Texture2D GetIcon()
    {
        return null;
    }

    public Texture2D GetIconBackground()
    {
        return null;
    }

    public string GetDescriptionText()
    {
        return string.Concat(m_titlePrefix, GameTuning.GetChainReward(Level()).ToString());
    }

    public int GetSellValue()
    {
        return 0;
    }

    /// <summary>
    /// The price comes from the level's reward value in GameTuning.
    /// </summary>
    public int GetPrice()
    {
        return GameTuning.GetLevelReward(Level());
    }

    #endregion

    #region Menu actions

    /// <summary>
    /// item must box an UpgradeItem and heroBase must be a Gardener, or the casts throw
    /// InvalidCastException.
    /// </summary>
    static void OnUpgradeSelected(PlayerIndex? playerIndex, IDescriptible item, HeroBase heroBase)
    {
        UpgradeItem upgrade = (UpgradeItem)item;
        // The int price widens to float for the compare and is cast back to int for the deduction.
        float price = upgrade.GetPrice();
        Gardener gardener = (Gardener)heroBase;
        // Exactly enough coins is enough: 50 coins against a price of 50 leaves 0.
        if (gardener.GetCoins() >= price)
        {
            gardener.SetCoins(gardener.GetCoins() - (int)price);
            // If SetMode was never called, the index passed here is -1.
            gardener.GetCurrentScene().GetRightSpawner().RemoveTraitByGlobalIndex(upgrade.GetMode());
            // Raising the stage makes CreateMenu return SecondaryEntry for this level from now on.
            gardener.SetStageLevel(upgrade.Level());
            MusicPlayer.Audio.PlaySoundEffect(61);
            HelpPagesScreen.ShowPreShopHelp(ServiceLocator.GetDynamicMenuManager().ScreenManager, playerIndex, gardener);
            return;
        }
        // Falling short changes nothing but plays a different sound effect.
        MusicPlayer.Audio.PlaySoundEffect(68);
    }

    #endregion

    #region Level

    public int Level()
    {
        return level;
    }

    public void SetLevel(int newLevel)
    {
        level = newLevel;
    }

    #endregion
}
