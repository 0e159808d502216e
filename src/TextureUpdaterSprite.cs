/*
 * Adapts an ITextureUpdater to TexturedUpdatable: Update forwards the game time and reports true,
 * and GetTexture returns the updater's current frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Base;

public sealed class TextureUpdaterSprite : TexturedUpdatable
{
    public TextureUpdaterSprite(ITextureUpdater updater)
    {
        // There is no null check, so a null updater fails at the first Update.
        this.updater = updater;
    }

    public override bool Update(GameTime gameTime)
    {
        this.updater.Update(gameTime);
        return true;
    }

    public override Texture2D GetTexture()
    {
        return this.updater.GetTexture();
    }

    private ITextureUpdater updater;
}
