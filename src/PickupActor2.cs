/*
 * A pickup actor whose textures come from per-variant frame lists. When the hero touches it, it
 * writes to its saved tile and scatters two to five ShopItems near its tile. Both constructors
 * load a static thumbnail from the variant's first frame. The actor's cluster index picks the
 * scattered items' kind and the title and description shown in menus.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using Base;
using PlatformBase;
using TreasureHunt;

public sealed class PickupActor2 : TexturedActor, IDescriptible
{
	private Texture2D m_thumbnail;
	/// <summary>
	/// Ten variants, each with four identical frame paths. Variant indexes this array directly, so
	/// a value outside 0 to 9 throws IndexOutOfRangeException.
	/// </summary>
	public static string[][] FrameNames = new string[][]
	{
		new string[] {  @"Art\Object_gloomTreeSingle_01", 
						@"Art\Object_gloomTreeSingle_01",
						@"Art\Object_gloomTreeSingle_01",
						@"Art\Object_gloomTreeSingle_01" },

		new string[] {  @"Art\Object_gloomTreeSingle_02",
                        @"Art\Object_gloomTreeSingle_02",
                        @"Art\Object_gloomTreeSingle_02",
                        @"Art\Object_gloomTreeSingle_02"},

		new string[] {  @"Art\Object_gloomTreePair_01",
                        @"Art\Object_gloomTreePair_01",
                        @"Art\Object_gloomTreePair_01",
                        @"Art\Object_gloomTreePair_01"},

		new string[] {  @"Art\Object_gloomTreePair_02A",
						@"Art\Object_gloomTreePair_02A",
						@"Art\Object_gloomTreePair_02A",
						@"Art\Object_gloomTreePair_02A"},

		new string[] {  @"Art\Object_gloomTreePair_03A",
						@"Art\Object_gloomTreePair_03A",
						@"Art\Object_gloomTreePair_03A",
						@"Art\Object_gloomTreePair_03A"},

		new string[] {  @"Art\Object_gloomTreePair_04A",
						@"Art\Object_gloomTreePair_04A",
						@"Art\Object_gloomTreePair_04A",
						@"Art\Object_gloomTreePair_04A"},

		new string[] {  @"Art\Object_gloomTreePair_05A",
						@"Art\Object_gloomTreePair_05A",
						@"Art\Object_gloomTreePair_05A",
						@"Art\Object_gloomTreePair_05A"},

		new string[] {  @"Art\Object_gloomTreePair_06A",
						@"Art\Object_gloomTreePair_06A",
						@"Art\Object_gloomTreePair_06A",
						@"Art\Object_gloomTreePair_06A"},

		new string[] {  @"Art\Object_gloomTreePair_07A",
						@"Art\Object_gloomTreePair_07A",
						@"Art\Object_gloomTreePair_07A",
						@"Art\Object_gloomTreePair_07A"},

		new string[] {  @"Art\Object_gloomTreePair_08A",
						@"Art\Object_gloomTreePair_08A",
						@"Art\Object_gloomTreePair_08A",
						@"Art\Object_gloomTreePair_08A"}
	};

	/// <summary>
	/// The variant's first frame path is passed for both texture arguments of the base constructor.
	/// </summary>
	public PickupActor2(ContentManager contentManager, ClusterSet clusterSet, Gardener hero, int variant, int level, bool animated) :
		base(	contentManager,
				FrameNames[variant][0],
				FrameNames[variant][0],
				clusterSet,
				hero,
				variant,
				level,
				animated)
	{
		SetThumbnail(contentManager, FrameNames[variant][0]);
	}

	/// <summary>
	/// Takes textures and pixel data that are already built. The thumbnail is still loaded by path
	/// from the variant's first frame.
	/// </summary>
	public PickupActor2(ContentManager contentManager, 
		Texture2D topTexture, Texture2D bottomTexture, Color[] pixels, 
		ClusterSet clusterSet, Gardener hero, int variant, int level, bool animated) :
		base(contentManager,
			topTexture,
			bottomTexture,
			pixels,
			clusterSet,
			hero,
			variant,
			level,
			animated)
	{
		SetThumbnail(contentManager, FrameNames[variant][0]);
	}

	private void SetThumbnail(ContentManager contentManager, string fileName)
	{
		m_thumbnail = contentManager.Load<Texture2D>(fileName);
	}

	public override void OnHeroContact(Gardener hero)
	{
		// Writes 10 into the saved tile entry at this actor's grid offset before spawning
		// anything.
		GameDataStorage.BinaryState.tiles[GetOffset().X][GetOffset().Y].SetWidth((byte)10);
		Point position = DungeonLevelManager.ToWorldPosition(new Point(GetOffset().X, GetOffset().Y));
		// Spawn point example: with a tile size of 48, items appear 24 px right of and 16 px below
		// the tile's world origin.
		position.X += DungeonLevelManager.TileSize / 2;
		position.Y += DungeonLevelManager.TileSize / 3;
		// Next(4) gives 0 to 3, so between 2 and 5 items spawn.
		int count = GameTuning.RandomSource.Next(4) + 2;
		for (int i = 0; i < count; i++)
		{
			// Next(81) gives 0 to 80, so value is 10 to 90. ShopItem reads this second byte as the
			// fraction (value/100) between its minimum and maximum cost.
			int value = GameTuning.RandomSource.Next(81) + 10;
			int layer = 0;
			// The cluster index becomes the item's first byte, which ShopItem uses as its kind and
			// its thumbnail index. Every item in this loop shares that kind and differs only in
			// value.
			hero.GetCurrentScene().GetAiController().SpawnRandom(
				new ShopItem(new BytePair((byte)GetClusterIndex(), (byte)value)),
				new Vector2(position.X, position.Y),
				layer);
		}
	}

	#region IDescriptible Members

	public IObjectDescription GetGenericDescription()
	{
		return new ThemeAssets()
		{
			TitleFont = GameplayScreen.ms_frontEndFont,
			BodyFont = GameplayScreen.ms_frontEndTitleFont,
			Background = GameplayScreen.ms_frontEndBackTexture,
			Frame = GameplayScreen.ms_buttonA,
			ButtonImage = GameplayScreen.ms_buttonB,
			Icon = GameplayScreen.ms_buttonX,
			Cursor = GameplayScreen.ms_buttonY,

			Title = ((GemType)GetClusterIndex()).ToString(),
			Description = ShopItem.GetDescriptions()[GetClusterIndex()]
		};
	}

	public Texture2D GetThumbnail()
	{
		// Returns the image loaded at construction, not the current animation frame.
		return m_thumbnail;
	}

	public Texture2D GetThumbnailBackground()
	{
		return null;
	}

	#endregion

	/// <summary>
	/// Returns the whole four-entry list for the variant, with the same bounds as the constructor.
	/// </summary>
	public override string[] GetFrameNames(int variant)
	{
		return FrameNames[variant];
	}
}
