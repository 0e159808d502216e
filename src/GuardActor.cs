/*
 * Guard actor whose description panel changes while the hero stays in contact. HandleContact flags
 * the contact, and Update turns that flag into the static NoContactLastFrame. When contact ends,
 * Update restores the default text. InfoContactTrigger writes CurrentDescription, and
 * GetGenericDescription shows it only while contact lasts. The description state is static, so all
 * guards share it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;
using PlatformBase;

public sealed class GuardActor : PlatformBase.SimpleCollisionActor, IDescriptible, IDescriptibleBase
{
	/// <summary>
	/// HandleContact sets this flag and each Update clears it.
	/// </summary>
	private bool wasInTriggerCollission;

	public GuardActor(ContentManager content, ClusterSet clusterSet, Gardener dungeon) : base(content, (string) "isPriceLabel", (string) "isPriceLabel", clusterSet, dungeon)
	{
	    this.CurrentContactTrigger = new InfoContactTrigger(this, dungeon);
	    
	    string[] textures = new string[]
		{
			(string) "isPriceLabelIcon",
			(string) "Coll_Object/07_Shops/01_Common_Shop/DOT_TOKEN/spin_10",
			(string) "Coll_Object/07_Shops/01_Common_Shop/DOT_TOKEN/spin_11",
			(string) "Coll_Object/07_Shops/01_Common_Shop/DOT_TOKEN/spin_10"
		};

	    // The count comes from the array length, so all four names are used.
	    this.TextureUpdater = new LinearTextureUpdater(content, textures, 300, (uint) textures.Length);
	}
   	
   	//
	// Static strings values
	//
	
	private static string guardTitle = (string) "isPriceLabelWorldMap";
	public static string DefaultDescription = (string) "isPriceLabelWorldMapSquirrel";
	public static string CurrentDescription = DefaultDescription;
	/// <summary>
	/// Static and shared by every guard. It starts true, so the default description shows before
	/// any contact.
	/// </summary>
	public static bool NoContactLastFrame = true;

	public override bool Update(GameTime gameTime) 
    {
		// The old value is kept so the change from contact to no contact can be caught. Example:
		// contact last frame (false) and none this frame (true) resets the text. Two frames in a
		// row without contact change nothing.
		bool tempCache = NoContactLastFrame;
		NoContactLastFrame = !wasInTriggerCollission;
		wasInTriggerCollission = false;
		
		if(tempCache == false && NoContactLastFrame == true)
		{
			CurrentDescription = DefaultDescription;
		}
	    return base.Update(gameTime);	
    }
    
	public override bool HandleContact(Collider contactCollider, ref CollisionStruct collisionInformation) 
	{
	   wasInTriggerCollission = true;
	   
	   return base.HandleContact(contactCollider, ref collisionInformation);
	}

	//
	// Public methods
	//
	
    public IObjectDescription GetGenericDescription()
   	{
		ThemeAssets assets = new ThemeAssets();
		assets.TitleFont = TreasureHunt.GameplayScreen.ms_frontEndFont;
		assets.BodyFont = TreasureHunt.GameplayScreen.ms_frontEndTitleFont;
		assets.Background = TreasureHunt.GameplayScreen.ms_frontEndBackVerboseTexture;
		assets.Frame = TreasureHunt.GameplayScreen.ms_buttonA;
		assets.ButtonImage = TreasureHunt.GameplayScreen.ms_buttonB; 
		assets.Icon = TreasureHunt.GameplayScreen.ms_buttonX;
		assets.Cursor = TreasureHunt.GameplayScreen.ms_buttonY;
        assets.Title = guardTitle;
        // Without contact the default text is shown, even if CurrentDescription still holds text
        // written earlier.
        assets.Description = NoContactLastFrame == true ? DefaultDescription : CurrentDescription;
        return assets;
    }

    public Texture2D GetThumbnail()
    {
		return this.TextureUpdater.GetTexture();
    }

    public Texture2D GetThumbnailBackground()
   	{
	    return null;
    }

    public void DrawSpecificDetails(ref Vector2 drawStringPosition, SpriteBatch spriteBatch, SpriteFont spriteFont) 
    {

	}
    
    public int GetLayer()
    {
        return this.Layer;
    }
}
