using Microsoft.Xna.Framework;

/// <summary>
/// Pairs a point position with a block kind. Both fields are public and the constructor sets them
/// together.
/// </summary>
public struct Placement
{
    public Point Position;
    public BlockType Kind;

    public Placement(Point position, BlockType kind)
    {
        Position = position;
        Kind = kind;
    }
}
