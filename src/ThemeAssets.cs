/*
 * Groups a theme's fonts, textures and texts in one struct; copying it copies references, so the
 * copies share the same fonts and textures.
 */
using Microsoft.Xna.Framework.Graphics;
using Base;

public struct ThemeAssets : Base.IObjectDescription
{
    public SpriteFont TitleFont;
    public SpriteFont BodyFont;
    public Texture2D Background;
    public Texture2D Frame;
    public Texture2D ButtonImage;
    public Texture2D Icon;
    public Texture2D Cursor;
    public string Title;
    public string Description;
}
