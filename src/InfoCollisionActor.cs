/*
 * A chest actor that loads the "ChestClosed" asset, hands contacts to a ShopContactTrigger and
 * animates through a short frame list with a LinearTextureUpdater. Through its describable
 * interfaces it supplies a fixed thumbnail, no thumbnail background, no extra detail drawing and
 * its inherited layer. Its description has a body text that depends on whether GardenLevel reports
 * completion.
 */
using Base;
using TreasureHunt;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using PlatformBase;

public sealed class InfoCollisionActor : SimpleCollisionActor, IDescriptible, IDescriptibleBase
{
    public InfoCollisionActor(ContentManager manager, ClusterSet clusters, Gardener animator) : base(manager, "ChestClosed", "ChestClosed", clusters, animator)
    {
        // The thumbnail is loaded on its own here and kept for GetThumbnail, apart from whatever
        // texture the animator shows.
        this.thumbnail = manager.Load<Texture2D>("ChestClosed");
        base.CurrentContactTrigger = new ShopContactTrigger(this, animator);
        string[] array;
        // The last entry repeats ChestOpening1, so the animation steps forward to ChestOpening2
        // and then back one frame.
        string[] array2 = new string[5];
        array2[0] = "ChestClosed";
        array2[1] = "ChestOpening0";
        array2[2] = "ChestOpening1";
        array2[3] = "ChestOpening2";
        array2[4] = "ChestOpening1";
        array = array2;
        // The frame count comes from the array length, so adding or removing names keeps the
        // updater's count in step.
        base.TextureUpdater = new LinearTextureUpdater(manager, array, 150, (uint)array.Length);
    }

    public IObjectDescription GetGenericDescription()
    {
        // The description body is empty once GardenLevel.IsComplete() is true, and shows
        // harvestText until then.
        return new ThemeAssets
        {
            TitleFont = GameplayScreen.ms_frontEndFont,
            BodyFont = GameplayScreen.ms_frontEndTitleFont,
            Background = GameplayScreen.ms_frontEndBackVerboseTexture,
            Frame = GameplayScreen.ms_buttonA,
            ButtonImage = GameplayScreen.ms_buttonB,
            Icon = GameplayScreen.ms_buttonX,
            Cursor = GameplayScreen.ms_buttonY,
            Title = InfoCollisionActor.infoText,
            Description = (GardenLevel.IsComplete() ? string.Empty : InfoCollisionActor.harvestText)
        };
    }

    public Texture2D GetThumbnail()
    {
        return this.thumbnail;
    }

    public Texture2D GetThumbnailBackground()
    {
        // No background is supplied, so callers must cope with a null texture.
        return null;
    }

    public void DrawSpecificDetails(ref Microsoft.Xna.Framework.Vector2 pos, Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, Microsoft.Xna.Framework.Graphics.SpriteFont spriteFont)
    {
    }

    public int GetLayer()
    {
        return base.Layer;
    }

    private Texture2D thumbnail;

    private static string infoText = "E - Harvest content\nRC - Info, Reachable";

    private static string harvestText = "B - Harvest content";
}
