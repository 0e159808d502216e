/*
 * Represents one save slot in a menu, showing its details and offering actions that depend on
 * whether the slot is occupied, partial or empty. CreateMenu chooses one of three shared secondary
 * menus by slot kind, and their callbacks receive this item back boxed as an IDescriptible.
 * Deletion goes through a confirmation screen: the request callback parks the slot's path, list
 * and index in static fields, and the Accepted handler reads them later. Creating a new save opens
 * a preview screen and a name-entry screen, whose completion callback writes a new save record
 * into GameDataStorage.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Base;
using PlatformBase;

public struct SaveSlotMenuItem : IMenuProvider, IDescriptible, IDescriptibleBase
{
	SaveFileInfo	saveData;
	/// <summary>
	/// The static pending fields carry one delete request to DeleteSaveDirectory, and a second
	/// request made before confirmation replaces the first.
	/// </summary>
	public static string pendingDeletePath;
	public static MenuItemList pendingSaveSlot;
	public static int pendingSlotIndex;
	/// <summary>
	/// mode starts at -1 and is read back as the slot's index in its list when deleting, so SetMode
	/// must give it the entry's real position first.
	/// </summary>
	int		mode;

	public SaveSlotMenuItem(SaveFileInfo info)
	{
		this.saveData = info;
		this.mode = -1;
	}
	public static string DefaultTitle = StringTable.Get(2071820265);
	public static string AlternateTitle = StringTable.Get(2071820265);
	public static int MaxNameLength = 32;
	private static int detailsOffsetX = 225;

	/// <summary>
	/// Occupied slots offer play and remove, and each action receives this item as its description
	/// argument.
	/// </summary>
	public static SecondaryMenuItem OccupiedSlotMenu =
		new SecondaryMenuItem(
			ServiceLocator.GetDynamicMenuManager(),
			StringTable.Get(2071820063),
			StringTable.Get(2071820040),
			new MenuAction(PlayUnlistedCallBack),
			new MenuAction(RemoveUnlistedCallBack));

	/// <summary>
	/// Partial slots offer only the new-save action.
	/// </summary>
	public static SecondaryMenuItem PartialSlotMenu =
		new SecondaryMenuItem(
			ServiceLocator.GetDynamicMenuManager(),
			StringTable.Get(2071820039),
			null,
			new MenuAction(NewSaveCallBack),
			null);

	/// <summary>
	/// Empty slots get a menu with no labels or actions.
	/// </summary>
	public static SecondaryMenuItem EmptySlotMenu =
		new SecondaryMenuItem(ServiceLocator.GetDynamicMenuManager(), null, null, null, null);

	private static string noDescription = String.Empty;
	private static string emptySlotDescription = StringTable.Get(2071820081);

	public IObjectDescription GetGenericDescription()
	{
		// Only empty slots get description text; every other kind gets noDescription.
		IObjectDescription description = new ThemeAssets
		{
			BodyFont = TreasureHunt.GameplayScreen.ms_frontEndTitleFont,
			TitleFont = TreasureHunt.GameplayScreen.ms_frontEndFont,
			Background = TreasureHunt.GameplayScreen.ms_frontEndBackTextureLoading,
			Frame = ServiceLocator.GetContentManager().Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.LevelFrame)),
			ButtonImage = TreasureHunt.GameplayScreen.ms_buttonB,
			Icon = TreasureHunt.GameplayScreen.ms_buttonX,
			Cursor = ServiceLocator.GetContentManager().Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.Cursor)),
			Description = this.GetSaveData().kind == ItemKind.Empty ? emptySlotDescription : noDescription
		};
		return description;
	}

	/// <summary>
	/// Gets the thumbnail texture for this level
	/// </summary>
	/// <returns></returns>
	public Texture2D GetThumbnail()
	{
		return null;
	}

	public Texture2D GetThumbnailBackground()
	{
		return null;
	}

	public int GetLayer()
	{
		return 0;
	}

	public void DrawSpecificDetails(ref Vector2 position, SpriteBatch spriteBatch, SpriteFont theFont)
	{
		// Only occupied slots draw anything. position is passed by reference, so the 90-pixel move
		// down stays visible to the caller, and the text sits detailsOffsetX (225) pixels to the
		// right of it.
		if(this.GetSaveData().kind == ItemKind.Occupied)
		{
			string date = this.GetSaveData().month + StringTable.Get(2071815303)
				+ this.GetSaveData().day + StringTable.Get(2071815303)
				+ this.GetSaveData().year;
			string time = this.GetSaveData().hour + StringTable.Get(2071822123)
				+ this.GetSaveData().minute + StringTable.Get(2071822123)
				+ this.GetSaveData().second;

			position.Y = position.Y + 90;
			spriteBatch.DrawString(theFont, StringTable.Get(2071820128) + date + StringTable.Get(2071819920) + time,
				new Vector2(position.X + detailsOffsetX, position.Y),
					Color.White, 0, Vector2.Zero, DescriptionMenuItem.textScale, SpriteEffects.None, 0);
		}
	}

	public DynamicMenu CreateMenu(Gardener player, MenuContext context1, MenuContext context2)
	{
		// Partial is tested before Empty, and any other kind, including Occupied, gets the
		// occupied menu.
		if(this.GetSaveData().kind == ItemKind.Partial)
		{
			return PartialSlotMenu;
		}
		if(this.GetSaveData().kind == ItemKind.Empty)
		{
			return EmptySlotMenu;
		}
		return OccupiedSlotMenu;
	}

	public void SetMode(int newMode)
	{
		this.mode = newMode;
	}
	public int GetMode() {return this.mode;}

	public Texture2D GetIcon() { return null; }
	public Texture2D GetIconBackground() { return null; }

	public string GetDescriptionText()
	{
		// Occupied slots show their stored prefix, empty slots show AlternateTitle, and any other
		// kind shows DefaultTitle.
		if(this.GetSaveData().kind == ItemKind.Occupied)
			return this.GetSaveData().prefix;
		if(this.GetSaveData().kind == ItemKind.Empty)
			return AlternateTitle;
		return DefaultTitle;
	}

	public int GetSellValue() { return 0; }
	public int GetPrice() { return 0; }

	private static void PlayUnlistedCallBack(PlayerIndex? pI, IDescriptible Description,
									   HeroBase player)
	{
		// The unboxing cast needs Description to be a SaveSlotMenuItem, and pI must have a value
		// because pI.Value is read below.
		SaveSlotMenuItem entry = (SaveSlotMenuItem)Description;
		ScreenManager screenManager = entry.GetSaveData().screenManager;

		// Gameplay starts from the slot's own save record, on the screen manager stored with that
		// record.
		MainMenuScreen2.StartGameplay(screenManager, null, new PlayerIndexEventArgs(pI.Value), entry.GetSaveData());
	}

	private static void RemoveUnlistedCallBack(PlayerIndex? pI, IDescriptible Description,
								   HeroBase player)
	{
		SaveSlotMenuItem entry = (SaveSlotMenuItem)Description;

		SaveSlotMenuItem.pendingDeletePath = entry.GetSaveData().name;
		SaveSlotMenuItem.pendingSaveSlot = entry.GetSaveData().list;
		// The slot index comes from GetMode, so mode must hold the entry's position in list.
		SaveSlotMenuItem.pendingSlotIndex = entry.GetMode();

		ScreenManager screenManager = entry.GetSaveData().screenManager;

		MessageMenuScreen deleteFileMsg = new MessageMenuScreen(StringTable.Get(2071819917),
													   StringTable.Get(2071792861));
		// Nothing is deleted until the player accepts; DeleteSaveDirectory then reads the static
		// fields set above.
		deleteFileMsg.Accepted += new EventHandler<PlayerIndexEventArgs>(DeleteSaveDirectory);

		screenManager.AddScreen(deleteFileMsg, pI);
	}

	public static void DeleteSaveDirectory(object sender, PlayerIndexEventArgs e)
	{
		Serializer savestream = new Serializer();
		// The directory is deleted first, then the entry is removed from the stored list at the
		// stored index.
		savestream.TestDeleteDir(pendingDeletePath);

		pendingSaveSlot.RemoveAt(pendingSlotIndex);
	}

	private static void NewSaveCallBack(PlayerIndex? pI, IDescriptible Description,
								   HeroBase player)
	{
		SaveSlotMenuItem entry = (SaveSlotMenuItem)Description;
		ScreenManager screenManager = entry.GetSaveData().screenManager;

		IMenuEntriesLayouter layouter = new GridMenuLayouter(6, 150, 150, ScreenLayout.ScreenCenter);
		// The preview screen is pushed first, and the name-entry screen is then pushed on top of
		// it through the dynamic menu manager's screen manager.
		screenManager.AddScreen(new MenuPreviewScreen(Difficulty.Easy, layouter), pI);

		string defaultName = StringTable.Get(2071819987);
		ServiceLocator.GetDynamicMenuManager().ScreenManager.AddScreen(
			new VersionInfo(StringTable.Get(2071792861),
							StringTable.Get(2071794161),
							StringTable.Get(2071819980),
							StringTable.Get(2071820031),
							defaultName,
							new AsyncCallback(ApplyEnteredName)),
			pI);
	}

	public static void ApplyEnteredName(IAsyncResult result)
	{
		// The validated text is read from a static on VersionInfo, not from result.
		string enteredName = VersionInfo.ms_currentStringValidated;
		lock (MenuPreviewScreen.syncRoot)
		{
			// A null value becomes an empty name, and CorrectString then limits the name to
			// MaxNameLength (32).
			if (enteredName == null)
			{
				enteredName = String.Empty;
			}
			Helper.CorrectString(ref enteredName, MaxNameLength);
			// The new record is always marked Occupied, and SeedText is then copied from its
			// prefix.
			GameDataStorage.StorageInfo = new SaveFileInfo(String.Empty, enteredName, String.Empty, null, null, ItemKind.Occupied);
			lock (GameTuning.SeedText)
			{
				GameTuning.SeedText = GameDataStorage.StorageInfo.prefix;
			}
			// IsSelected is set last, inside the same lock on syncRoot, so readers that also lock
			// it see the new StorageInfo and SeedText together with the flag.
			MenuPreviewScreen.syncRoot.IsSelected = true;
		}
	}

	public SaveFileInfo GetSaveData()
	{
		return saveData;
	}

	public void SetSaveData(SaveFileInfo info)
	{
		saveData = info;
	}
}
