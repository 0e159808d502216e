/*
 * A base updatable that carries a tint. By default Update reports false and GetTexture returns
 * null, so subclasses override these.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Base;

public class TexturedUpdatable : IUpdatable
{
    /// <summary>
    /// Until SetTint is called, GetTint returns default(Color).
    /// </summary>
    private Color tint;

    public TexturedUpdatable()
    {
    }

    public virtual bool Update(GameTime gameTime)
    {
        return false;
    }

    public virtual Texture2D GetTexture()
    {
        return null;
    }

    public Color GetTint()
    {
        return this.tint;
    }

    public void SetTint(Color color)
    {
        this.tint = color;
    }
}
