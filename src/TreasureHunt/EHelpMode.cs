namespace TreasureHunt
{
    /// <summary>
    /// The number fixes each step's place. Tutorials run 0 to 10 and tips follow from 11 on, so
    /// ranges can be tested with First and Last.
    /// </summary>
    public enum EHelpMode
    {
        Tuto_0_Jump,                    // Do not change this order please!
        FirstTuto = Tuto_0_Jump,        // First Tuto Display
        Tuto_1_PreShop = 1,             // Tuto - Scripted Shop Capsules must be launched after first tuto
        Tuto_2_PostShop = 2,            // Tuto - Scripted Shopping must happen after first tuto
        Tuto_3_PostSave = 3,            // Tuto - Scripted Save tuto after shopping tuto
        Tuto_4_PreSafe = 4,             // Tuto - pre safe - find safe location first
        Tuto_5_PostSafe = 5,            // Tuto - post safe - after repech moved it from deposit to safe
        Tuto_6_PreInventory = 6,        // Tuto - pre inventory tuto
        Tuto_7_PostInventory = 7,       // Tuto - post inventory tuto
        Tuto_8_Portal = 8,              // Tuto - portal room
        Tuto_9_Garden = 9,              // Tuto - mulcher
        HelpMate = 10,
        LastTuto = HelpMate,            // Last tuto

        /// <summary>
        /// Takes 11 implicitly, right after HelpMate; FirstTip relies on that.
        /// </summary>
        Death,
        FirstTip = Death,               // First Tip Display
        
        Garden,
        NewWeaponType,
        QuarterEnergy,
        Gem,
        FullBag,
        
        FirstBlock,
        SecondBlock,
        OtherBlock,
        LastBlock,

        BestWeapon,

        NewEquipedWeapon,
        VisitedNBlocks,
        SellMinerals,
        BadBelt,
        SellBagContent,
        DropObjects,
        VisitTipMan,
        /// <summary>
        /// Adding a tip after this one means moving LastTip along with it.
        /// </summary>
        LastTip = VisitTipMan,          // Last tip

        /// <summary>
        /// Equals the number of entries, so it can size a table indexed by this enum.
        /// </summary>
        Count                       // One after the last - used for the tab/switch len.
    }
}
