#region File Description
//-----------------------

#endregion

#region Defines
#endregion

#region Using Directives
using System;
using System.IO;

// Content operations
using System.Xml.Serialization;

// Fundamental components
using Base;
using Microsoft.Xna.Framework;

// Graphics
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

// Audio
using Microsoft.Xna.Framework.Audio;

// Input
using Microsoft.Xna.Framework.Input;

// Content operations
using PlatformBase;
#endregion

/// <summary>
/// Menu entry that draws a description panel from the ThemeAssets of its object. The panel has a
/// background image, an optional block with the thumbnail and its background, a title, body text
/// and details specific to the object.
/// </summary>
public class DescriptionMenuItem : DynamicMenu
{
    // Fields
    bool m_isThumbnailVisible;
    /// <summary>
    /// Backs Get/SetThumbnailTexture. The texture's size sets the rectangle the background is drawn
    /// in and the Y that DrawDescription hands back.
    /// </summary>
    Texture2D m_listSelectionBox;

    // Coordinate description window
    Vector2 m_titleOffset = new Vector2(150, 3);

    /// <summary>
    /// Y is added to the draw point after the title. X shifts the body text right.
    /// </summary>
    Vector2 m_textOffset = new Vector2(160, 27);
    /// <summary>
    /// Y moves the draw point down before the title. X shifts the detail block (thumbnail and its
    /// background) right of the panel's left edge.
    /// </summary>
    Vector2 m_thumbnailOffset = new Vector2(17, 33);

    float m_titleScale = 1f;

    /// <summary>
    /// Point-filtered, clamped sampler that the constructor sets up. DrawDescription puts it in
    /// sampler slot 0 for the thumbnail block only.
    /// </summary>
    SamplerState m_samplerState = new SamplerState();

    // Constructors
    public DescriptionMenuItem(DynamicMenuManager dynamicMenuManager,
                        string parentDynamicMenuPath, string dynamicMenuPath,
                        MenuAction xAction, MenuAction yAction)
        : base(dynamicMenuManager, dynamicMenuPath, parentDynamicMenuPath, null, null, yAction, xAction, null, null)
    {
        // Details are shown by default. The six-argument constructor overrides this afterwards.
        SetShowDetails(true);

        // Clamp
        m_samplerState.Filter = TextureFilter.Point;
        // Clamp addressing in both directions stops edge texels from wrapping around when the
        // thumbnail is stretched to its rectangle.
        m_samplerState.AddressU = TextureAddressMode.Clamp;
        m_samplerState.AddressV = TextureAddressMode.Clamp;
    }

    public DescriptionMenuItem(DynamicMenuManager dynamicMenuManager,
                string parentDynamicMenuPath, string dynamicMenuPath,
                MenuAction xAction, MenuAction yAction, bool isThumbnailVisible) :
        this(dynamicMenuManager, parentDynamicMenuPath, dynamicMenuPath, xAction, yAction)
    {
        // Runs after the chained constructor has already set true, so this value wins.
        SetShowDetails(isThumbnailVisible);
    }
    /// <summary>
    /// Default sizes returned by the virtual Get*Width/Height methods. The description pair sizes
    /// the thumbnail and the thumbnail pair sizes the thumbnail background.
    /// </summary>
    static int ms_descriptionWidth = 120;
    static int ms_descriptionHeight = 120;
    static int ms_thumbnailWidth = 120;
    static int ms_thumbnailHeight = 120;

    /// <summary>
    /// Static, so one value scales the body text of every instance.
    /// </summary>
    public static float textScale = 1f;

    /// <summary>
    /// Applied once drawing ends to place the draw point for whatever is drawn next.
    /// </summary>
    static Vector2 ms_extraTitleOffset = new Vector2(70, 40);
    /// <summary>
    /// Rebinds the Y and X keyboard keys from KeyMappings.PrimaryKeys entries 8 and 5 on every
    /// call, so a changed mapping takes effect at once. Any value set through SetXKey/SetYKey is
    /// overwritten here. Entry 5 is also the menu-select key in MenuInputState.
    /// </summary>
    public override bool HandleInput(PlayerIndex? playerIndex, Base.InputState inputState)
    { 
        m_yMenuKeyboard = KeyMappings.PrimaryKeys[8];
        m_xMenuKeyboard = KeyMappings.PrimaryKeys[5];
        return base.HandleInput(playerIndex, inputState);
    }

    /// <summary>
    /// Calls DynamicMenu.HandleInput directly, skipping the key rebinding in the override above.
    /// SecondaryMenuItem uses this to keep its own key choices.
    /// </summary>
    public bool HandleInputInternal(PlayerIndex? playerIndex, Base.InputState inputState)
    {
        return base.HandleInput(playerIndex, inputState);
    }

    /// <summary>
    /// The caller's batch must already be begun; the method leaves it begun with default settings.
    /// The draw point is passed by ref and ends with X increased by 70 and Y set to start Y plus
    /// background height minus 40. Example: a start of (100, 200) with a 180-pixel-high background
    /// returns (170, 340).
    /// </summary>
    public override void DrawDescription(ref Vector2 my_drawPoint, DisplayWindow displayWindow, SpriteBatch spriteBatch)
    {
        // Set
        ThemeAssets description = (ThemeAssets)GetObjectDescription();
        // From the theme, TextSpriteFont (used for the body and the details) gets TitleFont, and
        // TitleSpriteFont (used for the title) gets BodyFont.
        TextSpriteFont = description.TitleFont;
        TitleSpriteFont = description.BodyFont;
        // The background texture is overwritten on every draw, so a value set earlier
        // does not hold.
        SetThumbnailTexture(description.Background);
        // The button textures are also refreshed from the theme on every draw.
        ButtonA_tex = description.Frame;
        ButtonB_tex = description.ButtonImage;
        ButtonX_tex = description.Icon;
        ButtonY_tex = description.Cursor;

        // Source
        Rectangle sourceRectangle = new Rectangle((int)my_drawPoint.X, (int)my_drawPoint.Y, GetThumbnailTexture().Width, GetThumbnailTexture().Height);
        // Taken before any offset is applied, so the final Y depends only on the start point and
        // the background height. The rectangle above is the destination, so the background is
        // drawn at its native size at the draw point.
        float y_return = my_drawPoint.Y + GetThumbnailTexture().Height;

        // Offset
        my_drawPoint.Y += m_thumbnailOffset.Y;

        // Bitblk
        spriteBatch.Draw(GetThumbnailTexture() /* Texture2D */,
            sourceRectangle /* Source rectangle */, Color.White /* Color */);

        // The batch is ended and restarted in Immediate mode so that the sampler set on the device
        // right after Begin applies to the thumbnail draws. A plain Begin afterwards restores the
        // default state.
        if (GetShowDetails() == true)
        {
            // Source
            Rectangle sourceRectangle22 = new Rectangle((int)(my_drawPoint.X + m_thumbnailOffset.X), (int)my_drawPoint.Y, GetDescriptionWidth(), GetDescriptionHeight());
            // Bitblk
            spriteBatch.End();
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            m_dynamicMenuManager.ScreenManager.GraphicsDevice.SamplerStates[0] = m_samplerState;
            Rectangle dr;
            // The thumbnail background is drawn at the thumbnail size (120x120 by default). The
            // thumbnail itself is then drawn over it at the description size, at the same
            // position.
            if (base.Object.GetThumbnailBackground() != null)
            {
                // Source
                dr = new Rectangle(
                    (int)(my_drawPoint.X + m_thumbnailOffset.X),
                    (int)my_drawPoint.Y,
                    GetThumbnailWidth(),
                    GetThumbnailHeight());
                // Bitblk
                spriteBatch.Draw(
                   base.Object.GetThumbnailBackground(),
                    dr,
                    Color.White);
            }
            // Needs the object to implement IDescriptibleBase. A null thumbnail just skips that
            // draw.
            Texture2D thumbnail = ((IDescriptibleBase)base.Object).GetThumbnail();
            if (thumbnail != null)
            {
                spriteBatch.Draw(thumbnail, sourceRectangle22, Color.White);
            }

            spriteBatch.End();
            spriteBatch.Begin();
        }

        // Offset
        my_drawPoint.Y += m_titleOffset.Y;

        // Bitblk
        if (description.Title != null)
        {
            // Example with the default offsets: the title sits at X + 150 and start Y + 33 + 3.
            spriteBatch.DrawString(TitleSpriteFont, description.Title, new Vector2(my_drawPoint.X + m_titleOffset.X, my_drawPoint.Y), Color.White, 0, Vector2.Zero, m_titleScale, SpriteEffects.None, 0f);
        }
        // Offset
        my_drawPoint.Y += m_textOffset.Y;

        // Source
        // Bitblk
        if (GetShowDetails() == true)
        {
            if (description.Description != null)
            {
                // The body text starts 27 pixels below the title line and 160 pixels right, scaled
                // by the shared textScale.
                spriteBatch.DrawString(TextSpriteFont, description.Description, new Vector2(my_drawPoint.X + m_textOffset.X, my_drawPoint.Y), Color.White, 0, Vector2.Zero, textScale, SpriteEffects.None, 0f);
            }

            // The details may move the draw point through the ref argument, but the reset below
            // overwrites Y anyway.
            base.Object.DrawSpecificDetails(ref my_drawPoint, spriteBatch, TextSpriteFont);

        }

        // Reset
        my_drawPoint.X += ms_extraTitleOffset.X;
        // Discards the Y offsets added during drawing; the next item's Y comes only from y_return.
        my_drawPoint.Y = y_return - ms_extraTitleOffset.Y;
    }

    public virtual IObjectDescription GetObjectDescription()
    {
        // Throws InvalidCastException if the object's generic description is not ThemeAssets.
        // DrawDescription casts the result back to ThemeAssets, so overrides must also return one.
        return (IObjectDescription)(ThemeAssets)base.Object.GetGenericDescription();
    }

    /// <summary>
    /// Virtual, like the three size getters below, so subclasses can resize the blocks without
    /// touching the static defaults.
    /// </summary>
    public virtual int GetDescriptionWidth()
    {
        return ms_descriptionWidth;
    }

    public virtual int GetDescriptionHeight()
    {
        return ms_descriptionHeight;
    }

    public virtual int GetThumbnailWidth()
    {
        return ms_thumbnailWidth;
    }

    public virtual int GetThumbnailHeight()
    {
        return ms_thumbnailHeight;
    }

    #region Accessors

    public void SetThumbnailTexture(Texture2D value)
    {
        m_listSelectionBox = value;
    }

    public Texture2D GetThumbnailTexture()
    {
        return m_listSelectionBox;
    }

    public void SetShowDetails(bool value)
    {
        m_isThumbnailVisible = value;
    }

    public bool GetShowDetails()
    {
        return m_isThumbnailVisible;
    }

    public Vector2 GetTitleOffset()
    {
        return m_titleOffset;
    }

    public void SetTitleOffset(Vector2 value)
    {
        m_titleOffset = value;
    }

    public Vector2 GetTextOffset()
    {
        return m_textOffset;
    }

    public void SetTextOffset(Vector2 value)
    {
        m_textOffset = value;
    }

    public Vector2 GetThumbnailOffset()
    {
        return m_thumbnailOffset;
    }

    public void SetThumbnailOffset(Vector2 value)
    {
        m_thumbnailOffset = value;
    }

    public float GetTitleScale()
    {
        return m_titleScale;
    }

    public void SetTitleScale(float value)
    {
        m_titleScale = value;
    }

    /// <summary>
    /// The X/Y key accessors hold a value only until the next HandleInput call, which rebinds both
    /// keys.
    /// </summary>
    public Keys GetXKey()
    {
        return m_xMenuKeyboard;
    }

    public void SetXKey(Keys value)
    {
        m_xMenuKeyboard = value;
    }

    public Keys GetYKey()
    {
        return m_yMenuKeyboard;
    }

    public void SetYKey(Keys value)
    {
        m_yMenuKeyboard = value;
    }

    #endregion
}
