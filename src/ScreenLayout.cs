#region File Description
//-----------------------

#endregion

#region Defines
#endregion

#region Using Directives
using Microsoft.Xna.Framework;
#endregion

/// <summary>
/// Shared screen coordinates. They are public static fields that are not readonly, so a change
/// anywhere moves the element for every user. Many X values are written as multiples of 32; for
/// example, 28 * 32 is 896. The primary and tertiary button positions are equal.
/// </summary>
public static class ScreenLayout
{
    public static Vector2 PrimaryButtonPosition   = new Vector2(28 * 32, 108.00001f);
    public static Vector2 SecondaryButtonPosition = new Vector2(28 * 32, 216.00002f);
    public static Vector2 TertiaryButtonPosition  = new Vector2(28 * 32, 108.00001f);

    public static Vector2 FirstSlotPosition       = new Vector2(332.8f, 410.4f);
    public static Vector2 SecondSlotPosition      = new Vector2(268.8f, 410.4f);
    public static Vector2 ThirdSlotPosition       = new Vector2(192, 410.4f);

    public static Vector2 InventoryOffset         = new Vector2(281.6f, 560f + 16);

    public static Vector2 ScreenCenter            = new Vector2(32 * 32, 540f);
    public static Vector2 CornerOffset            = new Vector2(32 * 32 + 25.6f, 540f - 50.4f);

    public static Vector2 DialogPosition          = new Vector2(20 * 32, 180f);
    public static Vector2 DOOR_SAPPER3X3_POS      = new Vector2(26 * 32, 467.99997f);
    public static Vector2 HintPosition            = new Vector2(12 * 32, 216.00002f);

    public static Vector2 LeftEdgePosition        = new Vector2(0, 155);

    public static Vector2 CursorSize              = new Vector2(30, 60);
}
