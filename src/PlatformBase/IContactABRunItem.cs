namespace PlatformBase
{
    /// <summary>
    /// An item a contact trigger runs while the hero touches its owner (a DynamicMenu is offered).
    /// </summary>
    public interface IContactABRunItem
    {
    }
}
