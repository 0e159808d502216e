namespace Base
{
    /// <summary>
    /// What IDescriptible.GetGenericDescription returns; the menu that draws it knows its type.
    /// </summary>
    public interface IObjectDescription
    {
    }
}
