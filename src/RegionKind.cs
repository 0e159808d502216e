/// <summary>
/// Four region states; Closed, listed first, is zero and the default.
/// </summary>
public enum RegionKind
{
    Closed,
    Empty,
    Open,
    Pending,
}
