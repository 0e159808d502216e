using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// The picture that stands for an object in menus and lists, and its drawing layer.
    /// </summary>
    public interface IDescriptibleBase
    {
        Texture2D GetThumbnail();
        int GetLayer();
    }
}
