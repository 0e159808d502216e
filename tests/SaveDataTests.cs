/*
 * Two round trips through the static storage. Options changed on a fresh data object are saved,
 * the object is dropped, and a reload must bring back the volume, one key binding and a 24-entry
 * key table. A container with two added entries is written into a named slot directory, read into
 * an empty container, and the directory is then deleted.
 */
using Base;
using Microsoft.Xna.Framework.Input;
using TreasureHunt;
using Xunit;

/// <summary>
/// The options file and binary save files go through the serializer and come back unchanged.
/// </summary>
public class SaveDataTests
{
    [Fact]
    public void OptionsAreWrittenAndReadBack()
    {
        GameDataStorage.GameData = new TreasureHuntData();
        GameDataStorage.GameData.InitOptionsParams();
        GameDataStorage.GameData.Options.Volume = VolumeStates.Off;
        GameDataStorage.GameData.Options.KeyboardConfiguration[4] = Keys.Q;
        GameDataStorage.SaveGameData();

        // Setting the data to null before loading ensures the checked values come from the file,
        // not from the object still in memory.
        GameDataStorage.GameData = null;
        GameDataStorage.LoadGameData();

        Assert.Equal(VolumeStates.Off, GameDataStorage.GameData.Options.Volume);
        Assert.Equal(Keys.Q, GameDataStorage.GameData.Options.KeyboardConfiguration[4]);
        Assert.Equal(24, GameDataStorage.GameData.Options.KeyboardConfiguration.Length);
    }

    [Fact]
    public void ABinaryFileInASlotDirectoryRoundTripsAndTheDirectoryIsDeleted()
    {
        Serializer serializer = new Serializer();
        ItemContainer written = new ItemContainer(10);
        written.TryAddNewTrait(3);
        written.TryAddNewRelic(7);
        serializer.BinarySerialize(written, "SlotTest", "Item.bin");
        Assert.Contains("SlotTest", serializer.GetRootDirectoryNames("*"));

        ItemContainer read = new ItemContainer();
        serializer.BinaryDeserialize(read, "SlotTest", "Item.bin");
        // The directory is deleted before the asserts, so a failing check still leaves no slot
        // behind.
        serializer.TestDeleteDir("SlotTest");

        Assert.Equal(written.GetUsedCount(), read.GetUsedCount());
        Assert.Equal(2, read.GetUsedCount());
        Assert.Equal(7, read.GetRelics()[0].SlotIndex());
        Assert.DoesNotContain("SlotTest", serializer.GetRootDirectoryNames("*"));
    }
}
