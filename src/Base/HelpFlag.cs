namespace Base
{
    /// <summary>
    /// A help page's flag. A new hero's flags start enabled (the default value): ResetFlags sets
    /// only the hint slots, and the tutorial pages open while their flag is not disabled.
    /// </summary>
    public enum HelpFlag
    {
        EnabledMode,
        DisabledMode,
        NoShowMode,
    }
}
