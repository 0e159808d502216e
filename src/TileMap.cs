/*
 * Holds a tile grid indexed tiles[x][y] and saves or loads it as a magic int, width, height, ten
 * bytes per tile, a serialized header and a trailing int. Analyze runs a region spread over a flat
 * cell array indexed y * width + x. InitRegions marks cells with a DungeonLevelManager tile type
 * Closed, each None tile above a non-None tile Open with its own position as seed, and the rest
 * Empty. SpreadRegions then repeatedly closes cells and pushes their seed into the four
 * neighbours. Where two different seeds meet, Connect stores the offset between them in both seed
 * tiles' extraData link slots.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using PlatformBase;
using System.IO;
using Base;

public sealed class TileMap : IBinaryWritable
{
    /// <summary>
    /// Jagged array of width columns, each holding height tiles; BinaryRead allocates it anew from
    /// the stream.
    /// </summary>
    public ItemData[][] tiles;

    /// <summary>
    /// width from left = 0 to right
    /// </summary>
    public int width;
    /// <summary>
    /// height from top = 0 to bottom
    /// </summary>
    public int height;

    /// <summary>
    /// Serialized after the tile bytes and before the trailer, so readers must consume the stream
    /// in that order.
    /// </summary>
    public CellCollection header;

    public int trailer;

    /// <summary>
    /// Written first by BinaryWrite; BinaryRead reads that int and discards it without comparing it
    /// to anything.
    /// </summary>
    private static int ms_uniqueIOMagic;

    public void BinaryWrite( System.IO.BinaryWriter bWriter )
    {
        bWriter.Write( ms_uniqueIOMagic );
        bWriter.Write( width );
        bWriter.Write( height );

        // Ten bytes per tile, so a 20 x 15 map gives 3000 bytes. They are laid out column by
        // column, with x in the outer loop and y in the inner loop, matching the order BinaryRead
        // uses.
        int size = width * height * 10;

        byte[] collideBytes = new byte[size];

        int byteIndex = 0;
        for ( int j = 0; j < width; ++j )
        {
            for ( int k = 0; k < height; ++k )
            {
                // Slot and material are enums narrowed to one byte each, so only values from 0 to
                // 255 survive a write and read round trip.
                collideBytes[ byteIndex++ ] = ( byte )tiles[ j ][ k ].GetSlot();
                collideBytes[ byteIndex++ ] = ( byte )tiles[ j ][ k ].GetMaterial();

                collideBytes[ byteIndex++ ] = tiles[ j ][ k ].GetMinValue();
                collideBytes[ byteIndex++ ] = tiles[ j ][ k ].GetMaxValue();
                collideBytes[ byteIndex++ ] = tiles[ j ][ k ].GetWidth();
                collideBytes[ byteIndex++ ] = tiles[ j ][ k ].GetHeight();
                collideBytes[ byteIndex++ ] = tiles[ j ][ k ].GetMargin();
                collideBytes[ byteIndex++ ] = tiles[ j ][ k ].GetSheetRow();
                collideBytes[ byteIndex++ ] = tiles[ j ][ k ].GetSheetColumn();
                collideBytes[ byteIndex++ ] = tiles[ j ][ k ].GetFrameCount();
            }
        }

        bWriter.Write( collideBytes, 0, size );

        header.Serialize( bWriter );

        bWriter.Write( trailer );
    }

    public void BinaryRead( System.IO.BinaryReader bReader )
    {
        // Skips the magic int that BinaryWrite put first.
        bReader.ReadInt32();

        width = bReader.ReadInt32();
        height = bReader.ReadInt32();

        int size = width * height * 10;

        byte[] collideBytes = new byte[size];

        bReader.Read( collideBytes, 0, size );

        tiles = new ItemData[width][];
        int byteIndex = 0;
        for ( int j = 0; j < width; ++j )
        {
            tiles[ j ] = new ItemData[height];

            for ( int k = 0; k < height; ++k )
            {
                // C# evaluates arguments left to right, so the successive byteIndex++ reads hand
                // out bytes in write order: slot, material, then min value through frame count.
                tiles[ j ][ k ] = new ItemData(
                    ( BlockType )collideBytes[ byteIndex++ ],
                    ( BlockFlag )collideBytes[ byteIndex++ ],
                    collideBytes[ byteIndex++ ],
                    collideBytes[ byteIndex++ ],
                    collideBytes[ byteIndex++ ],
                    collideBytes[ byteIndex++ ],
                    collideBytes[ byteIndex++ ],
                    collideBytes[ byteIndex++ ],
                    collideBytes[ byteIndex++ ],
                    collideBytes[ byteIndex++ ] );
            }
        }

        header = new CellCollection();
        header.Deserialize( bReader );

        trailer = bReader.ReadInt32();
    }

    public void Analyze()
    {
        SpreadRegions();
    }

    /// <summary>
    /// Reads the tile at y + 1, so y must be at most height - 2; InitRegions only passes y from 1
    /// to height - 2.
    /// </summary>
    private bool IsSurface( int x, int y )
    {
        if ( ( tiles[ x ][ y ].GetSlot() == BlockType.None ) &&
            ( tiles[ x ][ y + 1 ].GetSlot() != BlockType.None ) )
        {
            return true;
        }

        return false;
    }

    private void SpreadRegions()
    {
        // InitRegions allocates and fills the array through the ref parameter.
        MapCell[] cells = null;
        InitRegions( ref cells );

        // Starts true so the first pass always runs; a pass that closes no cell ends the loop.
        bool removedActive = true;

        int acc = 0;

        while ( removedActive )
        {
            removedActive = false;

            // make the moves alterable
            RegionKind small;
            RegionKind big;

            // Passes alternate roles: odd passes (acc 1, 3, …) close Open cells and mark
            // neighbours Pending, and even passes do the reverse. Anything Spread marks during a
            // pass therefore carries the other kind and waits for the next pass, so regions grow
            // one ring per pass.
            if ( ( ++acc % 2 ) == 0 )
            {
                small = RegionKind.Pending;
                big = RegionKind.Open;
            }
            else
            {
                small = RegionKind.Open;
                big = RegionKind.Pending;
            }

            // The 1-cell margin keeps every neighbour at w ± 1 and h ± 1 inside the flat array.
            for ( int h = 1; h < height - 1; h++ )
            {
                for ( int w = 1; w < width - 1; w++ )
                {
                    // Only cells of the current kind whose tile value is at most 4 are closed and
                    // spread from; other cells keep their kind and don't keep the loop alive.
                    if ( ( DungeonLevelManager.GetTileValue( w, h ) <= 4 ) &&
                        ( cells[ h * width + w ].Block == small ) )
                    {
                        removedActive = true;

                        // Closing the cell before spreading makes any later Spread into it return
                        // at once.
                        cells[ h * width + w ].Block = RegionKind.Closed;

                        Spread( ref cells, w, h, 1, 0, big );
                        Spread( ref cells, w, h, 0, 1, big );
                        Spread( ref cells, w, h, -1, 0, big );
                        Spread( ref cells, w, h, 0, -1, big );
                    }
                }
            }
        }
    }

    private void InitRegions( ref MapCell[] cells )
    {
        // Border cells are never visited here and keep the default MapCell value.
        cells = new MapCell[width * height];

        for ( int x = 1; x < width - 1; x++ )
        {
            for ( int y = 1; y < height - 1; y++ )
            {
                if ( DungeonLevelManager.HasTileType( x, y ) )
                {
                    cells[ y * width + x ].Block = RegionKind.Closed;
                }
                else if ( !IsSurface( x, y ) )
                {
                    cells[ y * width + x ].Block = RegionKind.Empty;
                }
                else
                {
                    cells[ y * width + x ].Block = RegionKind.Open;
                    cells[ y * width + x ].Position = new Point( x, y );
                    // The tile becomes a region seed; its own position is the region's identity,
                    // copied into Position by Spread.
                    tiles[ x ][ y ].extraData.isValid = true;
                }
            }
        }
    }

    private void Spread( ref MapCell[] cells,
        int x, int y,
        int dx, int dy,
        RegionKind set )
    {
        // target is the neighbour at (x + dx, y + dy) in the flat array.
        int target = ( y + dy ) * width + ( x + dx );
        RegionKind block = cells[ target ].Block;

        if ( block == RegionKind.Closed )
        {
            return;
        }

        int source = y * width + x;

        // An Empty neighbour joins the source's region by taking its seed and the new kind.
        if ( block == RegionKind.Empty )
        {
            cells[ target ].Position = cells[ source ].Position;
            cells[ target ].Block = set;
            return;
        }

        // Two regions meet: their seeds are linked by Connect, and the target keeps its own region
        // and kind.
        if ( cells[ target ].Position != cells[ source ].Position )
        {
            Connect( cells[ target ].Position, cells[ source ].Position );
            return;
        }

        // Same seed: only the kind is switched to set.
        cells[ target ].Position = cells[ source ].Position;
        cells[ target ].Block = set;
    }

    /// <summary>
    /// Point.Zero marks an unset slot, so the first offset stored in a slot wins and later ones are
    /// ignored. Connect never passes a zero offset, because it is only called for two different
    /// seeds.
    /// </summary>
    private void SetIfUnset( ref Point link, Point offset )
    {
        if ( link == Point.Zero )
        {
            link = offset;
        }
    }

    /// <summary>
    /// Picks the slot from the signs of the offset. X &gt; 0 with Y == 0 uses Point3, X &lt; 0 uses
    /// Point7, Y &gt; 0 with X == 0 uses Point5 and Y &lt; 0 uses Point1. Diagonals use Point2 (+X,
    /// −Y), Point4 (+,+), Point6 (−,+) and Point8 (−,−), and the to tile gets the opposite slot
    /// with the reversed offset. Example: from (2,5) to (6,3) gives offset (4,-2), so from.Point2 =
    /// (4,-2) and to.Point6 = (-4,2).
    /// </summary>
    private void Connect( Point from, Point to )
    {
        Point offset = new Point( to.X - from.X, to.Y - from.Y );
        Point back = new Point( -offset.X, -offset.Y );

        if ( offset.Y == 0 )
        {
            if ( offset.X > 0 )
            {
                SetIfUnset( ref tiles[ from.X ][ from.Y ].extraData.Point3, offset );
                SetIfUnset( ref tiles[ to.X ][ to.Y ].extraData.Point7, back );
                return;
            }

            SetIfUnset( ref tiles[ from.X ][ from.Y ].extraData.Point7, offset );
            SetIfUnset( ref tiles[ to.X ][ to.Y ].extraData.Point3, back );
            return;
        }

        if ( offset.X == 0 )
        {
            if ( offset.Y > 0 )
            {
                SetIfUnset( ref tiles[ from.X ][ from.Y ].extraData.Point5, offset );
                SetIfUnset( ref tiles[ to.X ][ to.Y ].extraData.Point1, back );
                return;
            }

            SetIfUnset( ref tiles[ from.X ][ from.Y ].extraData.Point1, offset );
            SetIfUnset( ref tiles[ to.X ][ to.Y ].extraData.Point5, back );
            return;
        }

        if ( ( offset.X > 0 ) && ( offset.Y < 0 ) )
        {
            SetIfUnset( ref tiles[ from.X ][ from.Y ].extraData.Point2, offset );
            SetIfUnset( ref tiles[ to.X ][ to.Y ].extraData.Point6, back );
            return;
        }

        if ( ( offset.X > 0 ) && ( offset.Y > 0 ) )
        {
            SetIfUnset( ref tiles[ from.X ][ from.Y ].extraData.Point4, offset );
            SetIfUnset( ref tiles[ to.X ][ to.Y ].extraData.Point8, back );
            return;
        }

        if ( ( offset.X < 0 ) && ( offset.Y < 0 ) )
        {
            SetIfUnset( ref tiles[ from.X ][ from.Y ].extraData.Point8, offset );
            SetIfUnset( ref tiles[ to.X ][ to.Y ].extraData.Point4, back );
            return;
        }

        if ( ( offset.X < 0 ) && ( offset.Y > 0 ) )
        {
            SetIfUnset( ref tiles[ from.X ][ from.Y ].extraData.Point6, offset );
            SetIfUnset( ref tiles[ to.X ][ to.Y ].extraData.Point2, back );
        }
    }
}
