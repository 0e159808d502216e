/// <summary>
/// Four menu contexts: inventory, storage, shop, and Other for any remaining case.
/// </summary>
public enum MenuContext
{
    Inventory,
    Storage,
    Shop,
    Other,
}
