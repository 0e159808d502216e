/*
 * A description menu entry for character choices, fixed at a 180 by 180 thumbnail and a 180 by 198
 * description box, with the title at full scale and the character front-end texture as its
 * background.
 */
using Base;
using PlatformBase;
using TreasureHunt;

public sealed class CharacterMenuEntry : DescriptionMenuItem
{
    static int ms_descriptionWidth = 180;
    static int ms_descriptionHeight = 198;
    static int ms_thumbnailWidth = 180;
    static int ms_thumbnailHeight = 180;

    /// <summary>
    /// The base takes messageName before text and canceled before selected, the reverse of this
    /// constructor's parameter order.
    /// </summary>
    public CharacterMenuEntry(DynamicMenuManager menuManager, string text, string messageName, MenuAction selected, MenuAction canceled)
        : base(menuManager, messageName, text, canceled, selected)
    {
        SetThumbnailOffset(new Microsoft.Xna.Framework.Vector2(25.0f, 33.0f));
        SetTitleOffset(new Microsoft.Xna.Framework.Vector2(165.0f, 3f));
        SetTextOffset(new Microsoft.Xna.Framework.Vector2(50.0f, 27.0f));
        SetTitleScale(1.0f);
    }

    public override IObjectDescription GetObjectDescription()
    {
        // The base description must be a ThemeAssets or the cast throws. The background is set on
        // the returned object on every call.
        ThemeAssets description = (ThemeAssets)base.GetObjectDescription();
        description.Background = GameplayScreen.ms_frontEndBackTextureCharacter;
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
