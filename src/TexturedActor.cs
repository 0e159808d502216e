/*
 * A collision actor built either from asset names or from preloaded textures and colours. Both
 * constructors finish in Initialize, which installs a TreasureContactTrigger and, when animated, a
 * LinearTextureUpdater fed by GetFrameNames. Most description members here return null or do
 * nothing, and subclasses can override the virtual ones.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;
using Base;

public class TexturedActor : SimpleCollisionActor, IDescriptible, IDescriptibleBase
{
	private int clusterIndex;

	private Point offset;

	public TexturedActor(ContentManager content, string textureAsset, string maskAsset, ClusterSet clusterSet, Collider collider, int clusterIndex, int frameDelay, bool animated)
		: base(content, textureAsset, maskAsset, clusterSet, collider)
	{
		// The collider is cast through object to Gardener, so it must be a Gardener or null, or
		// the cast throws InvalidCastException.
		Initialize(content, clusterIndex, frameDelay, animated, (Gardener)(object)collider);
	}

	public TexturedActor(ContentManager content, Texture2D texture, Texture2D mask, Color[] colors, ClusterSet clusterSet, Collider collider, int clusterIndex, int frameDelay, bool animated)
		: base(content, texture, mask, colors, clusterSet, collider)
	{
		Initialize(content, clusterIndex, frameDelay, animated, (Gardener)(object)collider);
	}

	private void Initialize(ContentManager content, int clusterIndex, int frameDelay, bool animated, Gardener hero)
	{
		base.CurrentContactTrigger = (ContactTrigger)new TreasureContactTrigger(this, hero);
		this.clusterIndex = clusterIndex;
		if (animated)
		{
			// GetFrameNames is virtual and runs here, before any subclass constructor body. The
			// version in this class returns null, so an animated actor needs an override that
			// works without subclass fields, or Length throws.
			base.TextureUpdater = (ITextureUpdater)new LinearTextureUpdater(content, GetFrameNames(clusterIndex), frameDelay, (uint)GetFrameNames(clusterIndex).Length);
		}
	}

	public virtual IObjectDescription GetGenericDescription()
	{
		return null;
	}

	public virtual Texture2D GetThumbnail()
	{
		return null;
	}

	public Texture2D GetThumbnailBackground()
	{
		return null;
	}

	public void DrawSpecificDetails(ref Vector2 position, SpriteBatch spriteBatch, SpriteFont font)
	{
	}

	public int GetLayer()
	{
		return base.Layer;
	}

	public virtual void OnHeroContact(Gardener hero)
	{
	}

	public virtual string[] GetFrameNames(int clusterIndex)
	{
		return null;
	}

	/// <summary>
	/// Point is a struct, so GetOffset returns a copy, while the X and Y setters change the stored
	/// field in place.
	/// </summary>
	public Point GetOffset()
	{
		return offset;
	}

	public void SetOffset(Point value)
	{
		offset = value;
	}

	public int GetOffsetX()
	{
		return offset.X;
	}

	public void SetOffsetX(int value)
	{
		offset.X = value;
	}

	public int GetOffsetY()
	{
		return offset.Y;
	}

	public void SetOffsetY(int value)
	{
		offset.Y = value;
	}

	public int GetClusterIndex()
	{
		return clusterIndex;
	}

	public void SetClusterIndex(int value)
	{
		clusterIndex = value;
	}
}
