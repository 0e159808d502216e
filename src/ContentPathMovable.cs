/*
 * Movable whose content path is taken from the static ContentPath field.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Base;
using PlatformBase;

#endregion

public sealed class ContentPathMovable : Movable
{


    /// <summary>
    /// GetContentPath is read once, as the base constructor is called, so later changes to
    /// ContentPath affect only instances built afterwards.
    /// </summary>
    public ContentPathMovable(ContentManager content)
        : base(content, GetContentPath())
    {


    }


    public static string ContentPath = Assets.BUTTON_TO_SANCTUARY;

    public static string GetContentPath()
    {
        return ContentPath;
    }
}
