using Microsoft.Xna.Framework;
using PlatformBase;

/// <summary>
/// Factories for the pools that hold the map's actors. Each Copy reuses the textures of the
/// template that Create built in slot 0 of the same pool.
/// </summary>
public sealed partial class GamePoolLoader
{
	/// <summary>
	/// The template in slot 0 of a pool.
	/// </summary>
	private T GetTemplate<T> (int poolIndex) where T : class
	{
		return m_objectArray [poolIndex] [0].CurrentPooled as T;
	}

	// Sheet row 45 (pool 103): a breakable box.
	private object CreateStaticObjectA ()
	{
		var box = new PickupActor (contentManager, this.clusters, this.hero);
		box.Layer = 9;
		return box;
	}

	// Sheet row 2 (pool 60): the grotto that opens the startup help.
	private object CreateStaticObjectB ()
	{
		var grotto = new AnimatedCollisionActor (contentManager, this.clusters, this.hero);
		grotto.Layer = 9;
		return grotto;
	}

	// Sheet row 3 (pool 61): the shop.
	private object CreateStaticObjectC ()
	{
		var shop = new InfoCollisionActor (contentManager, this.clusters, this.hero);
		shop.Layer = 9;
		return shop;
	}

	// Sheet row 6 (pool 64): the guard, who saves the game.
	private object CreateStaticObjectD ()
	{
		var guard = new GuardActor (contentManager, this.clusters, this.hero);
		guard.Layer = 9;
		return guard;
	}

	// Pools 16 to 25: variant i is the tile width value.
	private object CreatePickup (int i)
	{
		var pickup = new PickupActor2 (contentManager, this.clusters, this.hero, i, 100, true);
		pickup.Layer = 9;
		return pickup;
	}

	private object CopyPickup (int i)
	{
		var template = GetTemplate<PickupActor2> (16 + i);
		var pickup = new PickupActor2 (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.clusters, this.hero, i, 100, true);
		pickup.Layer = 9;
		return pickup;
	}

	// Pools 26 to 35: type i is the tile height value.
	private object CreateLevelDescriptor (int i)
	{
		var descriptor = new LevelDescriptor (contentManager, this.clusters, this.hero, i, 100, false);
		descriptor.Layer = 9;
		return descriptor;
	}

	private object CopyLevelDescriptor (int i)
	{
		var template = GetTemplate<LevelDescriptor> (26 + i);
		var descriptor = new LevelDescriptor (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.clusters, this.hero, i, 100, false);
		descriptor.Layer = 9;
		return descriptor;
	}

	// Pool 58: the chest with the map, drawn with the rope extremities.
	private object CreateTreasureChest ()
	{
		var chest = new TreasureChestActor (contentManager, this.clusters, this.hero, true);
		chest.Layer = 9;
		return chest;
	}

	private object CopyTreasureChest ()
	{
		var template = GetTemplate<TreasureChestActor> (58);
		var chest = new TreasureChestActor (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.clusters, this.hero, true);
		chest.Layer = 9;
		return chest;
	}

	// Pool 59: the plain rope chests of the shape markers.
	private object CreateSecondTreasureChest ()
	{
		var chest = new TreasureChestActor (contentManager, this.clusters, this.hero, false);
		chest.Layer = 9;
		return chest;
	}

	private object CopySecondTreasureChest ()
	{
		var template = GetTemplate<TreasureChestActor> (59);
		var chest = new TreasureChestActor (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.clusters, this.hero, false);
		chest.Layer = 9;
		return chest;
	}

	// Pool 65: sheet row 7.
	private object CreateHelpSign ()
	{
		var sign = new HelpSignActor (contentManager, this.clusters, this.hero);
		sign.Layer = 9;
		return sign;
	}

	private object CopyHelpSign ()
	{
		var template = GetTemplate<HelpSignActor> (65);
		var sign = new HelpSignActor (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.clusters, this.hero);
		sign.Layer = 9;
		return sign;
	}

	// Pool 62: sheet row 4, the save points.
	private object CreateAnimatedPlatform ()
	{
		var platform = new AnimatedPlatform (contentManager, this.clusters, this.hero);
		platform.Layer = 9;
		return platform;
	}

	private object CopyAnimatedPlatform ()
	{
		var template = GetTemplate<AnimatedPlatform> (62);
		var platform = new AnimatedPlatform (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.clusters, this.hero);
		platform.Layer = 9;
		return platform;
	}
}
