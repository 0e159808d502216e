using System.Collections.Generic;
using Microsoft.Xna.Framework;

/// <summary>
/// A row-by-column occupancy board whose sizes come from the static values below.
/// </summary>
public sealed class GridLayout
{
    #region Constructor

    public GridLayout()
    {
        // The sizes are read from statics that are set before any instance exists.
        isOccupiedStatus = new bool[GridRowCount][];
        for (int i = 0; i < GridRowCount; i++)
        {
            isOccupiedStatus[i] = new bool[CellsPerGrid];
            for (int j = 0; j < CellsPerGrid; j++)
            {
                // Every cell starts as free.
                isOccupiedStatus[i][j] = false;
            }
        }
    }

    #endregion

    #region Fields

    // The board
    private bool[][] isOccupiedStatus;

    #endregion
    #region Prototypical values

    /// <summary>
    /// Scale of the grid
    /// </summary>
    public static int Scale = 2;

    /// <summary>
    /// Half of the scale
    /// </summary>
    public static int HalfScale = Scale / 2;

    /// <summary>
    /// Number of columns horizontally
    /// </summary>
    public static int ColumnCount = 1280 / Scale / DungeonLevelManager.TileSize + 1;

    /// <summary>
    /// Number of rows vertically
    /// </summary>
    public static int RowCount = 720 / Scale / DungeonLevelManager.TileSize + 1;

    /// <summary>
    /// Padded width
    /// </summary>
    public static int PaddedWidth = ColumnCount * DungeonLevelManager.TileSize;

    /// <summary>
    /// Padded height
    /// </summary>
    public static int PaddedHeight = RowCount * DungeonLevelManager.TileSize;

    /// <summary>
    /// Diagonal of the padded area
    /// </summary>
    public static int DiagonalLength = (int)System.Math.Sqrt(PaddedWidth * PaddedWidth + PaddedHeight * PaddedHeight);

    /// <summary>
    /// Cells in each grid row
    /// </summary>
    public static int CellsPerGrid = ColumnCount * RowCount * Scale;

    /// <summary>
    /// Number of grid rows
    /// </summary>
    public static int GridRowCount = RowCount * RowCount * Scale;
    #endregion

    #region Chunks

    // A chunk is ColumnCount by RowCount tiles, PaddedWidth by PaddedHeight pixels; the board
    // holds one flag per chunk, GridRowCount across and CellsPerGrid down.

    /// <summary>
    /// The chunk holding a world pixel position.
    /// </summary>
    public static Point ToGridCell(Point position)
    {
        return new Point(position.X / PaddedWidth, position.Y / PaddedHeight);
    }

    /// <summary>
    /// The world pixel position of a chunk's top-left corner.
    /// </summary>
    public static Point GetCellOrigin(Point cell)
    {
        return new Point(cell.X * PaddedWidth, cell.Y * PaddedHeight);
    }

    /// <summary>
    /// How many chunks a screen spans at this zoom: Scale at zoom 1, one at zoom 2.
    /// </summary>
    public static int GetZoomRange(float zoom)
    {
        return (int)System.Math.Ceiling(Scale / zoom);
    }

    /// <summary>
    /// The chunks the view touches, in chunk units, from its top-left world position.
    /// </summary>
    public Rectangle GetChunkWindow(Point topLeft, float zoom)
    {
        Point first = ToGridCell(topLeft);
        int span = GetZoomRange(zoom) + 1;
        return new Rectangle(first.X, first.Y, span, span);
    }

    /// <summary>
    /// The view in world pixels, rounded up to whole chunks.
    /// </summary>
    public Rectangle GetViewRectangle(Point topLeft, float zoom)
    {
        int span = GetZoomRange(zoom);
        return new Rectangle(topLeft.X, topLeft.Y, span * PaddedWidth, span * PaddedHeight);
    }

    /// <summary>
    /// Adds every chunk of the window that lies on the board and is not loaded yet.
    /// </summary>
    public void CollectUnloadedChunks(ref Rectangle window, ref List<Point> chunks)
    {
        for (int x = System.Math.Max(window.Left, 0); x < System.Math.Min(window.Right, GridRowCount); x++)
        {
            for (int y = System.Math.Max(window.Top, 0); y < System.Math.Min(window.Bottom, CellsPerGrid); y++)
            {
                if (!isOccupiedStatus[x][y])
                {
                    chunks.Add(new Point(x, y));
                }
            }
        }
    }

    /// <summary>
    /// True when the chunk lies on the board and is loaded.
    /// </summary>
    public bool Contains(Point chunk)
    {
        return chunk.X >= 0 && chunk.X < GridRowCount && chunk.Y >= 0 && chunk.Y < CellsPerGrid && isOccupiedStatus[chunk.X][chunk.Y];
    }

    public void MarkChunkLoaded(Point chunk)
    {
        isOccupiedStatus[chunk.X][chunk.Y] = true;
    }

    public void MarkChunkUnloaded(Point chunk)
    {
        isOccupiedStatus[chunk.X][chunk.Y] = false;
    }

    #endregion

}
