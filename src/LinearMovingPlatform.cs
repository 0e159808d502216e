/*
 * Makes a textured platform move in a straight line. After the base constructor runs, it replaces
 * the position updater with a LinearPositionUpdater built with no parameter object and with
 * collision checking on. Both constructors end in this same setup.
 */
using Base;
using PlatformBase;
using PlatformBaseDataTypes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

public sealed class LinearMovingPlatform : TexturedPlatform
{
	public LinearMovingPlatform(ContentManager theContent,
					   ClusterSet clusterSet, Collider physics,
					   TexturedPlatform.PlatformKind type)
		: base(theContent, clusterSet, physics, type)
	{
		InitializeMovement(theContent, type);
	}
	public LinearMovingPlatform(ContentManager theContent,
					   Texture2D sprite,
					   Texture2D collSprite,
					   Color[] colors,
					   ClusterSet clusterSet, Collider physics,
					   TexturedPlatform.PlatformKind type)
		: base(theContent, sprite, collSprite, colors, clusterSet, physics, type)
	{
		InitializeMovement(theContent, type);
	}

	private void InitializeMovement(ContentManager theContent, TexturedPlatform.PlatformKind type)
	{
		bool checkCollision = true;
		PositionUpdater =
			new LinearPositionUpdater((LinearPositionUpdaterParams)null, checkCollision);
	}
}
