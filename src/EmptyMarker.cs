/// <summary>
/// Declares a sealed class with no members, so it carries no state or behavior.
/// </summary>
public sealed class EmptyMarker
{
}
