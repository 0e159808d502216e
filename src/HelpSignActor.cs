/*
 * Collision actor for a help sign. Both constructors pass to InitializeSign, which sets a
 * HelpContactTrigger and a two-frame texture updater. The IDescriptible members build the panel
 * from shared front-end assets and static text. LinkedData stores an ItemContainer through a
 * getter and setter pair.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Base;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

public sealed class HelpSignActor : PlatformBase.SimpleCollisionActor, IDescriptible, IDescriptibleBase
{
    public HelpSignActor(ContentManager content, ClusterSet clusterSet, Gardener hero) : base(content, (string) "End", (string) "End", clusterSet, hero)
    {
        this.InitializeSign(hero, content);
    }
    public HelpSignActor(ContentManager content, Texture2D normalImage, Texture2D hightlightedImage, Color[] imageMask, ClusterSet clusterSet, Gardener dungeon) : base(content, normalImage, hightlightedImage, imageMask, clusterSet, dungeon)
    {
        this.InitializeSign(dungeon, content);
    }
    
    private static string name = "End";
    private static string description = "End";
    
    /// <summary>
    /// Both constructors call this, so contact and animation are set up the same way whichever
    /// images the base receives.
    /// </summary>
    private void InitializeSign(Gardener hero, ContentManager content)
    {
        this.CurrentContactTrigger = new HelpContactTrigger(this, hero);
        
        string[] textures = new string[] {
            (string) "End",
            (string) "End"
        };
        
        // The frame count comes from the array length.
        this.TextureUpdater = new LinearTextureUpdater(content, textures, 100, (uint) textures.Length);
    }

    public IObjectDescription GetGenericDescription() 
    {
        // Title and description come from the static fields, so every help sign shows the same
        // text.
        return new ThemeAssets(){ TitleFont = TreasureHunt.GameplayScreen.ms_frontEndFont, BodyFont = TreasureHunt.GameplayScreen.ms_frontEndTitleFont, Background = TreasureHunt.GameplayScreen.ms_frontEndBackVerboseTexture, Frame = TreasureHunt.GameplayScreen.ms_buttonA, ButtonImage = TreasureHunt.GameplayScreen.ms_buttonB, Icon = TreasureHunt.GameplayScreen.ms_buttonX, Cursor = TreasureHunt.GameplayScreen.ms_buttonY, Title = name, Description = description};
    }

    public Microsoft.Xna.Framework.Graphics.Texture2D GetThumbnail() 
    {
        return this.TextureUpdater.GetTexture();
    }

    public Microsoft.Xna.Framework.Graphics.Texture2D GetThumbnailBackground() 
    {
        return null;
    }

    public void DrawSpecificDetails(ref Microsoft.Xna.Framework.Vector2 drawStringPosition, Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, Microsoft.Xna.Framework.Graphics.SpriteFont spriteFont) 
    {
    }

    public int GetLayer()
    {
        return this.Layer;
    }

    /// <summary>
    /// Null until LinkedData(value) is called. The getter returns whatever was set last.
    /// </summary>
    private ItemContainer m_chestContent;
    public ItemContainer LinkedData()
    {
        return this.m_chestContent;
    }

    public void LinkedData(ItemContainer value)
    {
        this.m_chestContent = value;
    }
}
