/*
 * A solid scenery actor that plays a fixed looping frame sequence and describes itself to the
 * description UI with a constant title and text. On hero contact it routes through a
 * ShopContactTrigger2 that offers one menu option. The constructor sets up the trigger and then
 * the texture updater, and GetThumbnail reads the updater's current frame, so the thumbnail
 * changes as the animation plays.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using Base;
using PlatformBase;
using TreasureHunt;

public sealed class AnimatedCollisionActor : SimpleCollisionActor, IDescriptible
{
	public AnimatedCollisionActor(ContentManager contentManager, ClusterSet clusterSet, Gardener hero)
		: base(contentManager, @"Art\Object_Grot_", @"Art\Object_Grot_", clusterSet, hero)
	{
		// The trigger gets both this actor and the hero, so contact with this object is handled by
		// ShopContactTrigger2 and not by the base class.
		CurrentContactTrigger = new ShopContactTrigger2(this, hero);

		// There are 19 entries. The unsuffixed name appears six times, then suffixes 1 to 3 rise,
		// suffix 4 is held for seven entries, and 3 to 1 fall back. A frame is held longer by
		// repeating its path.
		string[] images =
		{
			@"Art\Object_Grot_",
			@"Art\Object_Grot_",
			@"Art\Object_Grot_",
			@"Art\Object_Grot_",
			@"Art\Object_Grot_",
			@"Art\Object_Grot_",
			@"Art\Object_Grot_1",
			@"Art\Object_Grot_2",
			@"Art\Object_Grot_3",
			@"Art\Object_Grot_4",
			@"Art\Object_Grot_4",
			@"Art\Object_Grot_4",
			@"Art\Object_Grot_4",	
			@"Art\Object_Grot_4",
			@"Art\Object_Grot_4",
			@"Art\Object_Grot_4",
			@"Art\Object_Grot_3",
			@"Art\Object_Grot_2",
			@"Art\Object_Grot_1",
		};
		// The frame count comes from images.Length, so adding or removing entries above keeps the
		// updater in step without touching this call.
		TextureUpdater = new LinearTextureUpdater(contentManager,
			images, 150, (uint)images.Length);
	}

	#region IDescriptible Members

	private static string BigTitle = "Mysterious Grot";
	private static string SmallTitle = "You can't make out what it sounds like.";

	public IObjectDescription GetGenericDescription()
	{
		return new ThemeAssets()
		{
			TitleFont = GameplayScreen.ms_frontEndFont,
			BodyFont = GameplayScreen.ms_frontEndTitleFont,
			Background = GameplayScreen.ms_frontEndBackVerboseTexture,
			Frame = GameplayScreen.ms_buttonA,
			ButtonImage = GameplayScreen.ms_buttonB,
			Icon = GameplayScreen.ms_buttonX,
			Cursor = GameplayScreen.ms_buttonY,

			Title = BigTitle,
			Description = SmallTitle,
		};
	}

	public Texture2D GetThumbnail()
	{
		// The thumbnail is whatever frame the updater holds right now, not a fixed image.
		return TextureUpdater.GetTexture();
	}

	public Texture2D GetThumbnailBackground()
	{
		return null;
	}

	public void DrawSpecificDetails(ref Vector2 smallTitlePos, SpriteBatch spriteBatch, SpriteFont font)
	{

	}

	public int GetLayer()
	{
		return Layer;
	}
	#endregion
}
