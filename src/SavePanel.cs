/*
 * Lists save slots in a scrolling panel and keeps a stat record that serves as a menu provider.
 * SaveSlotMenu reads the save root directories into a fixed-capacity MenuItemList. It adds one
 * leading slot whose title and kind depend on whether the directory count exceeds
 * GameTuning.StartingLives, then adds the other directories as occupied slots, sorted with
 * ReverseNameComparer. Each entry's description text becomes one row spaced by lineSpacing, and
 * the whole panel is rebuilt from storage after a removal. SaveFileInfo splits a slot name into a
 * game type and the 24-character timestamp that BuildTimestamp produces. PlayerRecord holds five
 * byte pairs plus value, level and category, writes and reads them in one fixed order, and derives
 * power, health, sell value and price from them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Base;
using Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

/// <summary>
/// Shows a list of user saves.
/// </summary>
public sealed class SaveSlotMenu : StepSelectScrollingPanelControl
{
	private Microsoft.Xna.Framework.Content.ContentManager m_content;
	private SpriteFont m_spriteFont;
	private SpriteFont m_spriteFontSmall;
	private SpriteFont m_spriteFontExtraSmall;
	private float m_bulletScale;
	private float m_fontScale;
	private PlayerIndex m_controllingPlayer;
	private ScreenManager m_screenManager;
	/// <summary>
	/// Height of one row, used for text positions, for the background strip height and for
	/// ComputeSize.
	/// </summary>
	private int m_lineSpacing;
	/// <summary>
	/// Length of the timestamp suffix; SplitSaveName cuts exactly this many characters from the end
	/// to find the game type.
	/// </summary>
	public static int SuffixLength = 24;
	/// <summary>
	/// Width of the background strip in Draw when the scroll tracker's canvas width is zero.
	/// </summary>
	private static int m_canvasWidth = 400;
	/// <summary>
	/// Capacity is StartingLives + 1, the leading slot plus StartingLives saves; TryAdd drops
	/// anything past that.
	/// </summary>
	private MenuItemList m_itemStack = new MenuItemList(GameTuning.StartingLives + 1);
	private Control m_panelControl;
	private Texture2D m_background;

	public SaveSlotMenu(GraphicsDevice graphics, ContentManager content, ScreenManager screen, SpriteFont spriteFont, PlayerIndex controllingPlayer, float bulletScale, float fontScale, Vector2 position, int lineSpacing)
		: base(graphics, lineSpacing, 0)
	{
		base.ScrollTracker.InterpretDPad = true;
		m_spriteFont = spriteFont;
		// The small and extra-small fonts are the same font as the main one, and the row text uses
		// the extra-small one.
		m_spriteFontSmall = spriteFont;
		m_spriteFontExtraSmall = spriteFont;
		m_bulletScale = bulletScale;
		m_fontScale = fontScale;
		m_content = content;
		m_screenManager = screen;
		m_controllingPlayer = controllingPlayer;
		base.Position = position;
		m_lineSpacing = lineSpacing;
		// Rows are built during construction, so creating the menu reads the save directories.
		FillGameAreaFromStack();
		m_background = ServiceLocator.GetContentManager().Load<Texture2D>("Textures/Menues/Scroller");
	}

	/// <summary>
	/// Check the selected index to make sure one is selected. If it is valid, return the item which is selected on the menu.
	/// </summary>
	/// <param name="selectIndex">the current selected index (-1 if not valid)</param>
	/// <returns>The menu item which was selected. NULL if no valid index selected.</returns>
	public IMenuProvider GetSelectedItem(ref int selectIndex)
	{
		// An index below zero means nothing is selected; selectIndex is then left unchanged and
		// null is returned.
		if (base.ScrollTracker.SelectedItemIndex >= 0)
		{
			selectIndex = (int)base.ScrollTracker.SelectedItemIndex;
			return m_itemStack.GetItem(selectIndex);
		}
		return null;
	}

	public override void OnItemRemoved(object sender, EventArgs e)
	{
		// The list and rows are rebuilt from the save directories rather than patched, then the
		// base handles the event.
		FillGameAreaFromStack();
		base.OnItemRemoved(sender, e);
	}

	public override Vector2 ComputeSize()
	{
		Vector2 result = base.ComputeSize();
		// Height is one row per listed item, e.g. 5 items at spacing 30 give 150; width comes from
		// the base.
		result.Y = m_lineSpacing * m_itemStack.GetCount();
		return result;
	}

	public override void Draw(DrawContext context)
	{
		// The strip starts 4 pixels above the panel and is one row high; it is drawn before
		// base.Draw so the rows appear over it.
		Rectangle scrollBg = new Rectangle((int)base.Position.X, (int)base.Position.Y - 4, base.ScrollTracker.CanvasRect.Width == 0 ? m_canvasWidth : base.ScrollTracker.CanvasRect.Width, m_lineSpacing);
		context.SpriteBatch.Draw(m_background, scrollBg, Microsoft.Xna.Framework.Color.White);
		base.Draw(context);
	}

	private void FillStackFromSavesDir()
	{
		m_itemStack.Clear();
		string[] savefiles = GameDataStorage.GetRootDirectories();
		// More directories than StartingLives gives an Empty leading slot with the alternate
		// title; otherwise a Partial slot with the default title. Either way it is first in the
		// list.
		if (savefiles.Length > GameTuning.StartingLives)
		{
			m_itemStack.TryAdd(new SaveSlotMenuItem(new SaveFileInfo(string.Empty, SaveSlotMenuItem.AlternateTitle, string.Empty, GetScreenManager(), m_itemStack, ItemKind.Empty)));
		}
		else
		{
			m_itemStack.TryAdd(new SaveSlotMenuItem(new SaveFileInfo(string.Empty, SaveSlotMenuItem.DefaultTitle, string.Empty, GetScreenManager(), m_itemStack, ItemKind.Partial)));
		}
		List<SaveSlotMenuItem> temp = new List<SaveSlotMenuItem>();

		for (int i = 0; i < savefiles.Length; i++)
		{
			// A directory named exactly the prefix string is skipped; every other name is split
			// into game type and timestamp.
			if (savefiles[i] != StringTable.dsy(2071804617))
			{
				string gametype = string.Empty;
				string version = string.Empty;
				SplitSaveName(savefiles[i], ref gametype, ref version);
				temp.Add(new SaveSlotMenuItem(new SaveFileInfo(savefiles[i], gametype, version, GetScreenManager(), m_itemStack, ItemKind.Occupied)));
			}
		}
		// Sorting comes before adding, so when there are more saves than room, the entries sorting
		// last are the ones TryAdd rejects.
		temp.Sort(new ReverseNameComparer());
		for (int i = 0; i < temp.Count; ++i)
		{
			m_itemStack.TryAdd(temp[i]);
		}
	}

	public static void SplitSaveName(string fullFileName, ref string gametype, ref string version)
	{
		// Drops the leading part that BuildFullName puts before every slot name.
		fullFileName = fullFileName.Remove(0, StringTable.dsy(2071804617).Length);
		string copy = string.Copy(fullFileName);
		// After the prefix, everything but the last SuffixLength characters is the game type and
		// the rest is the version key, e.g. "mode-d-2000-01-02-t-03-04-05" gives "mode" and
		// "-d-2000-01-02-t-03-04-05"; a remainder shorter than 24 characters throws
		// ArgumentOutOfRangeException.
		gametype = fullFileName.Remove(fullFileName.Length - SuffixLength, SuffixLength);
		version = copy.Remove(0, gametype.Length);
	}

	/// <summary>
	/// Produces "-d-YYYY-MM-DD-t-hh-mm-ss" from local time, SuffixLength (24) characters, e.g.
	/// "-d-2000-01-02-t-03-04-05", the layout SaveFileInfo.extractDate reads.
	/// </summary>
	public static string BuildTimestamp()
	{
		DateTime now = DateTime.Now;
		// Every field is zero-padded, so four-digit years keep the length at 24 and the offsets in
		// SplitSaveName and extractDate line up.
		return "-d-" + now.Year.ToString("0000") + "-" + now.Month.ToString("00") + "-"
				+ now.Day.ToString("00") + "-t-" + now.Hour.ToString("00") + "-"
				+ now.Minute.ToString("00") + "-" + now.Second.ToString("00");
	}

	private void FillGameAreaFromStack()
	{
		FillStackFromSavesDir();
		PanelControl wholeArea = new PanelControl();
		int itemCount = 0;
		for (int i = 0; i < m_itemStack.GetCount(); i++)
		{
			// itemCount always equals i here and sets each row's vertical offset.
			AddObjectToGameArea(ref wholeArea, GetItems().GetRawItems()[i], itemCount);
			++itemCount;
		}
		// The old panel is removed before the new one is added so earlier rows are not drawn
		// twice; on the first call there is none.
		if (m_panelControl != null)
		{
			base.RemoveChild(m_panelControl);
		}
		m_panelControl = wholeArea;
		base.AddChild(m_panelControl);
	}

	private void AddObjectToGameArea(ref PanelControl wholeArea, IMenuProvider gameloc, int itemIndex)
	{
		PanelControl lineC = new PanelControl();
		PanelControl lineArea = lineC;
		
		TextControl fileNameText = new TextControl();
		fileNameText.Text = gameloc.GetDescriptionText();
		fileNameText.Font = m_spriteFontExtraSmall;
		fileNameText.Color = Microsoft.Xna.Framework.Color.White;
		// Text sits 60 pixels in and itemIndex rows down, e.g. index 2 at spacing 30 gives y = 60,
		// and it is scaled by the bullet scale.
		fileNameText.Position = new Vector2(60f, (float)(m_lineSpacing * itemIndex));

		fileNameText.FontScale = m_bulletScale;

		lineArea.AddChild(fileNameText);
		wholeArea.AddChild(lineC);
	}

	public MenuItemList GetItems()
	{
		return m_itemStack;
	}

	public ScreenManager GetScreenManager()
	{
		return m_screenManager;
	}
}

/// <summary>
/// Contains the menu items for all the save files
/// </summary>
public sealed class MenuItemList
{
	private int m_maxSize;
	private int m_size;
	private SaveSlotMenuItem[] m_allData;
	private EventHandler m_stackChanged;

	public MenuItemList(int maxSize)
	{
		m_maxSize = maxSize;
		m_allData = new SaveSlotMenuItem[maxSize];
	}

	public bool TryAdd(SaveSlotMenuItem item)
	{
		// A full list rejects the item and returns false instead of growing; otherwise the item
		// goes into slot GetCount().
		if (GetCount() == GetCapacity())
		{
			return false;
		}
		m_allData[GetCount()] = item;
		Increment();
		return true;
	}

	private void Increment()
	{
		SetCount(GetCount() + 1);
	}

	public void Clear()
	{
		// Nulls the whole capacity, not just the counted items, then resets the count.
		for (int i = 0; i < GetCapacity(); i++)
		{
			m_allData[i] = default(SaveSlotMenuItem);
		}
		SetCount(0);
	}

	private void NotifyStackChanged()
	{
		if (m_stackChanged != null)
		{
			m_stackChanged(null, EventArgs.Empty);
		}
	}

	private void StackChanged()
	{
		NotifyStackChanged();
	}

	/// <summary>
	/// Shifts later slots down by one and counts one less.
	/// </summary>
	public void RemoveAt(int location)
	{
		// E.g. capacity 4, count 3, RemoveAt(1): slots 2 and 3 shift to 1 and 2 and the count
		// becomes 2, then subscribers get a null sender.
		for (int i = location; i < GetCapacity() - 1; i++)
		{
			m_allData[i] = m_allData[i + 1];
		}
		SetCount(GetCount() - 1);
		StackChanged();
	}

	public IMenuProvider GetItem(int location)
	{
		return m_allData[location];
	}

	public int GetCapacity()
	{
		return m_maxSize;
	}

	public void SetCapacity(int size)
	{
		m_maxSize = size;
	}

	public SaveSlotMenuItem[] GetRawItems()
	{
		return m_allData;
	}

	public int GetCount()
	{
		return m_size;
	}

	public void SetCount(int size)
	{
		m_size = size;
	}

	public void AddItemsChanged(EventHandler eventHandler)
	{
		// Compare-and-swap loop that retries until m_stackChanged still holds the delegate the new
		// combination was built from.
		EventHandler eventHandler2 = m_stackChanged;
		EventHandler eventHandler3;
		do
		{
			eventHandler3 = eventHandler2;
			EventHandler value = (EventHandler)Delegate.Combine(eventHandler3, eventHandler);
			eventHandler2 = System.Threading.Interlocked.CompareExchange(ref m_stackChanged, value, eventHandler3);
		}
		while ((object)eventHandler2 != eventHandler3);
	}

	public void RemoveItemsChanged(EventHandler eventHandler)
	{
		// Same retry loop with Delegate.Remove; removing a handler that is not subscribed leaves
		// the delegate unchanged.
		EventHandler eventHandler2 = m_stackChanged;
		EventHandler eventHandler3;
		do
		{
			eventHandler3 = eventHandler2;
			EventHandler value = (EventHandler)Delegate.Remove(eventHandler3, eventHandler);
			eventHandler2 = System.Threading.Interlocked.CompareExchange(ref m_stackChanged, value, eventHandler3);
		}
		while ((object)eventHandler2 != eventHandler3);
	}
}

/// <summary>
/// Holds data for displaying a save file entry
/// </summary>
public struct SaveFileInfo
{
	public string name;
	public string prefix;
	public string key;
	public ScreenManager screenManager;
	public MenuItemList list;
	public ItemKind kind;
	public string day;
	public string month;
	public string year;
	public string hour;
	public string minute;
	public string second;

	public SaveFileInfo(string fileLocation, string gameType, string version, ScreenManager scrMngr, MenuItemList stack, ItemKind associatedData)
	{
		name = fileLocation;
		prefix = gameType;
		key = version;
		screenManager = scrMngr;
		list = stack;
		kind = associatedData;
		day = string.Empty;
		month = string.Empty;
		year = string.Empty;
		hour = string.Empty;
		minute = string.Empty;
		second = string.Empty;
		// Every field is assigned first, as a struct constructor must do before calling its own
		// methods; an empty key, as in the leading slot, leaves all date fields empty.
		extractDate(key);
	}

	private void extractDate(string myString)
	{
		if (myString != string.Empty)
		{
			// Offsets follow BuildTimestamp's layout: "-d-2000-01-02-t-03-04-05" gives year
			// "2000", month "01", day "02", hour "03", minute "04", second "05"; a non-empty key
			// shorter than 24 characters throws.
			year = myString.Substring(3, 4);
			month = myString.Substring(8, 2);
			day = myString.Substring(11, 2);
			hour = myString.Substring(16, 2);
			minute = myString.Substring(19, 2);
			second = myString.Substring(22, 2);
		}
	}

	public void BuildFullName()
	{
		// Joins the prefix string, game type and key, the reverse of SplitSaveName.
		name = StringTable.dsy(2071804617) + prefix + key;
	}
}

public struct PlayerRecord : IMenuProvider, ILookupProvider, IBinaryWritable, IDescriptible, IDescriptibleBase, IPlayerStats
{
	/// <summary>
	/// Written first by BinaryWrite and read back and discarded by BinaryRead.
	/// </summary>
	private static int BinaryWriteCategory;
	private int m_selectMenuIndex;
	private BytePair m_strength;
	private BytePair m_speed;
	private BytePair m_shield;
	private BytePair m_weight;
	private BytePair m_grade;
	private int m_value;
	private int m_level;
	private Gardener m_gardener;
	private Category m_category;
	private PlatformItem m_item;
	private Texture2D m_thumbnail;

	public PlayerRecord(BytePair strength, BytePair speed, BytePair shield, BytePair weight, BytePair grade, int value, int level)
	{
		m_strength = strength;
		m_speed = speed;
		m_shield = shield;
		m_weight = weight;
		m_grade = grade;
		// GameTuning.RandomSeed is stored unchanged and any other value one lower, e.g. 5 becomes
		// 4; BinaryRead uses SetValue and skips this shift.
		if (value == GameTuning.RandomSeed)
		{
			m_value = GameTuning.RandomSeed;
		}
		else
		{
			m_value = value - 1;
		}
		m_level = level;
		m_gardener = null;
		m_category = default(Category);
		m_selectMenuIndex = -1;
		m_item = null;
		m_thumbnail = null;

		// Runs after every field is assigned, with m_thumbnail still null.
		RefreshThumbnail();
	}

	public void RefreshThumbnail()
	{
		m_thumbnail = GetThumbnail();
	}

	public void BinaryWrite(System.IO.BinaryWriter write)
	{
		// Order is the format: BinaryWriteCategory, strength, speed, shield, weight, grade, value,
		// level, then the category as an int; BinaryRead consumes them in the same order.
		write.Write(PlayerRecord.BinaryWriteCategory);
		m_strength.BinaryWrite(write);
		m_speed.BinaryWrite(write);
		m_shield.BinaryWrite(write);
		m_weight.BinaryWrite(write);
		m_grade.BinaryWrite(write);
		write.Write(m_value);
		write.Write(m_level);
		write.Write((int)m_category);
	}

	public void BinaryRead(System.IO.BinaryReader read)
	{
		read.ReadInt32();
		m_strength = default(BytePair);
		m_strength.BinaryRead(read);
		m_speed = default(BytePair);
		m_speed.BinaryRead(read);
		m_shield = default(BytePair);
		m_shield.BinaryRead(read);
		m_weight = default(BytePair);
		m_weight.BinaryRead(read);
		m_grade = default(BytePair);
		m_grade.BinaryRead(read);
		SetValue(read.ReadInt32());
		SetLevel(read.ReadInt32());
		m_category = (Category)read.ReadInt32();
		// The thumbnail is rebuilt only after the stats and category are restored.
		RefreshThumbnail();
	}

	public PlatformItem GetItem(GamePoolLoader loader)
	{
		// The result is cached; GetItem() and GetLayer return the cached value, so GetLayer needs
		// this overload to have run first.
		m_item = (ArtifactPickup)loader.GetLockObject(107);
		return m_item;
	}

	public PlatformItem GetItem()
	{
		return m_item;
	}

	public IObjectDescription GetGenericDescription()
	{
		return GameUtilities.BuildObjectDescription(GetDescriptionText());
	}

	public Texture2D GetThumbnail()
	{
		return GameUtilities.EnsureRenderTarget(m_thumbnail, this);
	}

	public bool TryRestoreThumbnail()
	{
		// When the first call returns non-null, RecreateLostTarget is called again to get the
		// value that is stored.
		if (GameUtilities.RecreateLostTarget(m_thumbnail, this) != null)
		{
			m_thumbnail = GameUtilities.RecreateLostTarget(m_thumbnail, this);
			return true;
		}
		return false;
	}

	public Texture2D GetThumbnailBackground()
	{
		return ServiceLocator.GetContentManager().Load<Texture2D>("Textures/Menues/Thumb_BG");
	}

	public void DrawSpecificDetails(ref Vector2 startPos, SpriteBatch sprite, SpriteFont MenuString)
	{
		bool onRightSide = false;
		GameUtilities.DrawStatComparison(this, ref startPos, sprite, MenuString, onRightSide);
	}

	public int GetLayer()
	{
		return ((Drawable)GetItem()).Layer;
	}

	public DynamicMenu CreateMenu(Gardener gardener, MenuContext mainPos, MenuContext dataPos)
	{
		return GameUtilities.SelectMenu(mainPos, dataPos, gardener, GetCategory());
	}

	public void SetMode(int menuIndex)
	{
		m_selectMenuIndex = menuIndex;
	}

	public int GetMode()
	{
		return m_selectMenuIndex;
	}

	public Texture2D GetIcon()
	{
		return GameUtilities.LoadIconTexture(m_category);
	}

	public Texture2D GetIconBackground()
	{
		return GameUtilities.LoadVariantTexture(m_category);
	}

	public IntTriple GetIntTriple()
	{
		int[] data = new int[3];
		data[0] = (int)GetStrengthKind();
		data[1] = (int)GetSpeedKind();
		data[2] = (int)GetGradeKind();
		return new IntTriple(data);
	}

	public AttackKind GetAttackKind()
	{
		return AttackKind.Pierce;
	}

	public float GetPower()
	{
		int strengthMin = GameTuning.GetScaledCost((int)m_strength.FirstByte, StatKind.Minimum);
		int strengthMax = GameTuning.GetScaledCost((int)m_strength.FirstByte, StatKind.Maximum);
		int strengthLevel = GetStrengthLevel();
		// Interpolates by level as a percent, e.g. min 10, max 30, level 50 gives 10 + 0.5 × 20 =
		// 20.
		float strengthCalc = strengthMin + strengthLevel / 100f * (strengthMax - strengthMin);

		int speedMin = GameTuning.GetScaledCost((int)m_speed.FirstByte, StatKind.Minimum);
		int speedMax = GameTuning.GetScaledCost((int)m_speed.FirstByte, StatKind.Maximum);
		// Integer division truncates, e.g. levels 10, 20 and 31 average to 20.
		int averageLevel = (GetSpeedLevel() + GetShieldLevel() + GetWeightLevel()) / 3;
		float speedCalc = speedMin + averageLevel / 100f * (speedMax - speedMin);

		float average = (strengthCalc + speedCalc) / 2f;

		return average / GameTuning.SevenSixths * GetPowerScale();
	}

	public float GetPowerScale()
	{
		return SharedUtilities.GetOnyxScale(m_grade);
	}

	public float GetHealth()
	{
		// E.g. first bytes 2 and 5 give (3.5 + 1) / 10 = 0.45, so health is FourthDelay × 1.45 ×
		// energy.
		float diffModifier = ((m_strength.FirstByte + m_speed.FirstByte) / 2f + 1f) / 10f;
		return GameTuning.FourthDelay * (1f + diffModifier) * GetEnergy();
	}

	public float GetEnergy()
	{
		return SharedUtilities.GetAmethystScale(m_grade);
	}

	public float GetGold()
	{
		return GameTuning.FourthWaveTime * GetGoldScale();
	}

	public float GetGoldScale()
	{
		return SharedUtilities.GetTurquoiseScale(m_grade);
	}

	public float GetTimer()
	{
		return GameTuning.FrameRate * GetSpeed();
	}

	public float GetSpeed()
	{
		return SharedUtilities.GetGarnetScale(m_grade);
	}

	public float GetDamage()
	{
		return GameTuning.FifthDelay * GetRange();
	}

	public float GetRange()
	{
		return SharedUtilities.GetPeridotScale(m_grade);
	}

	public int GetMaxLevel()
	{
		return GameTuning.FifthWave;
	}

	public float GetRate()
	{
		return GameUtilities.CalculateRate(GetPower(), GetMaxLevel(), GetTimer(), GetDamage());
	}

	public int GetValue()
	{
		return m_value;
	}

	public int GetLevel()
	{
		return m_level;
	}

	public void SetValue(int value)
	{
		m_value = value;
	}

	public bool SetValue(bool player)
	{
		// Ignores its argument and always returns false.
		return false;
	}

	public void SetLevel(int level)
	{
		m_level = level;
	}

	public Category GetCategory()
	{
		return m_category;
	}

	public void SetValue(Category category)
	{
		m_category = category;
	}

	public Gardener GetOwner()
	{
		return m_gardener;
	}

	public void SetValue(Gardener gardener)
	{
		m_gardener = gardener;
	}

	public string GetDescriptionText()
	{
		// Builds "(level,xx,yy,zzz)" from the first two letters of the strength and speed kinds
		// and the first three of the grade kind; a name shorter than that makes Remove throw.
		return "(" + GetLevel().ToString("0") + "," + GetStrengthKind().ToString().Remove(2) + "," + GetSpeedKind().ToString().Remove(2) + "," + GetGradeKind().ToString().Remove(3) + ")";
	}

	public int GetSellValue()
	{
		int strengthMin = GameTuning.GetSellValue(m_strength.FirstByte, StatKind.Minimum);
		int strengthMax = GameTuning.GetSellValue(m_strength.FirstByte, StatKind.Maximum);
		int strengthLevel = GetStrengthLevel();
		// Each stat is interpolated by its level as a percent and truncated; shield and weight
		// reuse the speed kind's range, and grade uses GetDisplayCost.
		int strengthCalc = (int)(strengthMin + strengthLevel / 100f * (strengthMax - strengthMin));
		int speedMin = GameTuning.GetSellValue(m_speed.FirstByte, StatKind.Minimum);
		int speedMax = GameTuning.GetSellValue(m_speed.FirstByte, StatKind.Maximum);
		int speedLevel = GetSpeedLevel();
		int shieldLevel = GetShieldLevel();
		int weightLevel = GetWeightLevel();
		int speedCalc = (int)(speedMin + speedLevel / 100f * (speedMax - speedMin));
		int shieldCalc = (int)(speedMin + shieldLevel / 100f * (speedMax - speedMin));
		int weightCalc = (int)(speedMin + weightLevel / 100f * (speedMax - speedMin));
		int gradeMin = GameTuning.GetDisplayCost(m_grade.FirstByte, StatKind.Minimum);
		int gradeMax = GameTuning.GetDisplayCost(m_grade.FirstByte, StatKind.Maximum);
		int gradeLevel = GetGradeLevel();
		int gradeCalc = (int)(gradeMin + gradeLevel / 100f * (gradeMax - gradeMin));
		int levelTotal = strengthCalc + speedCalc + shieldCalc + weightCalc + gradeCalc;
		// E.g. parts 20 + 15 + 15 + 15 + 30 = 95, multiplied by GameTuning.Bounce and truncated.
		return (int)(levelTotal * GameTuning.Bounce);
	}

	public int GetPrice()
	{
		return (int)(GetSellValue() * GameTuning.Radius);
	}

	public MineralType GetStrengthKind()
	{
		// In each pair, the first byte is the kind and the second is the level.
		return (MineralType)m_strength.FirstByte;
	}

	public byte GetStrengthLevel()
	{
		return m_strength.SecondByte;
	}

	public MineralType GetSpeedKind()
	{
		return (MineralType)m_speed.FirstByte;
	}

	public byte GetSpeedLevel()
	{
		return m_speed.SecondByte;
	}

	public byte GetShieldLevel()
	{
		return m_shield.SecondByte;
	}

	public byte GetWeightLevel()
	{
		return m_weight.SecondByte;
	}

	public byte GetAverageLevel()
	{
		// The sum is taken as an int, so it cannot overflow, and the truncated mean, e.g. 100,
		// 100, 100, 99 giving 99, fits back in a byte.
		return (byte)((GetStrengthLevel() + GetSpeedLevel() + GetShieldLevel() + GetWeightLevel()) / 4);
	}

	public GemType GetGradeKind()
	{
		return (GemType)m_grade.FirstByte;
	}

	public byte GetGradeLevel()
	{
		return m_grade.SecondByte;
	}
}
