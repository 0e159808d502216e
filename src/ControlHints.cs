/*
 * Looks up the display text for a control named by an AssetId. When keyboard input is in use, the
 * text comes from the current key binding. Otherwise it comes from a fixed gamepad table. Both
 * tables are filled from StringTable once, when the type is initialized.
 */
using System.Text;

public sealed class ControlHints
{
    /// <summary>
    /// Holds 24 names fetched by numeric id at type initialization. Several entries repeat an id
    /// and so hold the same text.
    /// </summary>
    public static string[] KeyNames = new string[24] {
        StringTable.GetString(2071815251), StringTable.GetString(2071815251), StringTable.GetString(2071815251), StringTable.GetString(2071815251),
        StringTable.GetString(2071815267), StringTable.GetString(2071816112), StringTable.GetString(2071816143), StringTable.GetString(2071815960),
        StringTable.GetString(2071815988), StringTable.GetString(2071816000), StringTable.GetString(2071815836), StringTable.GetString(2071815848),
        StringTable.GetString(2071815929), StringTable.GetString(2071815700), StringTable.GetString(2071815713), StringTable.GetString(2071815802),
        StringTable.GetString(2071814551), StringTable.GetString(2071814551), StringTable.GetString(2071815802), StringTable.GetString(2071815848),
        StringTable.GetString(2071814562), StringTable.GetString(2071816143), StringTable.GetString(2071814655), StringTable.GetString(2071814408)
    };

    /// <summary>
    /// Holds gamepad labels indexed by an AssetId's integer value. GetHint reads this table
    /// whenever keyboard input is not active.
    /// </summary>
    private static string[] padNames = new string[24] {
        StringTable.GetString(2071814437), StringTable.GetString(2071814437), StringTable.GetString(2071814437), StringTable.GetString(2071814437),
        StringTable.GetString(2071814514), StringTable.GetString(2071814272), StringTable.GetString(2071814366), StringTable.GetString(2071814383),
        StringTable.GetString(2071814383), StringTable.GetString(2071814205), StringTable.GetString(2071814218), StringTable.GetString(2071815057),
        StringTable.GetString(2071815083), StringTable.GetString(2071815083), StringTable.GetString(2071815083), StringTable.GetString(2071815108),
        StringTable.GetString(2071814933), StringTable.GetString(2071814951), StringTable.GetString(2071814383), StringTable.GetString(2071814514),
        StringTable.GetString(2071814383), StringTable.GetString(2071814272), StringTable.GetString(2071814383), StringTable.GetString(2071814514)
    };


    public string GetHint(AssetId id)
    {
        // The flag is checked on every call, so the result follows a switch between keyboard and
        // pad. The pad path needs the id in 0..23; the key path needs it to be a valid index into
        // KeyMappings.PrimaryKeys.
        if (Base.InputState.ms_usingKeyboard)
        {
            return KeyMappings.GetKeyName(KeyMappings.PrimaryKeys[(int)id]);
        }
        else
        {
            return padNames[(int)id];
        }
    }
}; //end of class
