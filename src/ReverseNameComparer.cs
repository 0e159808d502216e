#region File Description
//-----------------------

#endregion

#region Defines
#endregion

#region Using Directives
using System.Collections.Generic;
#endregion

/// <summary>
/// Orders save slots by name, descending.
/// </summary>
public sealed class ReverseNameComparer : Comparer<SaveSlotMenuItem>
{
    public ReverseNameComparer()
    {
    }

    /// <summary>
    /// Returns -1, 0 or 1 with the sign reversed instead of negating the result, so any int
    /// string.Compare returns works. Example: names "A" and "B" give 1, so "B" sorts first.
    /// </summary>
    public override int Compare(SaveSlotMenuItem x, SaveSlotMenuItem y)
    {
        int result = string.Compare(x.GetSaveData().name, y.GetSaveData().name);
        if (result > 0)
        {
            return -1;
        }
        if (result < 0)
        {
            return 1;
        }
        return 0;
    }
}
