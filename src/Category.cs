/// <summary>
/// Three named values, with None equal to zero and so the default.
/// </summary>
public enum Category
{
    None,
    Owned,
    Equipped,
}
