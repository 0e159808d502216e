public enum SettingIndex
{
    LastVariant,
    VariantLimit,
}
