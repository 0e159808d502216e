using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;
using TreasureHunt;

/// <summary>
/// Game level description
/// </summary>
public partial struct StatItem : IMenuProvider, IBinaryWritable, IDescriptible, IDescriptibleBase
{
    int level;

    int mode;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="nLevelSelected"></param>
    public StatItem(int nLevelSelected)
        : this()
    {
        // Calling this() first clears every field of the struct, which C# requires before the
        // constructor body may assign fields.
        level = nLevelSelected;
        // A mode of -1 means no mode has been chosen yet.
        mode = -1;
    }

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
    /// Main menu entry
    /// </summary>
    public static DescriptionMenuItem MainEntry = new DescriptionMenuItem
        (
        ServiceLocator.GetDynamicMenuManager(),
        "",
        null,
        BackFromLevelSelect,
        null
        );

    /// <summary>
    /// Secondary menu entry
    /// </summary>
    public static DescriptionMenuItem SecondaryEntry = new DescriptionMenuItem
        (
        ServiceLocator.GetDynamicMenuManager(),
        null,
        null,
        null,
        null
        );

    static string m_titleKey = "";

    static string m_descriptionKey = "";

    #endregion

    #region IBinaryWritable

    /// <summary>
    /// IBinarywritable interface implementation
    /// </summary>
    /// <param name="binaryWriter"></param>
    public void BinaryWrite(System.IO.BinaryWriter binaryWriter)
    {
        // The layout is the version int followed by the level int. BinaryRead expects this exact
        // order.
        binaryWriter.Write(versionNumberSerialize);
        binaryWriter.Write(Level());
    }

    /// <summary>
    /// IBinaryreadable interface implementation
    /// </summary>
    /// <param name="binaryReader"></param>
    public void BinaryRead(System.IO.BinaryReader binaryReader)
    {
        // Do not care of the serialization version for now
        binaryReader.ReadInt32();
        // The version int is read and thrown away, so every saved version is read with the current
        // layout.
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
        // The title comes from GetDescriptionText, while the description is the shared static key, the same
        // for every level.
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
        return ServiceLocator.GetContentManager().Load<Microsoft.Xna.Framework.Graphics.Texture2D>("textures/textinput/levelselect");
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
        drawPos.Y += 90 ;

        // The level number goes 225 units to the right of the draw position and 90 units below it,
        // on the row under the description.
        sb.DrawString(
            descriptionFont,
            "" + Level().ToString() + "",
            new Vector2(drawPos.X + ms_thumbTextureYAdjust, drawPos.Y),
            Color.White,
            0,
            Vector2.Zero,
            DescriptionMenuItem.textScale,
            SpriteEffects.None,
            0);
    }
    #endregion
}
