/*
 * A collision actor whose texture cycles through a fixed frame list. It hands hero contact to a
 * PlatformContactTrigger and describes itself to menus as an IDescriptible. Both constructors
 * finish through the shared Constructor helper, so the trigger and the animation are set up the
 * same way whichever base constructor ran.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;
using Base;
using TreasureHunt;

public sealed class AnimatedPlatform : SimpleCollisionActor, IDescriptible, IDescriptibleBase
{
    #region Fields

    /// <summary>
    /// These are static and empty, so every instance reports the same blank Title and Description
    /// unless they are assigned elsewhere.
    /// </summary>
    static string titleName = "";
    static string tagName = "";

    #endregion

    #region Initialization

    /// <summary>
    /// Base constructor
    /// </summary>
    public AnimatedPlatform(ContentManager content, ClusterSet clusterSet, Gardener collider)
        : base(content, "Pixel", "Pixel", clusterSet, collider)
    {
        Constructor(content, collider);
    }

    /// <summary>
    /// Constructor with texture pictures and texture background
    /// </summary>
    public AnimatedPlatform(ContentManager content, Texture2D texturePicture, Texture2D textureBackground, Color[] cachedTexturesData,
        ClusterSet clusterSet, Gardener collider)
        : base(content, texturePicture, textureBackground, cachedTexturesData, clusterSet, collider)
    {
        Constructor(content, collider);
    }

    #endregion

    #region Update & Render

    /// <summary>
    /// Sets up the contact trigger and the texture animation
    /// </summary>
    private void Constructor(ContentManager content, Gardener collider)
    {
        
        // The trigger keeps this platform and the collider, so contact with this actor is routed
        // to PlatformContactTrigger's run action.
        CurrentContactTrigger = (PlatformBase.ContactTrigger) new PlatformContactTrigger(this, collider);

        //Texture animation
        string[] paths = {   "Pixel",
                         "TreasureSectorPaths/Puzzle1_000",
                         "TreasureSectorPaths/Puzzle1_001",
                         "Pixel",
                         "TreasureSectorPaths/Puzzle1_002",
                         "TreasureSectorPaths/Puzzle1_001",
                         "TreasureSectorPaths/Puzzle1_000",
                         "TreasureSectorPaths/Puzzle1_001",
                         "Pixel",
                         "TreasureSectorPaths/Puzzle1_002",
                         "TreasureSectorPaths/Puzzle1_000",
                         "Pixel",
                         "TreasureSectorPaths/Puzzle1_001",
                         "Pixel",
                         "TreasureSectorPaths/Puzzle1_000"};
        
        // The frame count comes from paths.Length, which is 15 here, so editing the list keeps the
        // count in step. Repeated paths replay the same frame at several points in the cycle.
        TextureUpdater = new LinearTextureUpdater(content, (string[])paths, 150, (uint)paths.Length);

    }



    #endregion

    #region Descriptible Methods
    public IObjectDescription GetGenericDescription()
    {
        // All assets are read from GameplayScreen statics at call time. They must already be
        // loaded, or the description will carry nulls.
        return new ThemeAssets
        {
            TitleFont = GameplayScreen.ms_frontEndFont,
            BodyFont = GameplayScreen.ms_frontEndTitleFont,
            Background = GameplayScreen.ms_frontEndBackVerboseTexture,

            Frame = GameplayScreen.ms_buttonA,
            ButtonImage = GameplayScreen.ms_buttonB,
            Icon = GameplayScreen.ms_buttonX,
            Cursor = GameplayScreen.ms_buttonY,

            Title = titleName,
            Description = tagName
        };
    }

    public Texture2D GetThumbnail()
    {
        // This returns the animation's current frame, so the thumbnail changes as the updater
        // advances.
        return TextureUpdater.GetTexture();
    }

    public Texture2D GetThumbnailBackground()
    {
        // There is no background image, so callers must accept null.
        return null;
    }

    /// <summary>
    /// Draws nothing and leaves position unchanged.
    /// </summary>
    public void DrawSpecificDetails(ref Vector2 position, SpriteBatch spriteBatch, SpriteFont spriteFont)
    {
    }

    public int GetLayer()
    {
        return Layer;
    }

    #endregion
}
