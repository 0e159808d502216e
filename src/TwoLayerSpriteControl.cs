/*
 * Control that draws two textures stacked at the same spot, primary first and secondary over it,
 * with one uniform scale and a fixed 5-pixel upward shift. Its size comes from the secondary
 * texture alone, and each setter invalidates the auto-size only when the value actually changes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Controls;

public sealed class TwoLayerSpriteControl : Control
{
    private Texture2D secondaryTexture;
    private Texture2D primaryTexture;
    private float scale;

    public TwoLayerSpriteControl()
        : this(null, null, Vector2.Zero, 1f)
    {
    }

    private Vector2 drawOffset = new Vector2(0f, -5f);

    public TwoLayerSpriteControl(Texture2D primary, Texture2D secondary, Vector2 position, float scale)
    {
        PrimaryTexture(primary);
        SecondaryTexture(secondary);
        Position = position;
        SetScale(scale);
    }

    public override void Draw(DrawContext context)
    {
        base.Draw(context);
        // Both layers share the offset and scale, so they align exactly.
        context.SpriteBatch.ScaledDraw(PrimaryTexture(), context.DrawOffset + drawOffset, null, Color.White, 0f, Vector2.Zero, new Vector2(GetScale(), GetScale()), SpriteEffects.None, 0f);
        context.SpriteBatch.ScaledDraw(SecondaryTexture(), context.DrawOffset + drawOffset, null, Color.White, 0f, Vector2.Zero, new Vector2(GetScale(), GetScale()), SpriteEffects.None, 0f);
    }

    public override Vector2 ComputeSize()
    {
        // A 64 by 32 secondary texture at scale 0.5 gives 32 by 16. The upward shift and the
        // primary texture do not affect the size, and the secondary texture must be set before
        // this runs.
        return new Vector2(SecondaryTexture().Width, SecondaryTexture().Height) * scale;
    }

    public Texture2D PrimaryTexture()
    {
        return primaryTexture;
    }

    public void PrimaryTexture(Texture2D texture)
    {
        if (primaryTexture != texture)
        {
            primaryTexture = texture;
            InvalidateAutoSize();
        }
    }

    public Texture2D SecondaryTexture()
    {
        return secondaryTexture;
    }

    public void SecondaryTexture(Texture2D texture)
    {
        if (secondaryTexture != texture)
        {
            secondaryTexture = texture;
            InvalidateAutoSize();
        }
    }

    public float GetScale()
    {
        return scale;
    }

    public void SetScale(float value)
    {
        if (scale != value)
        {
            scale = value;
            InvalidateAutoSize();
        }
    }
}
