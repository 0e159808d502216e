/// <summary>
/// Appearance settings, counted from 41 (AppearanceGenerator.ToCodeIndex): 51 is the tenth
/// variant, so the last of the ten rolled variants (0 to 9) is 50; row 5 holds 30 options
/// (OptionCounts[5]), so its limit is 41 + 30 = 71, the length of DisplayNames.
/// </summary>
public enum SettingIndex
{
    LastVariant = 50,
    VariantLimit = 71,
}
