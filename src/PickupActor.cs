/*
 * Breakable box actor that fires a treasure contact trigger and animates through four box
 * textures. It also supplies the description UI with a title, text and thumbnail. The description
 * reuses GameplayScreen's static front-end assets, and the thumbnail follows the current animation
 * frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using Base;
using PlatformBase;
using TreasureHunt;

public sealed class PickupActor : SimpleCollisionActor, IDescriptible, IDescriptibleBase
{
    /*****************************************************************************/
    /*****************************************************************************/
    /*****************************************************************************/

    public PickupActor(ContentManager content, ClusterSet clusters, Gardener gardener)
        : base(content, @"sprites\Boxes\Destroyable\Box2", @"sprites\Boxes\Destroyable\Box2", clusters, gardener)
    {
        // The trigger receives this actor and the same gardener given to the base.
        CurrentContactTrigger = new TreasureTrigger2(this, gardener);

        string[] paths = new string[] { 
                            @"sprites\Boxes\Destroyable\Box2",
                            @"sprites\Boxes\Destroyable\Interm3",
                            @"sprites\Boxes\Destroyable\Interm2",
                            @"sprites\Boxes\Destroyable\Interm1" };
        // The frame count comes from paths.Length (4), so a path added to the array extends the
        // animation without changing this call.
        TextureUpdater = new LinearTextureUpdater(content, paths, 150, (uint)paths.Length);
    }

    /*****************************************************************************/
    /*****************************************************************************/
    /*****************************************************************************/

    private static string s_description = "Oh, this is just a breakable box !";
    private static string s_addendum = "But it is  asneaky bugger";

    public IObjectDescription GetGenericDescription()
    {
        // Title carries s_description and Description carries s_addendum; the other fields are
        // GameplayScreen statics read at call time.
        return new ThemeAssets
        {
            TitleFont = GameplayScreen.ms_frontEndFont,
            BodyFont = GameplayScreen.ms_frontEndTitleFont,
            Background = GameplayScreen.ms_frontEndBackVerboseTexture,
            Frame = GameplayScreen.ms_buttonA,
            ButtonImage = GameplayScreen.ms_buttonB,
            Icon = GameplayScreen.ms_buttonX,
            Cursor = GameplayScreen.ms_buttonY,
            Title = s_description,
            Description = s_addendum,
        };
    }

    public Texture2D GetThumbnail()
    {
        // Returns whatever texture the updater holds now, so the thumbnail changes as the box
        // animates.
        return TextureUpdater.GetTexture();
    }

    public Texture2D GetThumbnailBackground()
    {
        // Callers get null: this actor has no thumbnail background.
        return null;
    }


    /// <summary>
    /// No detail to show a part simply positioning a text
    /// </summary>
    /// <param name="corner"></param>
    /// <param name="spriteBatch"></param>
    /// <param name="font"></param>
    public void DrawSpecificDetails(ref Vector2 corner, SpriteBatch spriteBatch, SpriteFont font)
    {

    }


    public int GetLayer()
    {
        // Exposes the inherited Layer value.
        return Layer;
    }
}
