/// <summary>
/// Nine slot kinds numbered 0 to 8 in listed order, Trait first.
/// </summary>
public enum SlotType
{
    Trait,
    Effect,
    Card,
    Weapon,
    Charm,
    Armor,
    ReserveCard,
    Module,
    Relic,
}
