/*
 * Garden icon actor for a member. It picks its texture from a static table indexed by garden model
 * and member model, loads that texture as its thumbnail, and attaches a MemberIconContactTrigger
 * that links it to the colliding Gardener. The IDescriptible methods feed the description menu
 * with a title, the thumbnail and a message that is dropped once all garden flags are set. The
 * static Activate taking a hero changes the garden tile under the icon, hides the icon, picks a
 * help mode from the gardener's tile state and, outside the isInDebug case, adds a reward card to
 * the gardener's reserve. The other Activate overload only shows a message screen.
 */
using PlatformBase;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using TreasureHunt;

/// <summary> Icon for members on the garden </summary>
public sealed class GameConfig : SimpleCollisionActor, IDescriptible, IDescriptibleBase
{
	#region Members
	/// <summary>
	/// Model pair set at construction and readable through the getters; Activate reads the member
	/// model to choose the reward.
	/// </summary>
	private GardenModel m_gardenModel;
	private MemberModel m_memberModel;
	/// <summary>
	/// Not set by the constructor, so it stays at Point 0,0 until SetGardenPosition is called;
	/// Activate uses it to find the tile to change.
	/// </summary>
	private Point m_gardenPosition;

	/// <summary>Appearance to use in the garden</summary>
	private Texture2D m_memberThumbnail;

	/// <summary>Title of the description</summary>
	private static string ms_descriptionTitle = StringTable.GetLocalizedString(2071829365);
	/// <summary>Message of the description</summary>
	private static string ms_descriptionMessage = StringTable.GetLocalizedString(2071829145);

	/// <summary>Available blocks</summary>
	public static int[] BlocksOrder = new int[] {
		0,
		1,
		3,
		4,
		2,
		7,
		6,
		5,
		8
	};

	/// <summary>
	/// Texture names per garden model and member model.
	/// </summary>
	public static string[][][] spritesArray;
	#endregion

	#region Constructors/Destructor
	/// <summary>
	/// Texture and mask both use the first name of the table entry for this garden and member
	/// model; the static constructor fills the table before any instance exists, and a model value
	/// beyond 3 gardens or 9 members throws IndexOutOfRangeException here.
	/// </summary>
	public GameConfig(ContentManager content, ClusterSet i_clusters, Collider i_collider, GardenModel i_gardenModel, MemberModel i_memberModel, int i_layer) :
		base(	content,
				spritesArray[(int)i_gardenModel][(int)i_memberModel][0],
				spritesArray[(int)i_gardenModel][(int)i_memberModel][0],
				i_clusters,
				i_collider)
	{
		// The collider is cast to Gardener, so any other collider type throws
		// InvalidCastException.
		InitMemberIcon(content, i_gardenModel, i_memberModel, i_layer, (Gardener)i_collider);
	}
	#endregion

	/// <summary>Builds the texture names</summary>
	static GameConfig()
	{
		// Three garden entries of nine member entries each, every one holding a single texture
		// name; garden C uses one string ID for all nine members.
		spritesArray = new string[][][]	{
									//	garden A
									new string[][] {
										new string[] {StringTable.GetLocalizedString(2071829023)},
										new string[] {StringTable.GetLocalizedString(2071829038)},
										new string[] {StringTable.GetLocalizedString(2071829105)},
										new string[] {StringTable.GetLocalizedString(2071827840)},
										new string[] {StringTable.GetLocalizedString(2071827923)},
										new string[] {StringTable.GetLocalizedString(2071827938)},
										new string[] {StringTable.GetLocalizedString(2071827765)},
										new string[] {StringTable.GetLocalizedString(2071827780)},
										new string[] {StringTable.GetLocalizedString(2071827607)}
									},
									//	garden B
									new string[][] {
										new string[] {StringTable.GetLocalizedString(2071827622)},
										new string[] {StringTable.GetLocalizedString(2071827692)},
										new string[] {StringTable.GetLocalizedString(2071827508)},
										new string[] {StringTable.GetLocalizedString(2071827581)},
										new string[] {StringTable.GetLocalizedString(2071828359)},
										new string[] {StringTable.GetLocalizedString(2071828419)},
										new string[] {StringTable.GetLocalizedString(2071828236)},
										new string[] {StringTable.GetLocalizedString(2071828308)},
										new string[] {StringTable.GetLocalizedString(2071828126)}
									},
									//	garden C
									new string[][] {
										new string[] {StringTable.GetLocalizedString(2071828185)},
										new string[] {StringTable.GetLocalizedString(2071828185)},
										new string[] {StringTable.GetLocalizedString(2071828185)},
										new string[] {StringTable.GetLocalizedString(2071828185)},
										new string[] {StringTable.GetLocalizedString(2071828185)},
										new string[] {StringTable.GetLocalizedString(2071828185)},
										new string[] {StringTable.GetLocalizedString(2071828185)},
										new string[] {StringTable.GetLocalizedString(2071828185)},
										new string[] {StringTable.GetLocalizedString(2071828185)}
									}
									};
	}
	/// <summary>Member icon initialization</summary>
	/// <param name="content">The Content Manager</param>
	/// <param name="i_gardenModel">Garden type</param>
	/// <param name="i_memberModel">Member icon type</param>
	/// <param name="i_layer">Layer of the texture updater</param>
	/// <param name="i_gardener">The gardener handed to the contact trigger</param>
	private void InitMemberIcon(ContentManager content, GardenModel i_gardenModel, MemberModel i_memberModel, int i_layer, Gardener i_gardener)
	{
		m_memberThumbnail = content.Load<Texture2D>(spritesArray[(int)i_gardenModel][(int)i_memberModel][0]);
		this.CurrentContactTrigger = new MemberIconContactTrigger(this, i_gardener, i_gardenModel, i_memberModel);
		this.m_gardenModel = i_gardenModel;
		this.m_memberModel = i_memberModel;

		// A texture updater is attached only when an entry lists more than one name, with the name
		// count as its frame count.
		if (spritesArray[(int)i_gardenModel][(int)i_memberModel].Length > 1)
		{
			LinearTextureUpdater linearTextureUpdater = new LinearTextureUpdater(content, spritesArray[(int)i_gardenModel][(int)i_memberModel], i_layer, (uint)spritesArray[(int)i_gardenModel][(int)i_memberModel].Length);
			this.TextureUpdater = linearTextureUpdater;
		}
	}

	#region	Interface
	public IObjectDescription GetGenericDescription()
	{
		// Fonts and images come from GameplayScreen's static fields; the message is shown only
		// while GardenLevel.AllFlagsSet() is false, otherwise the body is an empty string.
		IObjectDescription gem = new ThemeAssets
		{
			TitleFont = TreasureHunt.GameplayScreen.ms_frontEndFont,
			BodyFont = TreasureHunt.GameplayScreen.ms_frontEndTitleFont,
			Background = TreasureHunt.GameplayScreen.ms_frontEndBackVerboseTexture,
			Frame = TreasureHunt.GameplayScreen.ms_buttonA,
			ButtonImage = TreasureHunt.GameplayScreen.ms_buttonB,
			Icon = TreasureHunt.GameplayScreen.ms_buttonX,
			Cursor = TreasureHunt.GameplayScreen.ms_buttonY,

			Title = ms_descriptionTitle,
			Description = !GardenLevel.AllFlagsSet() ? ms_descriptionMessage : string.Empty
		};
		return gem;
	}

	public Texture2D GetThumbnail()
	{
		return m_memberThumbnail;
	}
	public Texture2D GetThumbnailBackground()
	{
		return null;
	}
	public void DrawSpecificDetails(ref Vector2 origin, SpriteBatch spriteBatch, SpriteFont font)
	{
	}
	public int GetLayer()
	{
		return this.Layer;
	}
	#endregion


	/// <summary>Activate member</summary>
	/// <param name="i_playerNb">Player number currently in use (0, 1)</param>
	/// <param name="i_icon">The member icon</param>
	/// <param name="i_character">The hero icon</param>
	public static void Activate(PlayerIndex? i_playerNb, IDescriptible i_icon, HeroBase i_character)
	{
		// When this equals 2 the bag check is skipped, starting items are set up and no reward
		// card is added.
		bool isInDebug = GardenLevel.GetFirstUnsetIndex() == 2;

		// The casts that follow assume the hero is a Gardener and the icon a GameConfig; a full
		// bag outside the isInDebug case only plays sound effect 68.
		if (isInDebug || !((Gardener)i_character).CheckBagFull())
		{
			Gardener characterIcon = (Gardener)i_character;
			GameConfig memberIcon = (GameConfig)i_icon;

			// Rewrites the sheet row of the saved tile at the icon's garden position, so
			// SetGardenPosition must have been called before activation.
			GameDataStorage.BinaryState.tiles[memberIcon.GetGardenPosition().X][memberIcon.GetGardenPosition().Y].SetSheetRow((byte)54);
			MusicPlayer.Audio.PlaySoundEffect(67);

			if (isInDebug)
			{
				characterIcon.SetupStartingItems();
			}
			else
			{
				// Queried again after the tile change; only value 3 triggers floor marking, hiding
				// TileKind.Hidden rows in the current scene and refreshing the gardener's state,
				// in that order.
				bool needFloorMarking = GardenLevel.GetFirstUnsetIndex() == 3;
				if (needFloorMarking)
				{
					DungeonLevelManager.MarkInnerFloor();
					characterIcon.GetCurrentScene().HideRow(TileKind.Hidden);
					characterIcon.RefreshState();
				}
			}

			// The icon is hidden and its marker cleared before the help mode is chosen; both steps
			// use the gardener's current tile state.
			memberIcon.Visible = false;
			GardenLevel.ClearMarker(memberIcon, characterIcon.GetTileState());

			// Tile state 2 maps to FirstBlock, 3 to SecondBlock, 11 to LastBlock, and every other
			// value to OtherBlock.
			switch (characterIcon.GetTileState())
			{
				case 2:
					{
						GameplayScreen.ms_displayGardenHelp = EHelpMode.FirstBlock;
						break;
					}
				case 3:
					{
						GameplayScreen.ms_displayGardenHelp = EHelpMode.SecondBlock;
						break;
					}
				case 11:
					{
						GameplayScreen.ms_displayGardenHelp = EHelpMode.LastBlock;
						break;
					}
				default:
					{
						GameplayScreen.ms_displayGardenHelp = EHelpMode.OtherBlock;
						break;
					}
			}
			if (!isInDebug)
			{
				// The reward kind is 14 plus the member model's slot in BlocksOrder; for member
				// model 4, BlocksOrder[4] is 2, giving AttackKind 16.
				int garden_activation_message_number = 14 + GameConfig.BlocksOrder[(int)memberIcon.GetMemberModel()];
				((Gardener)i_character).GetInventory().TryAddCardToReserve(new AttackController(new BuildItem((AttackKind)garden_activation_message_number, GameTuning.TierSeed, GameTuning.Tier)));
				return;
			}
		}
		else
		{
			MusicPlayer.Audio.PlaySoundEffect(68);
		}
	}

	/// <summary>Called when trying to unlock the MaxGarden</summary>
	/// <param name="i_playerNb">Player number currently in use (0, 1)</param>
	/// <param name="i_bIsPurchase">Whether the garden is purchasable or not</param>
	public static void Activate(PlayerIndex? i_playerNb, bool i_bIsPurchase) 
	{
		string messageBoxTitle;
		NoBackScreen messageBox;
		// The purchase and non-purchase cases differ only in the title; the footer text and the
		// NoBackScreen are the same, shown for the given player.
		if (i_bIsPurchase)
		{
			messageBoxTitle = StringTable.GetLocalizedString(2071828041);
		}
		else
		{
			messageBoxTitle = StringTable.GetLocalizedString(2071828205);
		}
		messageBox = new NoBackScreen(messageBoxTitle, StringTable.GetLocalizedString(2071792861));
		ServiceLocator.GetDynamicMenuManager().ScreenManager.AddScreen(messageBox, i_playerNb);
	}

	public Point GetGardenPosition()
	{
		return m_gardenPosition;
	}
	public void SetGardenPosition(Point i_position)
	{
		m_gardenPosition = i_position;
	}
	public GardenModel GetGardenModel()
	{
		return m_gardenModel;
	}
	public void SetGardenModel(GardenModel i_gardenModel)
	{
		m_gardenModel = i_gardenModel;
	}
	public MemberModel GetMemberModel()
	{
		return m_memberModel;
	}
	public void SetMemberModel(MemberModel i_memberModel)
	{
		m_memberModel = i_memberModel;
	}
}
