/*
 * A two-byte value item. The first byte is its kind, used as the GemType and as the index into the
 * thumbnail and description tables. The second byte is a 0 to 100 amount that scales the item
 * between a minimum and a maximum cost. The struct serializes behind a leading stamp, supplies
 * menu and detail drawing data, and maps a pair of menu contexts to a shared static menu. The
 * static actions move the item between the inventory, the level spawner and the tile inventory,
 * sell it, or consume it for energy. As a struct, each copy keeps its own selection index and
 * cached item.
 */
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

using System.IO;

using Base;
using PlatformBase;
using TreasureHunt;

public struct ShopItem : IMenuProvider, ILookupProvider, IBinaryWritable, IDescriptible
{
	BytePair m_data;
	int m_currentSelectionIndex;
	PlatformItem m_item;

	public ShopItem(BytePair data)
	{
		m_data = data;
		// -1 means no slot has been set. The menu actions pass GetMode to
		// RemoveCharmByGlobalIndex, so SetMode must run before they do.
		m_currentSelectionIndex = -1;
		m_item = null;
	}

	/// <summary>
	/// Written as a header before each item. BinaryRead reads it back and discards it.
	/// </summary>
	private static int m_stamp = 0;
	private static int PercentageOffsetX = 330;
	private static int EffectValueOffsetX = 220;

	#region IBinaryWrite Members

	public void BinaryWrite(BinaryWriter binaryWriter)
	{
		// The order is stamp, then data. BinaryRead must read in the same order.
		binaryWriter.Write(m_stamp);
		m_data.BinaryWrite(binaryWriter);
	}

	public void BinaryRead(BinaryReader binaryReader)
	{
		binaryReader.ReadInt32();
		m_data = new BytePair();
		m_data.BinaryRead(binaryReader);
	}
	#endregion

	#region ILookupProvider Members

	public PlatformItem GetItem(GamePoolLoader loader)
	{
		// Caches the result in this copy. GetItem() returns null on any copy where this overload
		// has not run, and the cast throws if the loaded object is not a SellZone.
		return m_item = (SellZone)loader.GetLockObject(110);
	}

	public PlatformItem GetItem()
	{
		return m_item;
	}

	#endregion

	#region IDescriptible Members

	public IObjectDescription GetGenericDescription()
	{
		return new ThemeAssets()
		{
			TitleFont = GameplayScreen.ms_frontEndFont,
			BodyFont = GameplayScreen.ms_frontEndTitleFont,
			Background = GameplayScreen.ms_frontEndBackTextureSelection,
			Frame = GameplayScreen.ms_buttonA,
			ButtonImage = GameplayScreen.ms_buttonB,
			Icon = GameplayScreen.ms_buttonX,
			Cursor = GameplayScreen.ms_buttonY,

			Title = GetItemKind().ToString() + "Treasure",
			Description = "Something big from the past.",
		};
	}

	public Texture2D GetThumbnail()
	{
		// FirstByte indexes the ten ThumbnailPaths, so a kind of 10 or more throws.
		return ServiceLocator.GetContentManager().Load<Texture2D>(ThumbnailPaths[(int)m_data.FirstByte]);
	}

	public Texture2D GetThumbnailBackground()
	{
		return ServiceLocator.GetContentManager().Load<Texture2D>(@"Art\SelectedImageTempled_menu");
	}

	public void DrawSpecificDetails(ref Vector2 smallTitlePos, SpriteBatch spriteBatch, SpriteFont font)
	{
		// Two text lines are placed 90 and then another 53 pixels below the incoming position. The
		// caller's position moves too, because it is passed by ref.
		smallTitlePos.Y += 90f;
		spriteBatch.DrawString(font,
			"Golds: " + GetCount().ToString(),
			new Vector2(smallTitlePos.X + PercentageOffsetX, smallTitlePos.Y),
			Color.White, 0.0f, Vector2.Zero, DescriptionMenuItem.textScale, SpriteEffects.None, 0f);
		smallTitlePos.Y += 53f;
		spriteBatch.DrawString(font,
			"Healing Crystal: " + this.GetTotalValue().ToString() + " HP",
			new Vector2(smallTitlePos.X + EffectValueOffsetX, smallTitlePos.Y),
			Color.White, 0.0f, Vector2.Zero, DescriptionMenuItem.textScale, SpriteEffects.None, 0f);
	}

	public int GetLayer()
	{
		// Needs m_item set by GetItem(loader) on this copy first. Otherwise the null cast leads to
		// a NullReferenceException when Layer is read.
		return ((Drawable)GetItem()).Layer;
	}

	#endregion
	#region IMenuProvider Members

	/// <summary>
	/// Inventory gives BuyMenu whatever the state. Storage gives EquipMenu or PurchaseMenu for an
	/// Inventory or Storage state. Shop gives SellMenu or CloseMenu for an Inventory or Shop state.
	/// Any other pair gives null.
	/// </summary>
	public DynamicMenu CreateMenu(Gardener hero, MenuContext level, MenuContext state)
	{
		switch (level)
		{
			case MenuContext.Inventory:
				return BuyMenu;
			case MenuContext.Storage:
				switch (state)
				{
					case MenuContext.Inventory:
						return EquipMenu;
					case MenuContext.Storage:
						return PurchaseMenu;
					default: return null;
				}
			case MenuContext.Shop:
				switch (state)
				{
					case MenuContext.Inventory:
						return SellMenu;
					case MenuContext.Shop:
						return CloseMenu;
					default: return null;
				}
		}

		return null;
	}

	public void SetMode(int index)
	{
		m_currentSelectionIndex = index;
	}

	public int GetMode()
	{
		return m_currentSelectionIndex;
	}

	public Texture2D GetIcon()
	{
		return ServiceLocator.GetContentManager().Load<Texture2D>("Art/CircleTemple_menu");
	}
	public Texture2D GetIconBackground()
	{
		return ServiceLocator.GetContentManager().Load<Texture2D>("Art/CircleTempleMain_menu");
	}

	public string GetDescriptionText()
	{
		return GetItemKind().ToString() + "Treasure";
	}

	public int GetSellValue()
	{
		int min = GameTuning.GetDisplayCost(m_data.FirstByte, StatKind.Minimum);
		int max = GameTuning.GetDisplayCost(m_data.FirstByte, StatKind.Maximum);
		int value = m_data.SecondByte;
		// Example: min 100, max 300 and a second byte of 50 give 100 + 0.5 * 200 = 200. The result
		// is truncated toward zero.
		return (int)(min + value / 100f * (max - min));
	}
	public int GetPrice()
	{
		return 0;
	}
	public int GetTotalValue()
	{
		// The sell value scaled by the rate bonus and truncated. For example, 200 with a bonus of
		// 1.5 gives 300.
		return (int)(GetSellValue() * GameTuning.GetRateBonus());
	}
	#endregion

	/// <summary>
	/// Adds the item to the inventory first and removes it from the level's left spawner only on
	/// success, so a full inventory leaves the spawner unchanged.
	/// </summary>
	private static void Equip(PlayerIndex? index, IDescriptible descr, HeroBase hero)
	{
		ItemContainer inventory = ((Gardener)hero).GetInventory();

		if (inventory.TryAddCharm((ShopItem)descr))
		{
			GardenLevel level = ((Gardener)hero).GetCurrentScene();
			ItemContainer spawner = level.GetLeftSpawner();
			spawner.RemoveCharmByGlobalIndex(((ShopItem)descr).GetMode());
			MusicPlayer.Audio.PlaySoundEffect(45);
		}
		else
		{
			MusicPlayer.Audio.PlaySoundEffect(68);
		}
	}
	/// <summary>
	/// The reverse of Equip: the item goes into the spawner first and leaves the inventory only if
	/// that add succeeded.
	/// </summary>
	private static void Drop(PlayerIndex? index, IDescriptible descr, HeroBase hero)
	{
		GardenLevel level = ((Gardener)hero).GetCurrentScene();
		ItemContainer spawner = level.GetLeftSpawner();
		if (spawner.TryAddCharm((ShopItem)descr))
		{
			ItemContainer inventory = ((Gardener)hero).GetInventory();
			inventory.RemoveCharmByGlobalIndex(((ShopItem)descr).GetMode());
			MusicPlayer.Audio.PlaySoundEffect(45);
		}
		else
		{
			MusicPlayer.Audio.PlaySoundEffect(68);
		}
	}
	/// <summary>
	/// Has no capacity check. It always credits the sell value (without the rate bonus) and then
	/// removes the item by its mode index.
	/// </summary>
	private static void Sell(PlayerIndex? index, IDescriptible descr, HeroBase hero)
	{
		ShopItem tree = (ShopItem)descr;
		Gardener h = (Gardener)hero;
		h.SetCoins(h.GetCoins() + tree.GetSellValue());
		ItemContainer inventory = h.GetInventory();
		inventory.RemoveCharmByGlobalIndex(tree.GetMode());
	}
	/// <summary>
	/// Removes the item first, then adds its bonus-scaled total value to energy and increments the
	/// hero's R counter.
	/// </summary>
	private static void Consume(PlayerIndex? index, IDescriptible descr, HeroBase hero)
	{
		ShopItem tree = (ShopItem)descr;
		Gardener h = (Gardener)hero;
		ItemContainer inventory = h.GetInventory();
		inventory.RemoveCharmByGlobalIndex(tree.GetMode());
		h.SetEnergy(h.GetEnergy() + tree.GetTotalValue());
		MusicPlayer.Audio.PlaySoundEffect(63);
		h.SetCounterR(h.GetCounterR() + 1);
	}
	private static void Place(PlayerIndex? index, IDescriptible descr, HeroBase hero)
	{
		ShopItem tree = (ShopItem)descr;
		Gardener h = (Gardener)hero;
		ItemContainer inventory = h.GetInventory();
		// The item is removed only after the add succeeded, so a refused item stays.
		if (h.GetTileInventory().TryAddCharm(tree))
		{
			inventory.RemoveCharmByGlobalIndex(tree.GetMode());
			MusicPlayer.Audio.PlaySoundEffect(68);
		}
		else
		{
			MusicPlayer.Audio.PlaySoundEffect(65);
		}
	}
	
	/// <summary>
	/// The five menus are static and shared by every ShopItem. They are built when the type is
	/// first initialized, so the menu manager is fetched at that point.
	/// </summary>
	public static DescriptionMenuItem BuyMenu = new DescriptionMenuItem(
		ServiceLocator.GetDynamicMenuManager(), "BIG TODO Treasure Menu Title", StringTable.dsy(2071802312),
		new MenuAction(Consume),
		new MenuAction(Place)
		);
	public static DescriptionMenuItem EquipMenu = new DescriptionMenuItem(
		ServiceLocator.GetDynamicMenuManager(), "BIG TODO Add Funnel", null,
		new MenuAction(Drop),
		null
		);
	public static DescriptionMenuItem PurchaseMenu = new DescriptionMenuItem(
		ServiceLocator.GetDynamicMenuManager(), "BIG TODO Remove Funnel", null,
		new MenuAction(Equip),
		null
		);
	public static DescriptionMenuItem CloseMenu = new DescriptionMenuItem(
		ServiceLocator.GetDynamicMenuManager(), "BIG TODO Forbidden Funnel", null,
		null,
		null
		);
	public static DescriptionMenuItem SellMenu = new DescriptionMenuItem(
		ServiceLocator.GetDynamicMenuManager(), "BIG TODO Sell this", null,
		new MenuAction(Sell),
		null
		);
	
	/// <summary>
	/// Indexed by the first byte in GetThumbnail, with ten entries.
	/// </summary>
	public static string[] ThumbnailPaths = new string[]
	{
		@"Art\Object_gloomTreePair_A_menu",
		@"Art\Object_gloomTreeSingle_01_menu",
		@"Art\Object_gloomTreeSingle_02_menu",
		@"Art\Object_gloomTreePair_02A_menu",
		@"Art\Object_gloomTreePair_03A_menu",
		@"Art\Object_gloomTreePair_04A_menu",
		@"Art\Object_gloomTreePair_05A_menu",
		@"Art\Object_gloomTreePair_06A_menu",
		@"Art\Object_gloomTreePair_07A_menu",
		@"Art\Object_gloomTreePair_08A_menu"
	};

	/// <summary>
	/// Indexed by cluster index from PickupActor2, with ten entries.
	/// </summary>
	private static string[] Descriptions = new string[]
	{
		StringTable.dsy(2071802800),
		StringTable.dsy(2071802648),
		StringTable.dsy(2071802511),
		StringTable.dsy(2071802431),
		StringTable.dsy(2071809484),
		StringTable.dsy(2071809346),
		StringTable.dsy(2071809052),
		StringTable.dsy(2071809983),
		StringTable.dsy(2071809858),
		StringTable.dsy(2071809541)
	};

	public GemType GetItemKind()
	{
		// A plain cast of the first byte, with no range check against the enum.
		return (GemType)m_data.FirstByte;
	}
	public byte GetCount()
	{
		return m_data.SecondByte;
	}

	public static string[] GetDescriptions()
	{
		return Descriptions;
	}
}
