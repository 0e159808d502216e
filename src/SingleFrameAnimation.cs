/*
 * Wraps one texture fixed at construction and returns it from every GetTexture call.
 */
using Microsoft.Xna.Framework.Graphics;

/// <summary>Animation made of a single texture</summary>
public sealed class SingleFrameAnimation : TexturedUpdatable
{
	private Texture2D m_texture;

	public SingleFrameAnimation(Texture2D texture)
	{
		m_texture = texture;
	}

	public override Texture2D GetTexture()
	{
		return m_texture;
	}
}
