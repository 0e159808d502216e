/*
 * Collision actor for a chest whose verbose-art flag chooses its textures, panel background and
 * text. The flag also makes ExamineContactTrigger open the bank instead of attaching the hero.
 * Both constructors go through InitializeChest, which stores the flag before reading it.
 * OwnerChest links this chest to another chest, and the grab action follows that link twice to
 * find what to move. wasOpened is static and shared by every chest.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;
using PlatformBase;

public sealed class TreasureChestActor : PlatformBase.SimpleCollisionActor, IDescriptible, IDescriptibleBase
{
	public TreasureChestActor(ContentManager content, ClusterSet clusterSet, Gardener hero, bool useVerboseArt)
		: base(content, (string) "Dungeon/dungeon 1/Tutorial/rope_start_01", (string) "Dungeon/dungeon 1/Tutorial/rope_start_01", clusterSet, hero)
	{
        this.InitializeChest(hero, content, useVerboseArt);
	}

	public TreasureChestActor(ContentManager content, Texture2D normalImage, Texture2D hightlightedImage, Color[] imageMask, ClusterSet clusterSet, Gardener dungeon, bool useVerboseArt) 
		: base(content, normalImage, hightlightedImage, imageMask, clusterSet, dungeon)
	{
		this.InitializeChest(dungeon, content, useVerboseArt);
	}

	//
	// Static fields values
	//
	
	public static Microsoft.Xna.Framework.Vector2 LabelOffset = new Vector2(15, 0); 
   	/// <summary>
   	/// Shared by all chests. MarkOpened sets it, and nothing in this class clears it.
   	/// </summary>
   	public static bool wasOpened = false;
    
    
    //
    // Static strings values
    //
    
	private static string verboseTitle = (string) "Tutorial rope start name";
	private static string plainTitle = (string) "Tutorial rope start";
	private static string verboseDescription = (string) "Tutorial rope end name";
	private static string plainDescription = (string) "Tutorial rope end";

	private void InitializeChest(Gardener dungeon, ContentManager content, bool useVerboseArt)
	{
	    // Contact offers the grab menu from ExamineContactTrigger.
	    this.CurrentContactTrigger = new ExamineContactTrigger(this, dungeon);
		
		// The flag must be stored before the texture choice below reads it.
		this.UseVerboseArt(useVerboseArt);
		
		string[] textures;
		
		if(this.UseVerboseArt() == true)
		{
			textures = new string[] {
				(string) "Dungeon/dungeon 1/Tutorial/rope_start_extremity_01",
				(string) "Dungeon/dungeon 1/Tutorial/rope_start_extremity_02",
				(string) "Dungeon/dungeon 1/Tutorial/rope_end_extremity_01",
				(string) "Dungeon/dungeon 1/Tutorial/rope_end_extremity_02"
			};

        }
        else
        {
			textures = new string[] {
				(string) "Dungeon/dungeon 1/Tutorial/rope_start_01",
				(string) "Dungeon/dungeon 1/Tutorial/rope_end_01",
				(string) "Dungeon/dungeon 1/Tutorial/rope_end_02",
				(string) "Dungeon/dungeon 1/Tutorial/rope_start_02"
			};
        }
		
	    // The frame count comes from the array length, so all four names are used.
	    this.TextureUpdater = new LinearTextureUpdater(content, textures, 100, (uint) textures.Length);
		
		this.Offset = new Point(-20, -20);
	}

	public static void MarkOpened()
	{
	    TreasureChestActor.wasOpened  = true;
	}
    
    //
	// Interface methods
	//

    public IObjectDescription GetGenericDescription()
   	{
		ThemeAssets assets = new ThemeAssets();
		assets.TitleFont = TreasureHunt.GameplayScreen.ms_frontEndFont;
		assets.BodyFont = TreasureHunt.GameplayScreen.ms_frontEndTitleFont;
		// Verbose chests use the verbose background texture; other chests use the plain one.
		if(this.UseVerboseArt())
		{
			assets.Background = TreasureHunt.GameplayScreen.ms_frontEndBackVerboseTexture;
		}
		else
		{
			assets.Background = TreasureHunt.GameplayScreen.ms_frontEndBackTexture;
		}
		assets.Frame = TreasureHunt.GameplayScreen.ms_buttonA;
		assets.ButtonImage = TreasureHunt.GameplayScreen.ms_buttonB; 
		assets.Icon = TreasureHunt.GameplayScreen.ms_buttonX;
		assets.Cursor = TreasureHunt.GameplayScreen.ms_buttonY;
		// Title and description follow the same flag, so a verbose chest shows the "name" strings.
		assets.Title = this.UseVerboseArt() == true ? verboseTitle : plainTitle; 
		assets.Description = this.UseVerboseArt() == true ? verboseDescription : plainDescription; 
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
    
    //
    // Properties
    //
    private TreasureChestActor m_ownerChest;
	/// <summary>
	/// Null until OwnerChest(value) is called. The grab action reads this link and then that
	/// chest's own link.
	/// </summary>
	public TreasureChestActor OwnerChest()
	{
		return this.m_ownerChest;
	}

	public void OwnerChest(TreasureChestActor value)
	{
		this.m_ownerChest = value;
	}

	private bool m_useVerboseArt;
	/// <summary>
	/// Read by InitializeChest, GetGenericDescription and the grab action, which opens the bank
	/// when it is true.
	/// </summary>
	public bool UseVerboseArt()
	{
		return this.m_useVerboseArt;
	}

	public void UseVerboseArt(bool value)
	{
		this.m_useVerboseArt = value;
	}
}
