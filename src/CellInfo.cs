/*
 * Holds one panel's visibility flag, chunk-unit bounds and sector payload.
 */
using Base;
using Microsoft.Xna.Framework;
using PlatformBase;

public class CellInfo
{
    public bool IsVisible;

    public Rectangle Bounds;

    public ESectorType Payload;

    public CellInfo()
    {
    }
}
