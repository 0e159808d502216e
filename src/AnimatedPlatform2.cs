/*
 * Gives a textured platform its own animation, chosen at construction from a per-kind table of
 * texture names, and keeps that animation in step with the platform. Both constructors call
 * LoadTextures, which stores either a multi-frame linear updater or a single-frame animation.
 * Update advances the animation each tick, and Draw swaps the animation's texture and tint into
 * the base drawable for one extra draw. Selection hands out the same animation so a palette tint
 * can be applied to it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;
using PlatformBase;

public class AnimatedPlatform2 : TexturedPlatform, ISelectionProvider
{
	TexturedUpdatable animation;

	/// <summary>
	/// Rows are indexed by the numeric value of PlatformKind, so their order must match that enum;
	/// when a kind is animated, each name in its row becomes one frame.
	/// </summary>
	public static string[][] textureNames = new string[][]
	{
		new string[] {""},
		new string[] {""},
		new string[] {""},
		new string[] {""},
		new string[] {""},
		new string[] {""},
		new string[] {
			StringTable.Get(2071830162),
			StringTable.Get(2071830178),
			StringTable.Get(2071830258),
			StringTable.Get(2071830018)
		},
		new string[] {
			StringTable.Get(2071830098),
			StringTable.Get(2071830113),
			StringTable.Get(2071828924),
			StringTable.Get(2071828939)
		},
		new string[] {""},
		new string[] {""},
		new string[] {
			StringTable.Get(2071822938),
			StringTable.Get(2071822949),
			StringTable.Get(2071829932),
			StringTable.Get(2071822949)
		},
		new string[] {
			StringTable.Get(2071822938)
		},
		new string[] {
			StringTable.Get(2071830007),
			StringTable.Get(2071829822),
			StringTable.Get(2071829881),
			StringTable.Get(2071829822)
		},
		new string[] {
			StringTable.Get(2071830007)
		},
		new string[] {""}
	};

	public AnimatedPlatform2(ContentManager theContent, ClusterSet clusterSet, Collider physics,
					 TexturedPlatform.PlatformKind type) : base(theContent, clusterSet, physics, type)
	{
		LoadTextures(theContent, type);
	}
	public AnimatedPlatform2(ContentManager theContent,
					 Texture2D sprite,
					 Texture2D collSprite,
					 Color[] colors,
					 ClusterSet clusterSet, Collider physics,
					 TexturedPlatform.PlatformKind type) : base(theContent, sprite, collSprite, colors, clusterSet, physics, type)
	{
		LoadTextures(theContent, type);
	}

	private void LoadTextures(ContentManager theContent, TexturedPlatform.PlatformKind type)
	{
		// Whether a kind is animated depends on TexturedPlatform's frame-name list for that kind,
		// while the names actually loaded come from textureNames.
		if(TexturedPlatform.GetFrameNames()[(int)type].Length > 1)
		{
			// The frame count is the row's length, so kind 6 gets four frames.
			LinearTextureUpdater tu
					= new LinearTextureUpdater(theContent,
												textureNames[(int) type],
												GameTuning.HudMargin,
												(uint) textureNames[(int) type].Length);
			SetAnimation(
				new TextureUpdaterSprite(tu));
		}
		else //When there are no pictures
		{
			 SetAnimation(
				new SingleFrameAnimation(theContent.Load<Texture2D>(textureNames[(int)type][0])));
		}
	}

	public override bool HandleContact(Collider coll, ref CollisionStruct structure)
	{
		base.HandleContact(coll, ref structure);
		// After the base response, the other collider is told it hit this platform, and the
		// contact is reported as handled in every case.
		coll.HandleHit(this);
		return true;
	}

	public override bool Update(GameTime theTime)
	{
		base.Update(theTime);
		// The animation advances after the base update, so its frame follows the platform on every
		// tick.
		GetAnimation().Update(theTime);
		return true;
	}

	public override void Draw(SpriteBatch theBatch, DisplayWindow window)
	{
		// The base sprite is drawn first, then drawn again through the delegate with the
		// animation's texture and tint swapped in, so the animated frame is drawn in addition to
		// the plain one.
		base.Draw(theBatch, window);
		SharedUtilities.DrawWithTemporaryAnimation(this, GetAnimation(),
			(SpriteBatch batch, DisplayWindow win) => base.Draw(batch, win),
			theBatch, window);
	}

	public void DrawBaseSprite(SpriteBatch theBatch, DisplayWindow window)
	{
		base.Draw(theBatch, window);
	}

	public virtual void Selection(int index)
	{
		// The index must be a valid position in the bright palette.
		GetAnimation().SetTint(SharedUtilities.GetPaletteColor(index));
	}

	public override void Progress(int value)
	{
		// Speed is the tuning cost for this progress value on the speed stat, multiplied by the
		// high friction factor.
		Speed = GameTuning.GetScaledCost(value, StatKind.Speed) * GameTuning.FrictionHigh;
	}

	public virtual TexturedUpdatable Selection()
	{
		return GetAnimation();
	}

	public TexturedUpdatable GetAnimation()
	{
		return animation;
	}

	public void SetAnimation(TexturedUpdatable newAnimation)
	{
		animation = newAnimation;
	}
}
