/*
 * Menu entry that resets a gardener's energy. It supplies its title, instructions, icons and
 * theme, and its shared menu item calls OnMenuSettingEntry. That method remembers the hero in a
 * static field and pushes a confirmation screen whose Accepted event leads to OnConfirmed. The
 * gardener and the difficulty value are static, so every copy of this struct shares them, and
 * OnMenuSettingEntry must run before OnConfirmed.
 */
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.IO;
using Base;
using PlatformBase;

/// <summary>
/// Entrée de menu réinitialisant l'énergie du jardinier
/// </summary>
public struct ResetGameEntry : IMenuProvider, Base.IBinaryWritable, Base.IDescriptible, Base.IDescriptibleBase
{
    #region Singleton

    /// <summary>
    /// Null until the first menu action. OnConfirmed has no hero parameter and reads the gardener
    /// from here.
    /// </summary>
    static Gardener CurrentGardener;

    #endregion

    /// <summary>
    /// Mode courant de l'entrée.
    /// </summary>
    int m_CurrentMenuLayer;

    public ResetGameEntry(int value)
    {
        // A struct constructor must assign every instance field. Note that default(ResetGameEntry)
        // leaves the mode at 0, not -1.
        m_CurrentMenuLayer = -1;
    }

    #region Fields

    /// <summary>
    /// Valeur sauvegardée avec l'entrée.
    /// </summary>
    static int Difficulty = 0;

    /// <summary>
    /// Menu associé à l'entrée.
    /// </summary>
    public static DescriptionMenuItem DefaultMenu = new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), StringTable.GetString(2071832806), (string)null, new MenuAction(OnMenuSettingEntry), (MenuAction)null);

    static string EntryName = StringTable.GetString(2071832584);

    static string txt_instructions = StringTable.GetString(2071832637);

    #endregion

    #region IBinaryWritable Members

    public void BinaryWrite(BinaryWriter writer)
    {
        // Writes the static value as four bytes.
        writer.Write(Difficulty);
    }

    public void BinaryRead(BinaryReader reader)
    {
        // Consumes those four bytes so the stream stays aligned with what BinaryWrite emitted; the
        // value itself is not kept.
        reader.ReadInt32();
    }

    #endregion

    #region IDescriptible Members

    /// <summary>
    /// Description de l'entrée de menu
    /// </summary>
    /// <returns>Description</returns>
    public IObjectDescription GetGenericDescription()
    {
        return new ThemeAssets()
                   {
                       BodyFont = TreasureHunt.GameplayScreen.ms_frontEndTitleFont,
                       TitleFont = TreasureHunt.GameplayScreen.ms_frontEndFont,
                       Background = TreasureHunt.GameplayScreen.ms_frontEndBackTextureSelection,
                       Frame = TreasureHunt.GameplayScreen.ms_buttonA,
                       ButtonImage = TreasureHunt.GameplayScreen.ms_buttonB,
                       Icon = TreasureHunt.GameplayScreen.ms_buttonX,
                       Cursor = TreasureHunt.GameplayScreen.ms_buttonY,
                       Title = GetDescriptionText(),
                       Description = txt_instructions
                   };
    }

    public Microsoft.Xna.Framework.Graphics.Texture2D GetThumbnail()
    {
        // Loads the texture through the content manager on each call.
        return ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.GetString(2071833544));
    }

    public Microsoft.Xna.Framework.Graphics.Texture2D GetThumbnailBackground()
    {
        return ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.GetString(2071833574));
    }

    public int GetLayer()
    {
        return 0;
    }

    #endregion

    #region Specific IDescriptibleBase Members

    public void DrawSpecificDetails(ref Vector2 position, SpriteBatch spriteBatch, SpriteFont spriteFont)
    { }
    public DynamicMenu CreateMenu(Gardener gardener, MenuContext context, MenuContext parentContext)
    {
        // Every call returns the same static menu item, whatever gardener or context is passed.
        return DefaultMenu;
    }
    #endregion
    public void SetMode(int value)
    {
        m_CurrentMenuLayer = value;
    }
    public int GetMode()
    {
        return m_CurrentMenuLayer;
    }
    public Texture2D GetIcon()
    {
        return ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.GetString(2071808133));
    }
    public Texture2D GetIconBackground()
    {
        return ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.GetString(2071833390));
    }
    public string GetDescriptionText()
    {
        return EntryName;
    }
    public int GetSellValue()
    {
        return 0;
    }
    public int GetPrice()
    {
        return 0;
    }

    #region Logic

    /// <summary>
    /// Affiche le message de confirmation.
    /// </summary>
    /// <param name="controllingPlayer">Contrôleur</param>
    /// <param name="param1">N'est pas utilisé</param>
    /// <param name="hje">Jardinier concerné</param>
    private static void OnMenuSettingEntry(PlayerIndex? controllingPlayer, Base.IDescriptible param1, HeroBase hje)
    {
        // The cast throws InvalidCastException if the hero is not a Gardener. The hero is stored
        // before the screen appears so that the Accepted handler can reach it.
        CurrentGardener = (Gardener)hje;
        //Message
        MessageMenuScreen confirmNoTime = new MessageMenuScreen(
            StringTable.GetString(2071833464),
            StringTable.GetString(2071792861));
        //Accepter → réinitialisation
        confirmNoTime.Accepted += OnConfirmed;
        ServiceLocator.GetDynamicMenuManager().ScreenManager.AddScreen(confirmNoTime, controllingPlayer);
    }
    /// <summary>
    /// Remet à zéro l'énergie du jardinier.
    /// </summary>
    /// <param name="param0">Provient de l'ecran de confirmation</param>
    /// <param name="param1">N'est pas utilisé</param>
    public static void OnConfirmed(object param0, PlayerIndexEventArgs param1)
    {
        // Acts on the gardener stored by the most recent OnMenuSettingEntry call, then plays a
        // sound.
        CurrentGardener.SetEnergy(0d);
        MusicPlayer.Audio.PlaySoundEffect(75);
    }
    #endregion
}
