// Stand-in for the string table that the game's hidden strings are read from. The real table is
// not part of this project; nothing here decodes an id. Each call returns a placeholder made from
// the id's decimal digits, so every call site stays distinct and a name built from it (a content
// name, a label, a file name) still works.
public static class StringTable
{
    public static string Get(int id)
    {
        return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public static string GetString(int id)
    {
        return Get(id);
    }

    public static string GetLocalizedString(int id)
    {
        return Get(id);
    }

    public static string dsy(int id)
    {
        return Get(id);
    }
}

// Stand-in for the second hidden-string lookup; the same placeholder as StringTable.
public static class lu
{
    public static string dsy(int id)
    {
        return StringTable.Get(id);
    }
}
