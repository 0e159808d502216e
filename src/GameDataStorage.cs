/*
 * Keeps the game's saved state in static fields and moves it to and from storage through
 * Serializer. GameData is stored as XML; the BinaryState tile map and a per-session file are
 * stored as binary under the slot named by StorageInfo.name. LoadGameData must run before
 * ApplyOptions, SaveVolume, SaveKeyboardConfig, InitOptions or ResetProgress, since they all
 * dereference GameData. StorageInfo must name a slot before any binary load or save.
 */
using System;
using System.IO.IsolatedStorage;
using Base;
using TreasureHunt;

public static class GameDataStorage
{
    public static TreasureHuntData GameData;
    public static SaveFileInfo StorageInfo;
    public static TileMap BinaryState;
    public static IsolatedStorageFile GetUserStore()
    {
        return IsolatedStorageFile.GetUserStoreForDomain();
    }

    public static void LoadGameData()
    {
        Serializer lSerializeUtilities = new Serializer();

        // A null result is treated as a failed load and replaced by fresh data with default
        // options. Either way GameData ends up non-null.
        Object LoadedData = lSerializeUtilities.XmlDeserialize(typeof(TreasureHuntData), glbStrings.glbSaveFileStr, glbStrings.glbSaveFileXmlRoot);

        // If it fails, create new data.
        if (LoadedData == null)
        {
            GameData = new TreasureHuntData();
            GameData.InitOptionsParams();
            return;
        }

        GameData = (TreasureHuntData)LoadedData;
    }

    public static bool SaveFileExists()
    {
        Serializer lSerializeUtilities = new Serializer();

        return lSerializeUtilities.FileExists(glbStrings.glbSaveFileStr, glbStrings.glbLastPlayerSaveStr);
    }

    public static string[] GetRootDirectories()
    {
        Serializer lSerializeUtilities = new Serializer();
        return lSerializeUtilities.GetRootDirectoryNames(glbStrings.glbUsersFeatherStr);
    }
    	
    public static void LoadBinaryState()
    {
        // A new TileMap replaces any earlier state before reading. The deserializer fills this
        // instance in place, because its return value is not used.
        BinaryState = new TileMap();

        Serializer lSerializeUtilities = new Serializer();
        lSerializeUtilities.BinaryDeserialize(BinaryState, StorageInfo.name, glbStrings.glbLastGameSaveStr);
    }
    		
    public static void LoadSession(GardenLevel binaryWritableObj)
    {
        Serializer lSerializeUtilities = new Serializer();
        lSerializeUtilities.BinaryDeserialize(binaryWritableObj, StorageInfo.name, glbStrings.glbLastPlayerSaveStr);
    }
    		
    public static void ApplyOptions()
    {
        VolumeMenuEntry.SetVolume(GameData.Options.Volume);

        KeyMappings.PrimaryKeys = GameData.Options.KeyboardConfiguration;
    }


    public static void DoNothing()
    {
    }

    public static void SaveGameData()
    {
        Serializer lSerializeUtilities = new Serializer();
        lSerializeUtilities.XmlSerialize(GameData, glbStrings.glbSaveFileStr, glbStrings.glbSaveFileXmlRoot);
    }
    		
    public static string SaveSessionAndGetPath(GardenLevel gamerSettings)
    {
        string previousStorage = string.Empty;
        // Remember the current slot name so it can be removed once the session has been written
        // under its new timestamped name.
        if (StorageInfo.name != string.Empty)
        {
            previousStorage = StorageInfo.name;
        }

        // A new timestamp key changes the slot name. If BuildFullName still yields the old name,
        // the old slot is kept, because it is the one just rewritten.
        StorageInfo.key = SaveSlotMenu.BuildTimestamp();
        StorageInfo.BuildFullName();

        // No need to delete the values since they are already properly saved
        if (previousStorage == StorageInfo.name)
        {
            previousStorage = string.Empty;
        }

        // Both files are written before the old slot is deleted, so the earlier save is removed
        // only after the new one exists. For example, moving from slot A to slot B writes both
        // files under B and then deletes A.
        SaveBinaryState();

        SaveSession(gamerSettings);

        if (previousStorage != string.Empty)
        {
            Serializer lSerializeUtilities = new Serializer();

            lSerializeUtilities.TestDeleteDir(previousStorage);
        }

        // Returns the slot prefix, not the full name used for the files.
        return StorageInfo.prefix;
    }

    public static void SaveBinaryState()
    {
        Serializer lSerializeUtilities = new Serializer();
        lSerializeUtilities.BinarySerialize(BinaryState, StorageInfo.name, glbStrings.glbLastGameSaveStr);
    }
    		
    public static void SaveSession(GardenLevel gamerSettings)
    {
        Serializer lSerializeUtilities = new Serializer();
        lSerializeUtilities.BinarySerialize(gamerSettings, StorageInfo.name, glbStrings.glbLastPlayerSaveStr);
    }
    	
    public static void SaveVolume()
    {
        // Copies the live volume into GameData and rewrites the whole XML file; SaveKeyboardConfig
        // does the same for the key mapping.
        GameData.Options.Volume = VolumeMenuEntry.GetVolumeState();
        SaveGameData();
    }

    public static void SaveKeyboardConfig()
    {
        GameData.Options.KeyboardConfiguration = KeyMappings.PrimaryKeys;
        SaveGameData();
    }
    		        		
    public static void InitOptions()
    {
        GameData.InitOptionsParams();
    }

    public static void ResetProgress()
    {
        GameData.ResetGameAndGamerParams();
    }
}
