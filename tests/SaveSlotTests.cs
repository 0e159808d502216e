using Xunit;

/// <summary>
/// Save slot names: a saved slot is listed again under the name and date it was saved with.
/// </summary>
public class SaveSlotTests
{
    [Fact]
    public void ASlotNameSplitsBackIntoTheEnteredNameAndItsDate()
    {
        SaveFileInfo saved = new SaveFileInfo(string.Empty, "Hero-1", string.Empty, null, null, PlatformBase.ItemKind.Occupied);
        saved.key = SaveSlotMenu.BuildTimestamp();
        saved.BuildFullName();

        string gametype = string.Empty, version = string.Empty;
        SaveSlotMenu.SplitSaveName(saved.name, ref gametype, ref version);
        SaveFileInfo listed = new SaveFileInfo(saved.name, gametype, version, null, null, PlatformBase.ItemKind.Occupied);

        Assert.Equal("Hero-1", listed.prefix);
        Assert.Equal(saved.key, listed.key);
        Assert.Equal(System.DateTime.Now.Year.ToString("0000"), listed.year);
        Assert.Equal(2, listed.second.Length);
    }
}
