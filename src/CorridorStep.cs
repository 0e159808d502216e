/// <summary>
/// CorridorGenerator draws the next step with Next(1, 3) and Next(3, 6), so the values run in
/// walking order from 1.
/// </summary>
public enum CorridorStep
{
    Right = 1,
    DescendLeft = 2,
    Left = 3,
    DescendRight = 4,
    End = 5,
}
