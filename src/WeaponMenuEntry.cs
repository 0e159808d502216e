/*
 * A description menu entry for weapons, sized to a 120 by 120 thumbnail and a 120 by 132
 * description box. The title is scaled to 0.45 and the weapon front-end texture is the background.
 * Offsets match the character entry.
 */
using Base;
using PlatformBase;
using TreasureHunt;

public sealed class WeaponMenuEntry : DescriptionMenuItem
{
    static int ms_descriptionWidth = 120;
    static int ms_descriptionHeight = 132;
    static int ms_thumbnailWidth = 120;
    static int ms_thumbnailHeight = 120;

    /// <summary>
    /// The base takes messageName before text and canceled before selected, the reverse of this
    /// constructor's parameter order.
    /// </summary>
    public WeaponMenuEntry(DynamicMenuManager menuManager, string text, string messageName, MenuAction selected, MenuAction canceled)
        : base(menuManager, messageName, text, canceled, selected)
    {
        SetThumbnailOffset(new Microsoft.Xna.Framework.Vector2( 25.0f, 33.0f ));
        SetTitleOffset(new Microsoft.Xna.Framework.Vector2( 165.0f, 3f ));
        SetTextOffset(new Microsoft.Xna.Framework.Vector2( 50.0f, 27.0f ));
        SetTitleScale(0.45f);
    }

    public override IObjectDescription GetObjectDescription()
    {
        // The base description must be a ThemeAssets or the cast throws. The background is set on
        // the returned object on every call.
        ThemeAssets description = (ThemeAssets)base.GetObjectDescription();
        description.Background = GameplayScreen.ms_frontEndBackTextureWeapon;
        return description;
    }

    public override int GetDescriptionWidth()
    {
        return ms_descriptionWidth;
    }

    public override int GetDescriptionHeight()
    {
        return ms_descriptionHeight;
    }

    public override int GetThumbnailWidth()
    {
        return ms_thumbnailWidth;
    }

    public override int GetThumbnailHeight()
    {
        return ms_thumbnailHeight;
    }
}
