/// <summary>
/// Holds a single public selection flag, false until set. Because this is a class, every holder of
/// a reference sees the same flag.
/// </summary>
public sealed class SelectionState
{
    public bool IsSelected;

    public SelectionState()
    {
    }
}
