namespace Base
{
    /// <summary>
    /// The help preference, read from the hero's hint flags (HelpPagesScreen.GetCompletionStatus):
    /// every hint enabled, every hint disabled, or a mix. The pause menu's toggle names the same
    /// values by what selecting it does: hints all enabled read Off (selecting switches them off),
    /// all disabled read On (selecting switches them on), a mix reads Pending (switches them off).
    /// </summary>
    public enum HelpStatus
    {
        Off,
        On,
        Pending,
        EnabledMode = Off,
        DisabledMode = On,
        MixMode = Pending,
    }
}
