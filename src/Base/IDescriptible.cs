using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// Something a dynamic menu can describe: its generic description (title, text, fonts and
    /// pictures), the background of its thumbnail, and the details only it knows, drawn below
    /// its text. Its thumbnail is drawn with the description, so it is an IDescriptibleBase too.
    /// </summary>
    public interface IDescriptible : IDescriptibleBase
    {
        /// <summary>
        /// Draws the details from the position, which it may move down past what it drew.
        /// </summary>
        void DrawSpecificDetails(ref Vector2 position, SpriteBatch spriteBatch, SpriteFont font);
        IObjectDescription GetGenericDescription();
        Texture2D GetThumbnailBackground();
    }
}
