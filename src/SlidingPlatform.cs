/*
 * Adds straight-line movement to an animated platform. After the AnimatedPlatform2 constructor has
 * loaded the animation, InitializeMovement replaces the position updater with a
 * LinearPositionUpdater built with no parameter object and with collision checking on. The
 * platform keeps the base class's animation, contact and drawing behaviour.
 */
using Base;
using PlatformBase;
using PlatformBaseDataTypes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

public sealed class SlidingPlatform : AnimatedPlatform2
{
	public SlidingPlatform(ContentManager theContent,
					  ClusterSet clusterSet, Collider physics,
					  TexturedPlatform.PlatformKind type)
		: base(theContent, clusterSet, physics, type)
	{
		InitializeMovement(theContent, type);
	}
	public SlidingPlatform(ContentManager theContent,
					  Texture2D sprite,
					  Texture2D collSprite,
					  Color[] colors,
					  ClusterSet clusterSet, Collider physics,
					  TexturedPlatform.PlatformKind type)
		: base(theContent, sprite, collSprite, colors, clusterSet, physics, type)
	{
		InitializeMovement(theContent, type);
	}

	public static Vector2 DiagonalSpeed = new Vector2(-5, -5);

	private void InitializeMovement(ContentManager theContent, TexturedPlatform.PlatformKind type)
	{
		bool checkCollision = true;
		PositionUpdater =
			new LinearPositionUpdater((LinearPositionUpdaterParams)null, checkCollision);
	}
}
