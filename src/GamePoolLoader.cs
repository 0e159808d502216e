/*
 * Builds, at construction time, the object pools the game draws from: each pool index gets a
 * fixed-size slot array filled with ready-made instances of one object type. Most pools follow one
 * pattern: a create delegate builds the first instance and keeps it as a template, and a copy
 * delegate builds the rest from that template's picture and collision textures. The four-argument
 * InitObjectPoolStructSpace runs create for slot 0 and copy for every later slot, so the template
 * exists before any copy reads it. Most pool sizes scale from one factor, while arc pools are
 * sized by counting their tiles in the map layout. The constructor also sets up two static marker
 * objects, loads editor and shop thumbnail textures, and shows loading-screen messages partway
 * through. Every delegate runs inside the call that receives it, so captured loop variables and
 * flags are read at their values at that moment.
 */
using Microsoft.Xna.Framework;
using Base;
using PlatformBase;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// Used to pool objects.
/// </summary>
public sealed partial class GamePoolLoader : MemoryPool
{
	/// <summary>
	/// The current loading screen of this game.
	/// </summary>
	private LoadingScreen m_currentLoadingScreen;
	/// <summary>
	/// Static, so it is shared by every instance and replaced each time the constructor runs; it
	/// starts hidden at the map center.
	/// </summary>
	public static Movable PrimaryMarker;
	/// <summary>
	/// Built from the same string-table texture key as PrimaryMarker, but placed at StartPosition
	/// instead of the map center.
	/// </summary>
	public static Movable SecondaryMarker;
	/// <summary>
	/// Set once, when the type is first initialized: the map center offset on X by seven grid
	/// widths (tile size times column count times scale) and by 360 on Y.
	/// </summary>
	public static Vector2 StartPosition = DungeonLevelManager.GetMapCenter () + new Vector2 ((float)(DungeonLevelManager.TileSize * GridLayout.ColumnCount * GridLayout.Scale * 7), 360f);
	/// <summary>
	/// The content manager used to load all resources.
	/// </summary>
	Microsoft.Xna.Framework.Content.ContentManager contentManager;
	/// <summary>
	/// Passed into nearly every pooled platform, spawner, bullet and decoration built below.
	/// </summary>
	PlatformBase.ClusterSet clusters;
	/// <summary>
	/// Passed into most pooled objects; its current scene also supplies the level source, the
	/// behavior updater and the AI controller used while the pools are built.
	/// </summary>
	Gardener hero;

	/// <summary>
	/// Indexed by BlockType value and filled in the constructor; slot 0 is never loaded, so it
	/// stays null.
	/// </summary>
	Texture2D[] minMaxTextures;
	/// <summary>
	/// One thumbnail per ShopItem.ThumbnailPaths entry, in the same order, filled by
	/// InitSellZonePool.
	/// </summary>
	Texture2D[] PictureTextures;

	/// <summary>
	/// The hero must already have a current scene whose bank manager is a DungeonLevelManager, and
	/// loadingScreen must be usable, because both are used before this constructor returns.
	/// </summary>
	public GamePoolLoader (		
		Microsoft.Xna.Framework.Content.ContentManager contentManager,
		PlatformBase.ClusterSet clusters,
		Gardener hero,
		LoadingScreen loadingScreen) : base (202)
	{
		// Stored before anything else because GetCurrentLoadingScreen reads this field during the
		// hero pool loop.
		this.m_currentLoadingScreen = loadingScreen;
		this.contentManager = contentManager;
		this.clusters = clusters;
		this.hero = hero;
		// Scales most pool sizes below: with 6, a factor*20 pool holds 120 objects, a factor*15
		// pool 90, a factor*10 pool 60 and a factor*5 pool 30.
		var poolFactor = 6f;

		// Both markers are rebuilt on each construction, overwriting the static fields.
		PrimaryMarker = new Movable (contentManager, StringTable.Get (2071822743));
		PrimaryMarker.Visible = false;
		PrimaryMarker.LocalPosition = DungeonLevelManager.GetMapCenter ();

		SecondaryMarker = new Movable (contentManager, StringTable.Get (2071822743));
		SecondaryMarker.Visible = false;
		SecondaryMarker.LocalPosition = StartPosition;

		// Wall tiles get 1000 objects and ground tiles 2500; both are TexturedPlatform pools drawn
		// on layer 22.
		var controlTilesEnd = 1000;
		InitTexturedPlatformPool (contentManager, controlTilesEnd, TileKind.Wall, TexturedPlatform.PlatformKind.Plain);
		var worldHandlersEnd = 2500;
		InitTexturedPlatformPool (contentManager, worldHandlersEnd, TileKind.Ground, TexturedPlatform.PlatformKind.Ground);
		// 6 * 200 gives 1200 animated tile objects.
		var miniMenusEnd = (int)(poolFactor * 200f);
		InitLayeredAnimatedPlatformPool (contentManager, miniMenusEnd, TileKind.AnimatedTile, TexturedPlatform.PlatformKind.Animated);
		// Length 137 covers BlockType values 0 through 136; the asset name is a string-table
		// prefix followed by the enum name, for example the prefix plus the name of BlockType 5.
		minMaxTextures = new Texture2D[137];
		for (int i = 1; i < 137; i++) {
			minMaxTextures [i] = contentManager.Load<Texture2D> (StringTable.Get (2071840540) + ((BlockType)i).ToString ());
		}

		// The arc pools read TileMapLayer.TileLayout, so the map layout must already be filled
		// when this runs.
		InitArcPools (contentManager);

		// A single-object pool with no copy delegate; the four-argument overload calls copy only
		// for slots after the first, so a null copy is valid only when the size is at most 1.
		InitObjectPoolStructSpace (103, 1, CreateStaticObjectA, null);

		// Each of the ten pickup pools at indices 16 through 25 gets 6 * 20 = 120 objects.
		var bigCloudEnd = (int)(poolFactor * 20f);

		for (var i = 0; i < 10; i++) {
			// All iterations share one i, but both delegates run inside this call, so each pool
			// builds pickups for its own index.
			InitObjectPoolStructSpace (16 + i, bigCloudEnd, () => CreatePickup (i), () => CopyPickup (i));
		}

		var mediumCloudEnd = (int)(poolFactor * 20f);

		for (var i = 0; i < 10; i++) {
			// Ten level-descriptor pools at indices 26 through 35, 120 objects each, built the
			// same way as the pickups.
			InitObjectPoolStructSpace (26 + i, mediumCloudEnd, () => CreateLevelDescriptor (i), () => CopyLevelDescriptor (i));
		}

		// The cast throws if the current bank manager is not a DungeonLevelManager; the result is
		// captured by the hero and mover delegates and later serves as the object manager for the
		// secondary collider pools.
		var levelSource = ((DungeonLevelManager)hero.GetCurrentScene ().CurrentBankManager).GetLevelSource ();

		for (var i = 0; i <= 3; i++) {
			// Shown once, before the second hero pool (index 37) is filled; the next message
			// follows after all four hero pools.
			if (i == 1) {
				GetCurrentLoadingScreen ().Present (StringTable.Get (2071840573), StringTable.Get (2071840548));
			}
			var heroPoolSize = (int)(poolFactor * 20f);
			// Declared inside the loop, so each pool has its own template: create assigns it for
			// slot 0 and copy reads its textures for slots 1 onward.
			Destructible heroTemplate = null;
			InitObjectPoolStructSpace (36 + i, heroPoolSize, () => {
				// i picks the hero class for pools 36 through 39: 0 is the default hero and 1 to 3
				// are kinds one to three; the copy delegate must keep the same mapping.
				switch (i) {
				case 0:
					heroTemplate = new DefaultPlatformHero (contentManager, StringTable.Get (2071805885), StringTable.Get (2071805907), levelSource, 0f, this.hero, Vector2.Zero, Vector2.Zero, 9f, CollisionStruct.DefaultGravity, 0.9f, 10f, 15f);
					break;
				case 1:
					heroTemplate = new PlatformHeroKindOne (contentManager, StringTable.Get (2071805885), StringTable.Get (2071805907), levelSource, 0f, this.hero, Vector2.Zero, Vector2.Zero, 9f, CollisionStruct.DefaultGravity, 0.9f, 10f, 15f);
					break;
				case 2:
					heroTemplate = new PlatformHeroKindTwo (contentManager, StringTable.Get (2071805885), StringTable.Get (2071805907), levelSource, 0f, this.hero, Vector2.Zero, Vector2.Zero, 9f, CollisionStruct.DefaultGravity, 0.9f, 10f, 15f);
					break;
				case 3:
					heroTemplate = new PlatformHeroKindThree (contentManager, StringTable.Get (2071805885), StringTable.Get (2071805907), levelSource, 0f, this.hero, Vector2.Zero, Vector2.Zero, 9f, CollisionStruct.DefaultGravity, 0.9f, 10f, 15f);
					break;
				}
				// Layer 19 and offset (-16, -11) are repeated in the copy delegate; change both
				// together or copies will differ from the template.
				heroTemplate.Layer = 19;
				heroTemplate.Offset = new Point (-16, -11);
				// Each hero gets its own HeroAnimator, bound to that hero, as its texture updater.
				var animator = new HeroAnimator (heroTemplate);
				heroTemplate.TextureUpdater = animator;
				return heroTemplate;
			}, () => {
				// Copies get the template's picture texture, collision texture and collision color
				// array instead of the string-table asset names.
				Destructible copy = null;
				switch (i) {
				case 0:
					copy = new DefaultPlatformHero (contentManager, heroTemplate.PictureTex, heroTemplate.CollisionTex, heroTemplate.CollisionColorArray, levelSource, 0f, this.hero, Vector2.Zero, Vector2.Zero, 9f, CollisionStruct.DefaultGravity, 0.9f, 10f, 15f);
					break;
				case 1:
					copy = new PlatformHeroKindOne (contentManager, heroTemplate.PictureTex, heroTemplate.CollisionTex, heroTemplate.CollisionColorArray, levelSource, 0f, this.hero, Vector2.Zero, Vector2.Zero, 9f, CollisionStruct.DefaultGravity, 0.9f, 10f, 15f);
					break;
				case 2:
					copy = new PlatformHeroKindTwo (contentManager, heroTemplate.PictureTex, heroTemplate.CollisionTex, heroTemplate.CollisionColorArray, levelSource, 0f, this.hero, Vector2.Zero, Vector2.Zero, 9f, CollisionStruct.DefaultGravity, 0.9f, 10f, 15f);
					break;
				case 3:
					copy = new PlatformHeroKindThree (contentManager, heroTemplate.PictureTex, heroTemplate.CollisionTex, heroTemplate.CollisionColorArray, levelSource, 0f, this.hero, Vector2.Zero, Vector2.Zero, 9f, CollisionStruct.DefaultGravity, 0.9f, 10f, 15f);
					break;
				}
				copy.Layer = 19;
				copy.Offset = new Point (-16, -11);
				var animator = new HeroAnimator (copy);
				copy.TextureUpdater = animator;
				return copy;
			});
		}
		GetCurrentLoadingScreen ().Present (StringTable.Get (2071840582), StringTable.Get (2071840609));

		// Each of the four mover pools at indices 40 through 43 gets 6 * 20 = 120 objects.
		var moverPoolSize = (int)(poolFactor * 20f);
		for (var i = 0; i < 4; i++) {
			// Both components use HighWeights[i]; a weight of 3 would give a target of (3, 3).
			var target = new Vector2 (GameTuning.HighWeights [i], GameTuning.HighWeights [i]);
			Destructible moverTemplate = null;
			InitObjectPoolStructSpace (40 + i, moverPoolSize, () => {
				// i is cast to DynamicBlockVariant, so pool 40 + i holds movers of variant i.
				moverTemplate = new EnemyMover (contentManager, (DynamicBlockVariant)i, levelSource, 0d, 0f, Vector2.Zero, target);
				moverTemplate.Layer = 19;
				return moverTemplate;
			}, () => {
				BouncingPlatform mover = new EnemyMover (contentManager, moverTemplate.PictureTex, moverTemplate.CollisionTex, moverTemplate.CollisionColorArray, levelSource, 0d, 0f, Vector2.Zero, target, (DynamicBlockVariant)i);
				mover.Layer = 19;
				return mover;
			});
		}

		// Primary colliders take the scene's behavior updater as their object manager, while
		// secondary ones take levelSource.
		var objectManager = hero.GetCurrentScene ().GetBehaviorUpdater ();
		// Primary fills seven pools at indices 44 through 50 and secondary fills five at 51
		// through 55, so the two ranges meet without overlap.
		InitColliderPools (contentManager, objectManager, 44, ActorSettings.Primary, poolFactor);
		InitColliderPools (contentManager, levelSource, 51, ActorSettings.Secondary, poolFactor);

		// Sizes are 1, 10 and 2 for indices 58, 59 and 65; all three pass a copy delegate.
		InitObjectPoolStructSpace (58, 1, CreateTreasureChest, CopyTreasureChest);
		InitObjectPoolStructSpace (59, 10, CreateSecondTreasureChest, CopySecondTreasureChest);
		InitObjectPoolStructSpace (65, 2, CreateHelpSign, CopyHelpSign);

		// Ten unchained spawners per kind at 66 + i, then five chained spawners per kind at 71 +
		// i, for five kinds.
		var spawnerPoolSize = 10;
		SpawnerActor chainHead = null;
		// Captured by all four spawner delegates; because each delegate runs inside its own call,
		// pool 66 + i sees false and pool 71 + i sees true.
		var isChained = false;
		for (var i = 0; i < 5; i++) {
			// Reset on every pass because the previous pass left the flag set to true.
			isChained = false;
			InitObjectPoolStructSpace (66 + i, spawnerPoolSize, () => {
				chainHead = new SpawnerActor (contentManager, this.clusters, this.hero, isChained, (SpawnerActor.ActorKind)i);
				chainHead.Layer = 9;
				return chainHead;
			}, () => {
				// Copies reuse chainHead's textures; chainHead is reassigned by each new pool's
				// create delegate before any copy runs.
				var spawner = new SpawnerActor (contentManager, chainHead.PictureTex, chainHead.CollisionTex, chainHead.CollisionColorArray, this.clusters, this.hero, isChained, (SpawnerActor.ActorKind)i);
				spawner.Layer = 9;
				return spawner;
			});
			var linkedPoolSize = 5;
			SpawnerActor linkedTemplate = null;
			isChained = true;
			InitObjectPoolStructSpace (71 + i, linkedPoolSize, () => {
				linkedTemplate = new SpawnerActor (contentManager, this.clusters, this.hero, isChained, (SpawnerActor.ActorKind)i);
				linkedTemplate.Layer = 9;
				return linkedTemplate;
			}, () => {
				var spawner = new SpawnerActor (contentManager, linkedTemplate.PictureTex, linkedTemplate.CollisionTex, linkedTemplate.CollisionColorArray, this.clusters, this.hero, isChained, (SpawnerActor.ActorKind)i);
				spawner.Layer = 9;
				return spawner;
			});
		}

		// 27 single-object decoration pools at indices 76 through 102, each with no copy delegate.
		for (var i = 76; i <= 102; i++) {
			InitObjectPoolStructSpace (i, 1, () => {
				// The index splits into group and member: i = 85 gives group (85 - 76) / 9 = 1 and
				// member 85 - 76 - 9 = 0; i = 102 gives group 2, member 8.
				var group = (GardenModel)((i - 76) / 9);
				var variant = (MemberModel)(i - 76 - (int)group * 9);
				var delay = 500;
				var decoration = new GameConfig (contentManager, this.clusters, this.hero, group, variant, delay);
				// Indices 94 through 102 are exactly group 2, which draws on layer 3; groups 0 and
				// 1 draw on layer 4.
				if (i >= 94 && i <= 102) {
					decoration.Layer = 3;
				} else {
					decoration.Layer = 4;
				}
				return decoration;
			}, null);
		}

		// Single objects at indices 60, 61 and 64 with no copy delegate, and ten animated
		// platforms at 62.
		InitObjectPoolStructSpace (60, 1, CreateStaticObjectB, null);
		InitObjectPoolStructSpace (61, 1, CreateStaticObjectC, null);
		InitObjectPoolStructSpace (62, 10, CreateAnimatedPlatform, CopyAnimatedPlatform);
		InitObjectPoolStructSpace (64, 1, CreateStaticObjectD, null);

		// Each spinning pool holds factor * 8 = 48 platforms; the point is passed to each platform
		// as separate X and Y values.
		InitSpinningPlatformPool (contentManager, TileKind.SpinningPlatform1, new Point (17, 16), poolFactor, SpinningPlatform.PlatformKind.First);
		InitSpinningPlatformPool (contentManager, TileKind.SpinningPlatform3, new Point (-1, -1), poolFactor, SpinningPlatform.PlatformKind.Second);
		InitSpinningPlatformPool (contentManager, TileKind.SpinningPlatform2, new Point (31, 16), poolFactor, SpinningPlatform.PlatformKind.Third);
		InitSpinningPlatformPool (contentManager, TileKind.SpinningPlatform4, new Point (-1, -1), poolFactor, SpinningPlatform.PlatformKind.Fourth);
		// Linear, sliding, obstacle and second-obstacle pools are each keyed by their TileKind
		// value and hold factor * 20 = 120 objects.
		InitLinearPlatformPool (contentManager, TileKind.LinearPlatform1, poolFactor, TexturedPlatform.PlatformKind.Linear);
		InitLinearPlatformPool (contentManager, TileKind.LinearPlatform2, poolFactor, TexturedPlatform.PlatformKind.Linear);
		InitLinearPlatformPool (contentManager, TileKind.LinearPlatform3, poolFactor, TexturedPlatform.PlatformKind.Linear);
		InitLinearPlatformPool (contentManager, TileKind.LinearPlatform4, poolFactor, TexturedPlatform.PlatformKind.Linear);
		InitSlidingPlatformPool (contentManager, TileKind.SlidingPlatform1, poolFactor, TexturedPlatform.PlatformKind.Sliding);
		InitSlidingPlatformPool (contentManager, TileKind.SlidingPlatform2, poolFactor, TexturedPlatform.PlatformKind.Sliding);
		InitSlidingPlatformPool (contentManager, TileKind.SlidingPlatform3, poolFactor, TexturedPlatform.PlatformKind.Sliding);
		InitSlidingPlatformPool (contentManager, TileKind.SlidingPlatform4, poolFactor, TexturedPlatform.PlatformKind.Sliding);
		InitObstaclePool (contentManager, TileKind.Obstacle1, poolFactor);
		InitObstaclePool (contentManager, TileKind.Obstacle2, poolFactor);
		InitObstaclePool (contentManager, TileKind.Obstacle3, poolFactor);
		InitObstaclePool (contentManager, TileKind.Obstacle4, poolFactor);
		InitSecondObstaclePool (contentManager, TileKind.SecondObstacle1, poolFactor);
		InitSecondObstaclePool (contentManager, TileKind.SecondObstacle2, poolFactor);
		InitSecondObstaclePool (contentManager, TileKind.SecondObstacle3, poolFactor);
		InitSecondObstaclePool (contentManager, TileKind.SecondObstacle4, poolFactor);
		// Same pool shape as the other linear platforms, but with the LinearSpecial kind.
		InitLinearPlatformPool (contentManager, TileKind.LinearPlatformSpecial, poolFactor, TexturedPlatform.PlatformKind.LinearSpecial);
		InitCircularPlatformPool (contentManager, poolFactor);
		// Also builds the two chaser pools before the single boss group.
		InitBossPool (contentManager, poolFactor);
		// Filled through ref by InitLinearSpawnPools (8 * 36 = 288) and then reused as the item
		// pool size, so these two calls must stay in this order.
		var bulletCount = 0;
		InitLinearSpawnPools (contentManager, poolFactor, AnimatedBullet.BulletVariant.Primary, AnimatedBullet.BulletVariant.Secondary, ref bulletCount);
		InitItemPool (contentManager, bulletCount);
		// These pools fill indices 105 through 112 and 114; each trigger reads the AI controller
		// from the hero's current scene when it is built.
		InitGardenTriggerPool (contentManager, poolFactor);
		InitSecondHazardTriggerPool (contentManager, poolFactor);
		InitArtifactPool (contentManager, poolFactor);
		InitMineralPool (contentManager, poolFactor);
		InitHazardTriggerPool (contentManager, poolFactor);
		InitItemTriggerPool (contentManager, poolFactor);
		InitSellZonePool (contentManager, poolFactor);
		InitMineralSellerPool (contentManager, poolFactor);
		InitResourceBonusPool (contentManager, poolFactor);
	}

	/// <summary>
	/// Fills pool 104 with poolSize items on layer 21; copies reuse only the template's picture
	/// texture.
	/// </summary>
	private void InitItemPool (ContentManager contentManager, int poolSize)
	{
		ItemActor template = null;
		InitObjectPoolStructSpace (104, poolSize, () => {
			template = new ItemActor (contentManager, ItemActor.ItemKind.Default);
			template.Layer = 21;
			return template;
		}, () => {
			var item = new ItemActor (contentManager, template.PictureTex, ItemActor.ItemKind.Default);
			item.Layer = 21;
			return item;
		});
	}

	/// <summary>
	/// Builds one bullet pool and 36 spawn-group pools at indices 137 through 172, eight objects
	/// each, and reports the bullet total through bulletCount.
	/// </summary>
	private void InitLinearSpawnPools (ContentManager contentManager, float factor, AnimatedBullet.BulletVariant spawnVariant, AnimatedBullet.BulletVariant bulletVariant, ref int bulletCount)
	{
		var perPool = 8;
		// 8 * 36 = 288, the same as the total number of spawn-group objects.
		bulletCount = perPool * 36;
		InitBulletPool (contentManager, TileKind.BulletSpawner, bulletCount, bulletVariant);
		// Start and end are measured from the center of a tile, half a tile on each axis.
		var halfTile = DungeonLevelManager.TileSize / 2;
		for (var i = 0; i < 36; i++) {
			// Path length grows by one tile every four indices: i 0 to 3 give 2 tiles, i 4 to 7
			// give 3, and i 32 to 35 give 10.
			var distance = (2 + i / 4) * DungeonLevelManager.TileSize;
			var start = new Vector2 ((float)halfTile, (float)halfTile);
			var end = new Vector2 ((float)halfTile, (float)halfTile);
			// i % 4 picks the direction: 0 moves start one tile toward -Y and ends distance toward
			// +Y, 1 starts +X and ends toward -X, 2 starts +Y and ends toward -Y, 3 starts -X and
			// ends toward +X.
			if (i % 4 == 0) {
				start.Y -= DungeonLevelManager.TileSize;
				end.Y = start.Y + distance;
			} else if (i % 4 == 1) {
				start.X += DungeonLevelManager.TileSize;
				end.X = start.X - distance;
			} else if (i % 4 == 2) {
				start.Y += DungeonLevelManager.TileSize;
				end.Y = start.Y - distance;
			} else {
				start.X -= DungeonLevelManager.TileSize;
				end.X = start.X + distance;
			}
			// Only a create delegate is passed, so each of the eight objects gets its own position
			// and texture updaters rather than sharing a template.
			InitObjectPoolStructSpace (137 + i, perPool, () => {
				ITextureUpdater textureUpdater = null;
				// A frame animator is used only when the variant has more than one frame path;
				// otherwise textureUpdater stays null.
				if (AnimatedBullet.GetFramePaths () [(int)spawnVariant].Length > 1) {
					textureUpdater = new LinearTextureUpdater (contentManager, AnimatedBullet.PrimaryFrames [(int)spawnVariant], 500, (uint)AnimatedBullet.PrimaryFrames [(int)spawnVariant].Length);
				}
				var positionUpdater = new LinearPositionUpdater (start, 230f, start, end, false);
				// The integer value distance * 1000 / 230 matches the speed 230 given to the
				// position updater: a distance of 460 gives 2000.
				var group = PositionedChaserGroup.Create (contentManager, positionUpdater, distance * 1000 / 230, 1, textureUpdater, AnimatedBullet.PrimaryFrames [(int)spawnVariant] [0], AnimatedBullet.PrimaryFrames [(int)spawnVariant] [0], this.clusters, this.hero, this, TileKind.BulletSpawner);
				group.Layer = 7;
				return group;
			});
		}
	}

	/// <summary>
	/// The pool index is the TileKind value, so spawn groups and bullets share one index scheme
	/// with the tile layout.
	/// </summary>
	private void InitBulletPool (ContentManager contentManager, TileKind tile, int poolSize, AnimatedBullet.BulletVariant variant)
	{
		AnimatedBullet template = null;
		InitObjectPoolStructSpace ((int)tile, poolSize, () => {
			template = new AnimatedBullet (contentManager, this.clusters, this.hero, variant);
			template.Layer = 7;
			return template;
		}, () => {
			var bullet = new AnimatedBullet (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.clusters, this.hero, variant);
			bullet.Layer = 7;
			return bullet;
		});
	}

	/// <summary>
	/// Builds two chaser pools with factor 10 (200 objects each), then pool 174 holding one
	/// PlatformGroup made of two chaser groups.
	/// </summary>
	private void InitBossPool (ContentManager contentManager, float factor)
	{
		var bossPoolSize = 1;
		var chaserFactor = 10;
		InitAnimatedPlatformPool (contentManager, TileKind.ChaserA, (float)chaserFactor, TexturedPlatform.PlatformKind.ChaserA);
		InitAnimatedPlatformPool (contentManager, TileKind.ChaserB, (float)chaserFactor, TexturedPlatform.PlatformKind.ChaserB);
		InitObjectPoolStructSpace (174, bossPoolSize, () => {
			// The first group uses frame set 12 with tile ChaserB, and the second uses frame set
			// 10 with tile ChaserA.
			var firstFrames = new LinearTextureUpdater (contentManager, TexturedPlatform.AnimationFrameNames [12], 500, (uint)TexturedPlatform.AnimationFrameNames [12].Length);
			var firstBackFrames = new LinearTextureUpdater (contentManager, AnimatedPlatform2.textureNames [12], 500, (uint)AnimatedPlatform2.textureNames [12].Length);
			// Starts at (1000, 0) with speed 150 between (0, 0) and (3000, 0); the second path
			// starts at (2000, 0) with speed 250 over the same span.
			var firstPath = new LinearPositionUpdater (new Vector2 (1000f, 0f), 150f, new Vector2 (0f, 0f), new Vector2 (3000f, 0f), false);
			var first = TexturedChaserGroup.Create (contentManager, firstPath, 20000, 5, firstFrames, TexturedPlatform.AnimationFrameNames [12] [0], TexturedPlatform.BaseTextureNames [12], this.clusters, this.hero, this, TileKind.ChaserB, firstBackFrames);
			var secondFrames = new LinearTextureUpdater (contentManager, TexturedPlatform.AnimationFrameNames [10], 500, (uint)TexturedPlatform.AnimationFrameNames [10].Length);
			var secondBackFrames = new LinearTextureUpdater (contentManager, AnimatedPlatform2.textureNames [10], 500, (uint)AnimatedPlatform2.textureNames [10].Length);
			var secondPath = new LinearPositionUpdater (new Vector2 (2000f, 0f), 250f, new Vector2 (0f, 0f), new Vector2 (3000f, 0f), false);
			var second = TexturedChaserGroup.Create (contentManager, secondPath, 12000, 6, secondFrames, TexturedPlatform.AnimationFrameNames [10] [0], TexturedPlatform.BaseTextureNames [10], this.clusters, this.hero, this, TileKind.ChaserA, secondBackFrames);
			// Created with room for two platforms, which are then filled directly through the
			// array returned by GetPlatforms.
			var platformGroup = new PlatformGroup (contentManager, 2);
			platformGroup.Layer = 7;
			platformGroup.GetPlatforms () [0] = first;
			platformGroup.GetPlatforms () [1] = second;
			return platformGroup;
		});
	}

	private void InitColliderPools (ContentManager contentManager, ObjectManager objectManager, int firstIndex, ActorSettings settings, float factor)
	{
		int poolSize;
		// Seven pools for Primary settings and five otherwise, so secondary pools only reach the
		// HazardCollider cases 0 to 2 and cases 3 and 4.
		var poolCount = settings == ActorSettings.Primary ? 7 : 5;
		for (var i = 0; i < poolCount; i++) {
			HazardCollider template = null;
			// With factor 6 each pool holds 90 colliders, except the pool at i == 1, which holds
			// GameTuning.SecondWave * 90.
			poolSize = i == 1 ? GameTuning.SecondWave * (int)(factor * 15f) : (int)(factor * 15f);
			InitObjectPoolStructSpace (firstIndex + i, poolSize, () => {
				// i 3 to 6 map to specific collider classes and 0 to 2 build a HazardCollider with
				// ActorKind i; the copy switch must keep the same mapping.
				switch (i) {
				case 3:
					template = new SpawnPlatform (contentManager, objectManager, settings);
					break;
				case 4:
					template = new RepellingCollider (contentManager, objectManager, settings);
					break;
				case 5:
					template = new ItemPickupTrigger (contentManager, objectManager);
					break;
				case 6:
					template = new ShiftingPlatform (contentManager, objectManager);
					break;
				default:
					template = new HazardCollider (contentManager, (ActorKind)i, objectManager, settings);
					break;
				}
				template.Layer = 18;
				return template;
			}, () => {
				HazardCollider copy = null;
				switch (i) {
				case 3:
					copy = new SpawnPlatform (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, objectManager, settings);
					break;
				case 4:
					copy = new RepellingCollider (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, objectManager, settings);
					break;
				case 5:
					copy = new ItemPickupTrigger (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, objectManager);
					break;
				case 6:
					copy = new ShiftingPlatform (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, objectManager);
					break;
				default:
					copy = new HazardCollider (contentManager, (ActorKind)i, template.PictureTex, template.CollisionTex, template.CollisionColorArray, objectManager, settings);
					break;
				}
				copy.Layer = 18;
				return copy;
			});
		}
	}

	private void InitSpinningPlatformPool (ContentManager contentManager, TileKind tile, Point offset, float factor, SpinningPlatform.PlatformKind kind)
	{
		// factor * 8, so 48 platforms when the factor is 6.
		var poolSize = (int)(factor * 8f);
		SpinningPlatform template = null;
		InitObjectPoolStructSpace ((int)tile, poolSize, () => {
			template = new SpinningPlatform (contentManager, this.clusters, this.hero, offset.X, offset.Y, kind);
			template.Layer = 7;
			return template;
		}, () => {
			var platform = new SpinningPlatform (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.clusters, this.hero, offset.X, offset.Y, kind);
			platform.Layer = 7;
			return platform;
		});
	}

	private void InitAnimatedPlatformPool (ContentManager contentManager, TileKind tile, float factor, TexturedPlatform.PlatformKind kind)
	{
		// The chaser pools call this with factor 10, which gives 200 platforms each.
		var poolSize = (int)(factor * 20f);
		AnimatedPlatform2 template = null;
		InitObjectPoolStructSpace ((int)tile, poolSize, () => {
			template = new AnimatedPlatform2 (contentManager, this.clusters, this.hero, kind);
			template.Layer = 21;
			return template;
		}, () => {
			var platform = new AnimatedPlatform2 (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.clusters, this.hero, kind);
			platform.Layer = 21;
			return platform;
		});
	}

	private void InitLinearPlatformPool (ContentManager contentManager, TileKind tile, float factor, TexturedPlatform.PlatformKind kind)
	{
		var poolSize = (int)(factor * 20f);
		LinearMovingPlatform template = null;
		InitObjectPoolStructSpace ((int)tile, poolSize, () => {
			template = new LinearMovingPlatform (contentManager, this.clusters, this.hero, kind);
			template.Layer = 21;
			return template;
		}, () => {
			var platform = new LinearMovingPlatform (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.clusters, this.hero, kind);
			platform.Layer = 21;
			return platform;
		});
	}

	private void InitSlidingPlatformPool (ContentManager contentManager, TileKind tile, float factor, TexturedPlatform.PlatformKind kind)
	{
		var poolSize = (int)(factor * 20f);
		SlidingPlatform template = null;
		InitObjectPoolStructSpace ((int)tile, poolSize, () => {
			template = new SlidingPlatform (contentManager, this.clusters, this.hero, kind);
			template.Layer = 21;
			return template;
		}, () => {
			var platform = new SlidingPlatform (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.clusters, this.hero, kind);
			platform.Layer = 21;
			return platform;
		});
	}

	private void InitObstaclePool (ContentManager contentManager, TileKind tile, float factor)
	{
		var poolSize = (int)(factor * 20f);
		PlatformObstacle template = null;
		InitObjectPoolStructSpace ((int)tile, poolSize, () => {
			template = new PlatformObstacle (contentManager, this.clusters, this.hero, PlatformObstacle.ObstacleKind.Primary);
			template.Layer = 7;
			return template;
		}, () => {
			var obstacle = new PlatformObstacle (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.clusters, this.hero, PlatformObstacle.ObstacleKind.Primary);
			obstacle.Layer = 7;
			return obstacle;
		});
	}

	private void InitSecondObstaclePool (ContentManager contentManager, TileKind tile, float factor)
	{
		var poolSize = (int)(factor * 20f);
		PlatformObstacle template = null;
		InitObjectPoolStructSpace ((int)tile, poolSize, () => {
			template = new PlatformObstacle (contentManager, this.clusters, this.hero, PlatformObstacle.ObstacleKind.Secondary);
			template.Layer = 7;
			return template;
		}, () => {
			var obstacle = new PlatformObstacle (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.clusters, this.hero, PlatformObstacle.ObstacleKind.Secondary);
			obstacle.Layer = 7;
			return obstacle;
		});
	}

	private void InitCircularPlatformPool (ContentManager contentManager, float factor)
	{
		// With factor 6 the circular pool at index 120 holds 30 platforms on layer 21.
		var poolSize = (int)(factor * 5f);
		CircularPlatform template = null;
		InitObjectPoolStructSpace (120, poolSize, () => {
			template = new CircularPlatform (contentManager, this.clusters, this.hero, TexturedPlatform.PlatformKind.Circular);
			template.Layer = 21;
			return template;
		}, () => {
			var platform = new CircularPlatform (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.clusters, this.hero, TexturedPlatform.PlatformKind.Circular);
			platform.Layer = 21;
			return platform;
		});
	}

	private void InitItemTriggerPool (ContentManager contentManager, float factor)
	{
		var poolSize = (int)(factor * 5f);
		ItemTrigger template = null;
		InitObjectPoolStructSpace (114, poolSize, () => {
			// The AI controller is fetched from the hero's current scene each time a trigger is
			// built, for the template and for every copy.
			template = new ItemTrigger (contentManager, this.hero.GetCurrentScene ().GetAiController (), this.hero);
			template.Layer = 11;
			return template;
		}, () => {
			var trigger = new ItemTrigger (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.hero.GetCurrentScene ().GetAiController (), this.hero);
			trigger.Layer = 11;
			return trigger;
		});
	}

	private void InitGardenTriggerPool (ContentManager contentManager, float factor)
	{
		var poolSize = (int)(factor * 5f);
		GardenTrigger template = null;
		// Pool 105, factor * 5 = 30 triggers on layer 10.
		InitObjectPoolStructSpace (105, poolSize, () => {
			template = new GardenTrigger (contentManager, this.hero.GetCurrentScene ().GetAiController (), this.hero);
			template.Layer = 10;
			return template;
		}, () => {
			var trigger = new GardenTrigger (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.hero.GetCurrentScene ().GetAiController (), this.hero);
			trigger.Layer = 10;
			return trigger;
		});
	}

	private void InitSecondHazardTriggerPool (ContentManager contentManager, float factor)
	{
		var poolSize = (int)(factor * 5f);
		HazardTrigger2 template = null;
		// Pool 106, 30 objects on layer 10, built the same way as the garden triggers.
		InitObjectPoolStructSpace (106, poolSize, () => {
			template = new HazardTrigger2 (contentManager, this.hero.GetCurrentScene ().GetAiController (), this.hero);
			template.Layer = 10;
			return template;
		}, () => {
			var trigger = new HazardTrigger2 (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.hero.GetCurrentScene ().GetAiController (), this.hero);
			trigger.Layer = 10;
			return trigger;
		});
	}

	private void InitArtifactPool (ContentManager contentManager, float factor)
	{
		var poolSize = (int)(factor * 5f);
		ArtifactPickup template = null;
		// Pool 107, 30 pickups on layer 10.
		InitObjectPoolStructSpace (107, poolSize, () => {
			template = new ArtifactPickup (contentManager, this.hero.GetCurrentScene ().GetAiController (), this.hero);
			template.Layer = 10;
			return template;
		}, () => {
			var pickup = new ArtifactPickup (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.hero.GetCurrentScene ().GetAiController (), this.hero);
			pickup.Layer = 10;
			return pickup;
		});
	}

	private void InitMineralPool (ContentManager contentManager, float factor)
	{
		var poolSize = (int)(factor * 5f);
		MineralPickup template = null;
		// Pool 108, 30 pickups on layer 10.
		InitObjectPoolStructSpace (108, poolSize, () => {
			template = new MineralPickup (contentManager, this.hero.GetCurrentScene ().GetAiController (), this.hero);
			template.Layer = 10;
			return template;
		}, () => {
			var pickup = new MineralPickup (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.hero.GetCurrentScene ().GetAiController (), this.hero);
			pickup.Layer = 10;
			return pickup;
		});
	}

	private void InitHazardTriggerPool (ContentManager contentManager, float factor)
	{
		var poolSize = (int)(factor * 5f);
		HazardTrigger template = null;
		// Pool 109, 30 triggers on layer 10.
		InitObjectPoolStructSpace (109, poolSize, () => {
			template = new HazardTrigger (contentManager, this.hero.GetCurrentScene ().GetAiController (), this.hero);
			template.Layer = 10;
			return template;
		}, () => {
			var trigger = new HazardTrigger (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.hero.GetCurrentScene ().GetAiController (), this.hero);
			trigger.Layer = 10;
			return trigger;
		});
	}

	private void InitResourceBonusPool (ContentManager contentManager, float factor)
	{
		// factor * 10 = 60 bonuses at pool 112, drawn on layer 17.
		var poolSize = (int)(factor * 10f);
		ResourceBonus template = null;
		InitObjectPoolStructSpace (112, poolSize, () => {
			template = new ResourceBonus (contentManager, this.hero.GetCurrentScene ().GetAiController (), this.hero);
			template.Layer = 17;
			return template;
		}, () => {
			var bonus = new ResourceBonus (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.hero.GetCurrentScene ().GetAiController (), this.hero);
			bonus.Layer = 17;
			return bonus;
		});
	}

	private void InitSellZonePool (ContentManager contentManager, float factor)
	{
		var poolSize = (int)(factor * 10f);
		SellZone template = null;
		InitObjectPoolStructSpace (110, poolSize, () => {
			template = new SellZone (contentManager, this.hero.GetCurrentScene ().GetAiController (), this.hero);
			template.Layer = 16;
			return template;
		}, () => {
			// The copy constructor takes only the template's collision texture and color array,
			// with no picture texture.
			var zone = new SellZone (contentManager, template.CollisionTex, template.CollisionColorArray, this.hero.GetCurrentScene ().GetAiController (), this.hero);
			zone.Layer = 16;
			return zone;
		});
		// Sized from ShopItem.ThumbnailPaths, so PictureTextures[i] matches path i.
		PictureTextures = new Texture2D[ShopItem.ThumbnailPaths.Length];
		for (var i = 0; i < ShopItem.ThumbnailPaths.Length; i++) {
			PictureTextures [i] = contentManager.Load<Texture2D> (ShopItem.ThumbnailPaths [i]);
		}
	}

	private void InitMineralSellerPool (ContentManager contentManager, float factor)
	{
		var poolSize = (int)(factor * 10f);
		MineralSellerTrigger template = null;
		InitObjectPoolStructSpace (111, poolSize, () => {
			template = new MineralSellerTrigger (contentManager, this.hero.GetCurrentScene ().GetAiController (), this.hero);
			template.Layer = 16;
			return template;
		}, () => {
			// Like SellZone, copies here reuse only collision data, 60 objects at pool 111 on
			// layer 16.
			var seller = new MineralSellerTrigger (contentManager, template.CollisionTex, template.CollisionColorArray, this.hero.GetCurrentScene ().GetAiController (), this.hero);
			seller.Layer = 16;
			return seller;
		});
	}

	private void InitTexturedPlatformPool (ContentManager contentManager, int poolSize, TileKind tile, TexturedPlatform.PlatformKind kind)
	{
		Collidable template = null;
		InitObjectPoolStructSpace ((int)tile, poolSize, () => {
			// Layer 22 puts the tile platforms on the same layer as the animated tiles built by
			// InitLayeredAnimatedPlatformPool.
			template = new TexturedPlatform (contentManager, this.clusters, this.hero, kind);
			template.Layer = 22;
			return template;
		}, () => {
			var platform = new TexturedPlatform (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.clusters, this.hero, kind);
			platform.Layer = 22;
			return platform;
		});
	}

	/// <summary>
	/// Creates one pool per arc tile kind, sized by how often it appears in the map.
	/// </summary>
	/// <param name="contentManager">The content manager used to load all resources.</param>
	private void InitArcPools (ContentManager contentManager)
	{
		// One counter per arc kind; the two tile ranges 177 to 186 and 187 to 196 fold into the
		// same ten counters.
		var tileCounts = new int[10];
		for (var x = 0; x < TileMapLayer.MapColumns; x++) {
			for (var y = 0; y < TileMapLayer.MapRows; y++) {
				// The layout is stored row by row, so the tile at column x and row y sits at y *
				// MapColumns + x.
				var tile = TileMapLayer.TileLayout [y * TileMapLayer.MapColumns + x];
				if ((int)tile >= 177 && (int)tile <= 186) {
					// If tile 178 appears three times and tile 188 twice, counter 1 ends at 5 and
					// pool 178 gets five arcs.
					tileCounts [(int)tile - 177]++;
				} else if ((int)tile >= 187 && (int)tile <= 196) {
					tileCounts [(int)tile - 187]++;
				}
			}
		}
		for (var i = 0; i < 10; i++) {
			// A kind that never appears in the map gets a pool of size 0, and neither delegate
			// runs for it.
			var poolSize = tileCounts [i];
			ArcPlatform template = null;
			InitObjectPoolStructSpace (177 + i, poolSize, () => {
				// Every arc gets the same value 150 and draws on layer 6.
				template = new ArcPlatform (contentManager, this.clusters, this.hero, (ArcKind)i, 150);
				template.Layer = 6;
				return template;
			}, () => {
				var arc = new ArcPlatform (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.clusters, this.hero, (ArcKind)i, 150);
				arc.Layer = 6;
				return arc;
			});
		}
	}

	private void InitLayeredAnimatedPlatformPool (ContentManager contentManager, int poolSize, TileKind tile, TexturedPlatform.PlatformKind kind)
	{
		Collidable template = null;
		InitObjectPoolStructSpace ((int)tile, poolSize, () => {
			// Same AnimatedPlatform2 class as InitAnimatedPlatformPool, but drawn on layer 22 and
			// with a size given by the caller.
			template = new AnimatedPlatform2 (contentManager, this.clusters, this.hero, kind);
			template.Layer = 22;
			return template;
		}, () => {
			TexturedPlatform platform = new AnimatedPlatform2 (contentManager, template.PictureTex, template.CollisionTex, template.CollisionColorArray, this.clusters, this.hero, kind);
			platform.Layer = 22;
			return platform;
		});
	}

	private void InitObjectPoolStructSpace (int poolIndex, int poolSize)
	{
		// Replaces any pool already at this index; each slot gets a fresh MemoryPoolStruct with no
		// pooled object yet.
		m_objectArray [poolIndex] = new MemoryPoolStruct[poolSize];
		for (int i = 0; i < poolSize; i++) {
			m_objectArray [poolIndex] [i] = new MemoryPoolStruct ();
		}
		// Records the size, and the per-pool index entry starts at -1 before any object is handed
		// out.
		m_objectPoolSizeArray [poolIndex] = poolSize;
		m_objectPoolIndexArray [poolIndex] = -1;
	}

	private void InitObjectPoolStructSpace (int poolIndex, int poolSize, ObjectCreation create)
	{
		// Every slot is filled by calling create once per slot, so no slot shares a template.
		InitObjectPoolStructSpace (poolIndex, poolSize);
		for (int i = 0; i < poolSize; i++) {
			m_objectArray [poolIndex] [i].CurrentPooled = create.Invoke ();
		}
	}

	private void InitObjectPoolStructSpace (int poolIndex, int poolSize, ObjectCreation create, ObjectCreation copy)
	{
		// Slot 0 always comes from create and later slots from copy, which lets copy read the
		// template that create just stored.
		InitObjectPoolStructSpace (poolIndex, poolSize);
		for (int i = 0; i < poolSize; i++) {
			if (i == 0) {
				m_objectArray [poolIndex] [i].CurrentPooled = create.Invoke ();
			} else {
				m_objectArray [poolIndex] [i].CurrentPooled = copy.Invoke ();
			}
		}
	}

	/// <summary>
	/// Returns null for BlockType 0, which is never loaded, and throws for values above 136.
	/// </summary>
	public Texture2D GetEditorTexture (BlockType block)
	{
		return minMaxTextures [(int)block];
	}

	/// <summary>
	/// Replaces the screen that GetCurrentLoadingScreen returns from now on.
	/// </summary>
	public void SetCurrentLoadingScreen (LoadingScreen loadingScreen)
	{
		this.m_currentLoadingScreen = loadingScreen;
	}

	public LoadingScreen GetCurrentLoadingScreen ()
	{
		return m_currentLoadingScreen;
	}
}
