namespace PlatformBase
{
    /// <summary>The short name of a map kind, as the game names it.</summary>
    public class EnumShortGameNameAttribute : System.Attribute
    {
        public EnumShortGameNameAttribute(string name) { }
    }
}
