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

}
