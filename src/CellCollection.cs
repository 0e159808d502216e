using System.Collections.Generic;
using Microsoft.Xna.Framework;

public sealed class CellCollection
{
    /// <summary>
    /// Starts empty; panels are added one by one.
    /// </summary>
    private List<CellInfo> panels = new List<CellInfo>();

    public void AddPanel(CellInfo panel)
    {
        panels.Add(panel);
    }

    /// <summary>
    /// Adds every panel that is not shown yet and whose bounds, in chunk units, meet the window.
    /// </summary>
    public void CollectUnshownPanels(ref Rectangle window, ref List<CellInfo> shown)
    {
        foreach (CellInfo panel in panels)
        {
            if (!panel.IsVisible && panel.Bounds.Intersects(window))
            {
                shown.Add(panel);
            }
        }
    }

    public void LoadPlatformSectorParams(CellInfo panel)
    {
        panel.IsVisible = true;
    }

    public void UnloadPlatformSectorParams(CellInfo panel)
    {
        panel.IsVisible = false;
    }

    /// <summary>
    /// No panel is stored: when a saved grid is restored, DungeonLevelManager.GenerateLevel
    /// registers the platforms again.
    /// </summary>
    public void Serialize(System.IO.BinaryWriter writer)
    {
    }

    public void Deserialize(System.IO.BinaryReader reader)
    {
    }
}
