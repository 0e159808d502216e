namespace Base
{
    /// <summary>
    /// The help preference: every tutorial shown (On), none (Off), or some (Pending).
    /// </summary>
    public enum HelpStatus
    {
        Off,
        On,
        Pending,
    }
}
