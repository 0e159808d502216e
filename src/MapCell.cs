/*
 * A map cell pairs a region kind with its grid position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

public struct MapCell
{
    public RegionKind Block;
    public Point Position;
}
