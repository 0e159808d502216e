using System.Collections.Generic;

public sealed class CellCollection
{
    /// <summary>
    /// Starts empty; panels are added one by one.
    /// </summary>
    private List<CellInfo> panels = new List<CellInfo>();
}
