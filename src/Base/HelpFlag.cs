namespace Base
{
    /// <summary>
    /// A help page's flag. A new hero's ResetFlags marks the tutorials (slots 0 to 10) NoShowMode:
    /// they open, offer no switch-off and are left out of the help status; the hints (11 to 28)
    /// start enabled. A page opens while its flag is not disabled.
    /// </summary>
    public enum HelpFlag
    {
        EnabledMode,
        DisabledMode,
        NoShowMode,
    }
}
