public sealed partial class ItemActor
{
    /// <summary>
    /// Kinds of item an ItemActor can be; Default is the sole member.
    /// </summary>
    public enum ItemKind
    {
        Default
    }
}
