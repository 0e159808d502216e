/*
 * Saves a new hero's game through the guard's menu, loads it back, and deletes a slot from the
 * slot menu. The first test starts gameplay in an occupied slot and changes the coins, the
 * inventory and a gate. It then triggers the guard's contact and menu key and finds the one
 * directory whose name holds the hero's unique name. It splits that name, plays the slot again and
 * compares the map bytes, coins, inventory, session text and positions. The second test writes a
 * slot directory, opens the slot screen by reflection, walks down to its row and presses the
 * delete key twice, first cancelling and then accepting.
 */
using System;
using System.IO;
using System.Linq;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using PlatformBase;
using Xunit;

/// <summary>
/// Progress goes to a slot directory named after the hero and the time of the save, and an
/// occupied slot's "play" brings the map and the session back.
/// </summary>
public class SaveProgressTests
{
    static Gardener Play(MainGame game, SaveFileInfo slot)
    {
        TreasureHunt.GameplayScreen gameplay;
        return TestGame.StartGameplay(game, slot, out gameplay);
    }

    /// <summary>
    /// The map state is compared as the bytes its own BinaryWrite produces, so any difference in
    /// the written data fails the check.
    /// </summary>
    static byte[] Bytes(IBinaryWritable data)
    {
        MemoryStream stream = new MemoryStream();
        data.BinaryWrite(new BinaryWriter(stream));
        return stream.ToArray();
    }

    static string[] Slots(string prefix)
    {
        // The match is on a substring, so the unique suffix given to each hero's name is what
        // keeps the result to one directory per test.
        return GameDataStorage.GetRootDirectories().Where(d => d.Contains(prefix)).ToArray();
    }

    [Fact]
    public void TheGuardSavesTheGameAndTheSlotsPlayBringsItBack()
    {
        TestGame.Run(game =>
        {
            string name = "Saver" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The look and its name, as the preview screen hands them on.
            Gardener.SaveSession = new ObjectData(1, 2, 3, 0, 0, 0, 0, 0, 0, "Ann");
            Gardener hero = Play(game, new SaveFileInfo(string.Empty, name, string.Empty, null, null, ItemKind.Occupied));
            GardenLevel level = hero.GetCurrentScene();
            hero.SetCoins(321);
            hero.GetInventory().TryAddNewTrait(3);
            // The hero's offset from the left gate is taken before the gate moves, so after
            // loading his position can be checked against the moved gate.
            Vector2 fromGate = new Vector2(hero.WorldPosition.X, hero.WorldPosition.Y) - level.GetLeftGate().LocalPosition;
            level.GetLeftGate().LocalPosition += new Vector2(120, 0);
            // The map is captured after the gate move and before the guard saves, so the bytes
            // after reloading must include the moved gate.
            byte[] map = Bytes(GameDataStorage.BinaryState);
            int traits = hero.GetInventory().GetUsedCount();
            Vector2 gate = level.GetLeftGate().LocalPosition;

            // The hero touches the guard and presses its menu key.
            GuardActor guard = new GuardActor(game.Content, null, hero);
            DynamicMenuManager menus = ServiceLocator.GetDynamicMenuManager();
            // The contact is reported between EnterFrame and EndFrame, as it would be during a
            // game frame, before the key press is handled.
            menus.EnterFrame();
            guard.CurrentContactTrigger.OnContact(hero);
            menus.EndFrame(new GameTime());
            InputState enter = new InputState();
            enter.CurrentKeyboardStates[0] = new KeyboardState(KeyMappings.PrimaryKeys[5]);
            menus.HandleInput(PlayerIndex.One, enter);

            string saved = Assert.Single(Slots(name));
            // The directory just written is also the one storage now names as the current slot.
            Assert.Equal(GameDataStorage.StorageInfo.name, saved);
            Assert.Equal("Your dough: 321 DT", GuardActor.CurrentDescription);

            // The slot list reads the name back, and its play loads the slot.
            string prefix = string.Empty, key = string.Empty;
            // Both parts start empty and are filled from the directory name through the refs, the
            // way the slot list rebuilds a row.
            SaveSlotMenu.SplitSaveName(saved, ref prefix, ref key);
            Gardener back = Play(game, new SaveFileInfo(saved, prefix, key, null, null, ItemKind.Occupied));
            Assert.Equal(map, Bytes(GameDataStorage.BinaryState));
            Assert.Equal(321, back.GetCoins());
            Assert.Equal(traits, back.GetInventory().GetUsedCount());
            Assert.Equal("Ann", Gardener.GetSaveSession().GetDescriptionText());
            Assert.Equal(gate, back.GetCurrentScene().GetLeftGate().LocalPosition);
            Assert.Equal(gate + fromGate, new Vector2(back.WorldPosition.X, back.WorldPosition.Y));

            // Saving again writes the slot under the new time and only then drops the old
            // directory: one directory is left, with both files, even within the same second.
            System.Threading.Thread.Sleep(1100);
            GameDataStorage.SaveSessionAndGetPath(back.GetCurrentScene());
            GameDataStorage.SaveSessionAndGetPath(back.GetCurrentScene());
            string again = Assert.Single(Slots(name));
            Assert.NotEqual(saved, again);
            // The pattern lists the files inside the new slot directory, and two must be there.
            Assert.Equal(2, GameDataStorage.GetUserStore().GetFileNames(again + "/*").Length);
            new Serializer().TestDeleteDir(again);
        });
    }

    [Fact]
    public void DeletingASlotAsksThenRemovesItsDirectoryAndItsRow()
    {
        TestGame.Run(game =>
        {
            // BuildFullName composes the directory name into slot.name from the prefix and the
            // timestamp; that name is used for the file and for every later lookup.
            SaveFileInfo slot = new SaveFileInfo(string.Empty, "Gone" + Guid.NewGuid().ToString("N").Substring(0, 8), SaveSlotMenu.BuildTimestamp(), null, null, ItemKind.Occupied);
            slot.BuildFullName();
            new Serializer().BinarySerialize(new ItemContainer(10), slot.name, glbStrings.glbLastPlayerSaveStr);

            ScreenManager manager = GameStateManagementGame.screenManager;
            foreach (GameScreen screen in manager.GetScreens())
                manager.RemoveScreen(screen);
            GameScreen slots = (GameScreen)Activator.CreateInstance(typeof(MainGame).Assembly.GetType("MainMenuScreen2"),
                PlayerIndex.One, new GridMenuLayouter(1, 100, 100, ScreenLayout.ScreenCenter));
            manager.AddScreen(slots, PlayerIndex.One);
            // The row list is kept as a live reference, so the later checks see the removal made
            // by the screen itself.
            MenuItemList rows = ((SaveSlotMenu)slots.GetType().GetMethod("GetMenu").Invoke(slots, null)).GetItems();
            int count = rows.GetCount();
            // The index of the test's row among the raw items sets how many Down presses reach it.
            int index = Array.FindIndex(rows.GetRawItems(), r => r.GetSaveData().name == slot.name);
            for (int i = 0; i < index; i++)
                slots.HandleInput(TestGame.Press(Keys.Down));

            // Cancel keeps the slot; accept deletes it.
            slots.HandleInput(TestGame.Press(KeyMappings.PrimaryKeys[18]));
            // The newest screen is the confirmation opened by the delete key; Escape closes it
            // without deleting.
            manager.GetScreens().Last().HandleInput(TestGame.Press(Keys.Escape));
            Assert.Contains(slot.name, GameDataStorage.GetRootDirectories());
            slots.HandleInput(TestGame.Press(KeyMappings.PrimaryKeys[18]));
            manager.GetScreens().Last().HandleInput(TestGame.Press(Keys.Enter));

            Assert.DoesNotContain(slot.name, GameDataStorage.GetRootDirectories());
            Assert.Equal(count - 1, rows.GetCount());
            // Only the first GetCount entries of the raw array are live rows, so the check is
            // limited to them.
            Assert.DoesNotContain(rows.GetRawItems().Take(rows.GetCount()), r => r.GetSaveData().name == slot.name);
            // The context menu follows to the row now selected.
            DynamicMenu context = (DynamicMenu)slots.GetType().GetMethod("GetContextMenu").Invoke(slots, null);
            Assert.NotEqual(slot.name, ((SaveSlotMenuItem)context.Object).GetSaveData().name);
            manager.RemoveScreen(slots);
        });
    }
}
