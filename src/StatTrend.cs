/// <summary>
/// Neutral is listed first, so it is zero and the default.
/// </summary>
public enum StatTrend
{
    Neutral,
    Positive,
    Negative,
}
