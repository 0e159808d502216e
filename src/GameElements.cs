/*
 * Defines the mineral and gem kinds and a tile's placement record. Both enums end with Count and
 * alias None to it, so None means "no kind".
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Ext = PlatformBase;
using Base;

public enum MineralType
{
    Copper,
    Iron,
    Silver,
    Chromium,
    Gold,
    Rhenium,
    Platinum,
    Bismuth,
    Titanium,
    Gikonium,
    Count,
    /// <summary>
    /// None equals Count (10), so an array sized by Count has no slot for None.
    /// </summary>
    None = Count,
}

public struct TileInfo
{
    public int Id;
    public Microsoft.Xna.Framework.Point Origin;
    public Microsoft.Xna.Framework.Point Size;
    public int Layer;
    public Vector2 Offset;
}

public enum GemType
{
    Garnet = 0,
    Amethyst = 1,
    Onyx = 2,
    Turquoise = 3,
    Peridot = 4,
    Tanzanite = 5,
    Emerald = 6,
    Ruby = 7,
    Alexandrite = 8,
    Diamond = 9,
    Count,
    None = Count,
}
