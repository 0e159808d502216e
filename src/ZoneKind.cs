/// <summary>
/// Empty enumeration; its only built-in value is the default, zero.
/// </summary>
public enum ZoneKind
{

}
