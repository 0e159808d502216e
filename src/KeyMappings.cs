/*
 * Holds the 24 current key bindings, a copy of their defaults, a table of keys that can be shown
 * by name, and helpers for capturing a new binding. ReadPressedKey scans letters, special keys, F
 * keys, digits and then numpad keys for one pressed this frame but not the last. Through index it
 * reports where that key sits in ms_nameableKeys, so its name can be looked up. IsKeyTaken checks
 * a candidate against the remappable bindings, and RestoreDefaultKeys copies the defaults back.
 */
using Microsoft.Xna.Framework.Input;

public static class KeyMappings
{
    /// <summary>
    /// Current bindings by slot. The last ms_reservedKeyCount (8) slots are skipped by IsKeyTaken.
    /// Must stay the same length as DefaultKeys.
    /// </summary>
    public static Keys[] PrimaryKeys = new Keys[]
    {
        Keys.Up, Keys.Down, Keys.Left, Keys.Right, Keys.Space, Keys.Enter, Keys.M, Keys.I,
        Keys.D, Keys.LeftAlt, Keys.R, Keys.F1, Keys.F2, Keys.F3, Keys.F4, Keys.Tab,
        Keys.Escape, Keys.Escape, Keys.D, Keys.Enter, Keys.C, Keys.R, Keys.H, Keys.P
    };

    /// <summary>
    /// Copied entry by entry into PrimaryKeys by RestoreDefaultKeys, so PrimaryKeys keeps its own
    /// array instance.
    /// </summary>
    public static Keys[] DefaultKeys = new Keys[]
    {
        Keys.Up, Keys.Down, Keys.Left, Keys.Right, Keys.Space, Keys.Enter, Keys.M, Keys.I,
        Keys.D, Keys.LeftAlt, Keys.R, Keys.F1, Keys.F2, Keys.F3, Keys.F4, Keys.Tab,
        Keys.Escape, Keys.Escape, Keys.D, Keys.Enter, Keys.C, Keys.R, Keys.H, Keys.P
    };

    /// <summary>
    /// Indexed in step with KeyNames: 26 letters, 13 special keys, 12 function keys, 10 digits, 10
    /// numpad keys, then 8 more entries, 79 in all. ReadSpecialKey reads entries 26 through 38
    /// directly, so reordering the first 39 entries changes which keys it finds.
    /// </summary>
    static Keys[] ms_nameableKeys = new Keys[]
    {
        Keys.A, Keys.B, Keys.C, Keys.D, Keys.E, Keys.F, Keys.G, Keys.H, Keys.I, Keys.J, Keys.K, Keys.L, Keys.M,
        Keys.N, Keys.O, Keys.P, Keys.Q, Keys.R, Keys.S, Keys.T, Keys.U, Keys.V, Keys.W, Keys.X, Keys.Y, Keys.Z,
        Keys.Up, Keys.Down, Keys.Left, Keys.Right, Keys.Space, Keys.Tab, Keys.Enter, Keys.Back,
        Keys.LeftControl, Keys.RightControl, Keys.LeftShift, Keys.RightShift, Keys.LeftAlt,
        Keys.F1, Keys.F2, Keys.F3, Keys.F4, Keys.F5, Keys.F6, Keys.F7, Keys.F8, Keys.F9, Keys.F10, Keys.F11, Keys.F12,
        Keys.D0, Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.D6, Keys.D7, Keys.D8, Keys.D9,
        Keys.NumPad0, Keys.NumPad1, Keys.NumPad2, Keys.NumPad3, Keys.NumPad4, Keys.NumPad5, Keys.NumPad6, Keys.NumPad7, Keys.NumPad8, Keys.NumPad9,
        Keys.Escape, Keys.Escape, Keys.D, Keys.Enter, Keys.C, Keys.R, Keys.H, Keys.T
    };

    /// <summary>
    /// Display name for each ms_nameableKeys entry at the same index. Both arrays hold 79 entries
    /// and must stay aligned.
    /// </summary>
    public static string[] KeyNames = new string[]
    {
        StringTable.GetString(2071822115), StringTable.GetString(2071822204), StringTable.GetString(2071814562), StringTable.GetString(2071815802),
        StringTable.GetString(2071821961), StringTable.GetString(2071821986), StringTable.GetString(2071822079), StringTable.GetString(2071814655),
        StringTable.GetString(2071815713), StringTable.GetString(2071821832), StringTable.GetString(2071821861), StringTable.GetString(2071821950),
        StringTable.GetString(2071815700), StringTable.GetString(2071820683), StringTable.GetString(2071820708), StringTable.GetString(2071820785),
        StringTable.GetString(2071820554), StringTable.GetString(2071816143), StringTable.GetString(2071820583), StringTable.GetString(2071814408),
        StringTable.GetString(2071820656), StringTable.GetString(2071820429), StringTable.GetString(2071820454), StringTable.GetString(2071820531),
        StringTable.GetString(2071820300), StringTable.GetString(2071820377),
        StringTable.GetString(2071820402), StringTable.GetString(2071821198), StringTable.GetString(2071821276), StringTable.GetString(2071821290),
        StringTable.GetString(2071815267), StringTable.GetString(2071815929), StringTable.GetString(2071815848), StringTable.GetString(2071821115),
        StringTable.GetString(2071821132), StringTable.GetString(2071821132), StringTable.GetString(2071820954), StringTable.GetString(2071820954),
        StringTable.GetString(2071820971),
        StringTable.GetString(2071815960), StringTable.GetString(2071815988), StringTable.GetString(2071816000), StringTable.GetString(2071815836),
        StringTable.GetString(2071820998), StringTable.GetString(2071820818), StringTable.GetString(2071820846), StringTable.GetString(2071820922),
        StringTable.GetString(2071819670), StringTable.GetString(2071819682), StringTable.GetString(2071819761), StringTable.GetString(2071819532),
        StringTable.GetString(2071819611), StringTable.GetString(2071819636), StringTable.GetString(2071819393), StringTable.GetString(2071819482),
        StringTable.GetString(2071819511), StringTable.GetString(2071819264), StringTable.GetString(2071819357), StringTable.GetString(2071819382),
        StringTable.GetString(2071820163), StringTable.GetString(2071820252),
        StringTable.GetString(2071819611), StringTable.GetString(2071819636), StringTable.GetString(2071819393), StringTable.GetString(2071819482),
        StringTable.GetString(2071819511), StringTable.GetString(2071819264), StringTable.GetString(2071819357), StringTable.GetString(2071819382),
        StringTable.GetString(2071820163), StringTable.GetString(2071820252),
        StringTable.GetString(2071814551), StringTable.GetString(2071814551), StringTable.GetString(2071815802), StringTable.GetString(2071815848),
        StringTable.GetString(2071814562), StringTable.GetString(2071816143), StringTable.GetString(2071814655), StringTable.GetString(2071814408)
    };

    static int ms_letterKeyCount = 26;
    static int ms_functionKeyCount = 12;
    static int ms_digitKeyCount = 10;
    static int ms_numPadKeyCount = 10;
    static int ms_specialKeyCount = 13;
    static int ms_reservedKeyCount = 8;

    public static void Reset()
    {
    }

    public static string GetKeyName(Keys key)
    {
        // Returns the name at the first matching index, so a key listed twice is always named by
        // its earlier entry. Keys not listed give null.
        for (int i = 0; i < ms_nameableKeys.Length; i++)
        {
            if (ms_nameableKeys[i] == key)
            {
                return KeyNames[i];
            }
        }
        return null;
    }

    public static Keys ReadPressedKey(KeyboardState current, KeyboardState previous, ref int index)
    {
        // index counts every key checked before the hit. Groups are scanned in ms_nameableKeys
        // order, so index ends equal to the hit's position there. Example, pressing F3: 26 letters
        // and 13 specials pass, then F1 and F2, giving 41, which is the index of F3.
        index = 0;

        Keys key = ReadKeyRange(Keys.A, ms_letterKeyCount, current, previous, ref index);
        if (key != Keys.Escape)
            return key;

        key = ReadSpecialKey(current, previous, ref index);
        if (key != Keys.Escape)
            return key;

        key = ReadKeyRange(Keys.F1, ms_functionKeyCount, current, previous, ref index);
        if (key != Keys.Escape)
            return key;

        key = ReadKeyRange(Keys.D0, ms_digitKeyCount, current, previous, ref index);
        if (key != Keys.Escape)
            return key;

        key = ReadKeyRange(Keys.NumPad0, ms_numPadKeyCount, current, previous, ref index);
        if (key != Keys.Escape)
            return key;

        // Keys.Escape doubles as the nothing-pressed result, so Escape itself can never be
        // captured here. In that case index ends at 71.
        return Keys.Escape;
    }

    static Keys ReadSpecialKey(KeyboardState current, KeyboardState previous, ref int index)
    {
        for (int i = ms_letterKeyCount; i < ms_letterKeyCount + ms_specialKeyCount; i++)
        {
            Keys key = ms_nameableKeys[i];
            // A key counts only on the frame it goes from up to down, so a held key is reported
            // once.
            if (current.IsKeyDown(key) && !previous.IsKeyDown(key))
            {
                return key;
            }
            index++;
        }
        return Keys.Escape;
    }

    static Keys ReadKeyRange(Keys first, int count, KeyboardState current, KeyboardState previous, ref int index)
    {
        for (int i = 0; i < count; i++)
        {
            // Relies on consecutive enum values from first, which XNA's Keys has for A to Z, F1 to
            // F12, D0 to D9 and NumPad0 to NumPad9.
            Keys key = (Keys)((int)first + i);
            if (current.IsKeyDown(key) && !previous.IsKeyDown(key))
            {
                return key;
            }
            // Incremented only after a miss, so on a hit index points at the key just found.
            index++;
        }
        return Keys.Escape;
    }

    public static bool IsKeyTaken(Keys key, int index)
    {
        bool taken = false;
        // Only the first 16 slots are checked, so a key bound only to a reserved slot is never
        // reported as taken.
        for (int i = 0; i < PrimaryKeys.Length - ms_reservedKeyCount; i++)
        {
            // A key equal to slot index's own binding is never taken, even if another slot also
            // holds it. Example: Keys.M with index 6 (bound to M) gives false. With index 0 it
            // gives true, because slot 6 holds M. index must be a valid slot or the read throws.
            if (key == PrimaryKeys[i] && key != PrimaryKeys[index])
            {
                taken = true;
            }
        }
        return taken;
    }

    public static void RestoreDefaultKeys()
    {
        for (int i = 0; i < PrimaryKeys.Length; i++)
        {
            PrimaryKeys[i] = DefaultKeys[i];
        }
    }
}
