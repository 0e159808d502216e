/*
 * A texture source with a per-frame Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    public interface ITextureUpdater
    {
        Texture2D GetTexture();
        bool Update(GameTime theTime);
    }
}
