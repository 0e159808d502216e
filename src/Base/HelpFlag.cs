namespace Base
{
    public enum HelpFlag
    {
        DisabledMode,
        EnabledMode,
        NoShowMode,
    }
}
