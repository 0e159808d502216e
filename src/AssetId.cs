/// <summary>
/// The hint pictures, one per slot of KeyMappings.PrimaryKeys (ControlHints' tables hold 24):
/// 6 and 7 are start and info, 11 to 14 the up, down, left and right hints (KeyBindingsScreen);
/// the names with a number stand for that slot; the menu buttons are the slots of their keys
/// (X 5 and Y 8 in DescriptionMenuItem, Y 18 and A 19 in SecondaryMenuItem, colour 20 is pad Y).
/// </summary>
public enum AssetId
{
    ButtonA = 4,
    ButtonX = 5,
    GuillemetOpen = 5,
    Start = 6,
    TC6 = 6,
    Info = 7,
    TC7 = 7,
    ButtonY = 8,
    GItem8 = 8,
    KeyUp = 11,
    GItem11 = 11,
    KeyDown = 12,
    GItem12 = 12,
    KeyLeft = 13,
    GItem13 = 13,
    KeyRight = 14,
    GItem14 = 14,
    RightStick = 15,
    KeyEscape = 16,
    TC16 = 16,
    ButtonB = 17,
    Cursor = 18,
    KeyEnter = 19,
    LevelFrame = 19,
    InfoButton = 20,
    AutoButton = 21,
}
