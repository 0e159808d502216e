/*
 * Shows a save-slot menu over a full-screen background, with banner strips, a hue-cycling title
 * and a subtitle. LoadContent loads fonts and textures, then builds the save menu and a context
 * menu for its selected item. HandleInput passes input to the save menu and any open context menu,
 * and Update advances the save menu and the subtitle. Draw layers the background, the menu, the
 * banners, the text and the context menu in that order. StartGameplay is static: it stores the
 * chosen save globally and starts a loading screen for gameplay.
 */
using System;
using System.Collections.Generic;
using TreasureHunt;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PlatformBase;
using Controls;
using Base;

internal sealed partial class MainMenuScreen2 : MenuScreen
{
	private PlayerIndex playerIndex;

	private Texture2D backgroundTexture;

	private Texture2D bannerTexture;

	private SpriteFont menuFont;

	private SpriteFont titleFont;

	private SpriteFont smallFont;

	private SaveSlotMenu saveMenu;

	/// <summary>
	/// Null when no item is selected; Draw and HandleInput then skip it.
	/// </summary>
	private DynamicMenu contextMenu;

	private Vector2 menuSize = new Vector2(600f, 300f);

	private Vector2 contextMenuPosition = new Vector2(70f, 130f);

	private string subtitle;

	private string title = lu.dsy(2071804480);

	private HSLtoRGB titleColor;

	private Vector2 subtitleOffset = new Vector2(10f, 420f);

	private Vector2 textOrigin = new Vector2(300f, 166f);

	private AppearingString appearingSubtitle;

	private SpriteBatch spriteBatch;

	private GamePadState previousGamePadState;

	private KeyboardState previousKeyboardState;

	private static int menuItemCount = 30;

	public MainMenuScreen2(PlayerIndex playerIndex, IMenuEntriesLayouter layouter)
		: base(layouter)
	{
		this.playerIndex = playerIndex;
	}

	public void OpenContextMenu(object sender, EventArgs e)
	{
		// Starts at -1 and is filled in by GetSelectedItem through ref.
		int selectedIndex = -1;
		IMenuProvider provider = GetMenu().GetSelectedItem(ref selectedIndex);
		if (provider == null)
		{
			contextMenu = null;
			return;
		}
		provider.SetMode(selectedIndex);
		contextMenu = provider.CreateMenu((Gardener)null, (MenuContext)3, (MenuContext)3);
		// The menu refers back to the provider as its described object and opens at the fixed
		// contextMenuPosition.
		contextMenu.Object = (IDescriptible)provider;
		contextMenu.Position = contextMenuPosition;
	}

	public override void LoadContent()
	{
		base.LoadContent();
		backgroundTexture = Content.Load<Texture2D>(lu.dsy(2071804530));
		bannerTexture = Content.Load<Texture2D>(lu.dsy(2071801452));
		menuFont = Content.Load<SpriteFont>(lu.dsy(2071794161));
		titleFont = Content.Load<SpriteFont>(lu.dsy(2071792861));
		smallFont = Content.Load<SpriteFont>(lu.dsy(2071794135));
		subtitle = lu.dsy(2071803287);
		appearingSubtitle = new AppearingString(subtitle, 0.085f);
		spriteBatch = new SpriteBatch(base.ScreenManager.GraphicsDevice);
		titleColor = new HSLtoRGB(0f, 1f, 1f);
		GameplayScreen.LoadStaticTextures(Content);
		// Must stay after the font loads, because menuFont is passed into the SaveSlotMenu
		// constructor.
		CreateSaveMenu();
	}

	public override void UnloadContent()
	{
		UnloadMenu();
		base.UnloadContent();
	}

	private void CreateSaveMenu()
	{
		SetMenu(new SaveSlotMenu(base.ScreenManager.GraphicsDevice, base.ScreenManager.Game.Content, base.ScreenManager, menuFont, playerIndex, 1f, 1f, menuSize, menuItemCount));
		// Scrolling uses the first two entries of KeyMappings.PrimaryKeys as the up and down keys.
		GetMenu().ScrollTracker.UpKey = KeyMappings.PrimaryKeys[0];
		GetMenu().ScrollTracker.DownKey = KeyMappings.PrimaryKeys[1];
		AttachMenuHandlers();
		// Handlers are attached first, then the context menu is built for whatever item the new
		// menu starts on.
		OpenContextMenu((object)null, (EventArgs)null);
	}

	public void SetMenu(SaveSlotMenu menu)
	{
		saveMenu = menu;
	}

	public SaveSlotMenu GetMenu()
	{
		return saveMenu;
	}

	private void UnloadMenu()
	{
		DetachMenuHandlers();
	}

	public override void HandleInput(InputState input)
	{
		base.HandleInput(input);
		if (input == null)
		{
			throw new ArgumentNullException(lu.dsy(2071793703));
		}
		Nullable<PlayerIndex> controllingPlayer = base.ControllingPlayer;
		// Reading Value throws InvalidOperationException when the screen has no controlling
		// player, so the menus are reached only when one is set.
		_ = controllingPlayer.Value;
		((Control)GetMenu()).HandleInput(input, base.ControllingPlayer.Value);
		// The save menu gets input first, then the context menu if one is open.
		if ((object)GetContextMenu() != null)
		{
			GetContextMenu().HandleInput((Nullable<PlayerIndex>)base.ControllingPlayer.Value, input);
		}
	}

	public static void StartGameplay(ScreenManager screenManager, object sender, PlayerIndexEventArgs e, SaveFileInfo saveFile)
	{
		// Sixteen tips, one of which is picked at random as the loading screen's entry text.
		List<string> tips = new List<string>();
		tips.Add(lu.dsy(2071803344));
		tips.Add(lu.dsy(2071803369));
		tips.Add(lu.dsy(2071803144));
		tips.Add(lu.dsy(2071803183));
		tips.Add(lu.dsy(2071803208));
		tips.Add(lu.dsy(2071803253));
		tips.Add(lu.dsy(2071803031));
		tips.Add(lu.dsy(2071803014));
		tips.Add(lu.dsy(2071803053));
		tips.Add(lu.dsy(2071803095));
		tips.Add(lu.dsy(2071803122));
		tips.Add(lu.dsy(2071802898));
		tips.Add(lu.dsy(2071802967));
		tips.Add(lu.dsy(2071802995));
		tips.Add(lu.dsy(2071803817));
		tips.Add(lu.dsy(2071803895));
		string nextLevel = lu.dsy(2071803710);
		string entryText = tips[new Random().Next(tips.Count)];
		// Stored globally before the gameplay screen is created and the loading screen is started.
		GameDataStorage.StorageInfo = saveFile;
		GameplayScreen gameplayScreen = new GameplayScreen(e.PlayerIndex);
		Vector2 loadingTextPosition = new Vector2(100f, 450f);
		string loadingFont = lu.dsy(2071792861);
		GameScreen[] screens = new GameScreen[1];
		screens[0] = gameplayScreen;
		LoadingScreen loadingScreen = LoadingScreen.Load(screenManager, true, new Nullable<PlayerIndex>(e.PlayerIndex), nextLevel, entryText, loadingTextPosition, loadingFont, screens);
		// The loading screen exists only once Load returns, so it is handed to the gameplay screen
		// afterwards.
		gameplayScreen.LoadingScreen = loadingScreen;
	}

	public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
	{
		((Control)GetMenu()).Update(gameTime);
		base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
		appearingSubtitle.update(gameTime);
	}

	public override void Draw(GameTime gameTime)
	{
		SmartSpriteBatch smartSpriteBatch = base.ScreenManager.SpriteBatch;
		byte transitionAlpha = base.TransitionAlpha;
		// Grey level equal to TransitionAlpha, so every layer below fades with the screen
		// transition; at 255 textures draw unchanged.
		Color color = new Color((int)transitionAlpha, (int)transitionAlpha, (int)transitionAlpha);
		smartSpriteBatch.Begin();
		smartSpriteBatch.ScaledDraw(backgroundTexture, new Rectangle(0, 0, base.ScreenManager.GraphicsDevice.Viewport.Width, base.ScreenManager.GraphicsDevice.Viewport.Height), color);
		smartSpriteBatch.End();
		// The menu is drawn between the background and the banners, so the banners sit above it.
		Control.BatchDraw((Control)GetMenu(), base.ScreenManager.GraphicsDevice, base.ScreenManager.SpriteBatch, Vector2.Zero, gameTime);
		smartSpriteBatch.Begin();
		// Two strips, each 20% of the viewport height, at the top and bottom; at a height of 720
		// they cover 0–144 and 576–720.
		smartSpriteBatch.ScaledDraw(bannerTexture, new Rectangle(0, 0, base.ScreenManager.GraphicsDevice.Viewport.Width, (int)(base.ScreenManager.GraphicsDevice.Viewport.Height * 0.2f)), color);
		smartSpriteBatch.ScaledDraw(bannerTexture, new Rectangle(0, (int)(base.ScreenManager.GraphicsDevice.Viewport.Height * 0.8f), base.ScreenManager.GraphicsDevice.Viewport.Width, (int)(base.ScreenManager.GraphicsDevice.Viewport.Height * 0.2f)), color);
		// Millisecond runs 0 to 999, giving a hue of 0 to 359.64 that repeats every second.
		titleColor.H = DateTime.Now.Millisecond * 0.36f;
		float scale = 1f;
		// The title sits 100 pixels above textOrigin, at (300, 66), with its colour scaled by the
		// same transition level.
		smartSpriteBatch.ScaledDrawString(titleFont, title, new Vector2(0f, -100f) + textOrigin, titleColor.Color * (color.R / 255f), 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
		smartSpriteBatch.ScaledDrawString(menuFont, appearingSubtitle.ResultString, subtitleOffset + textOrigin, color, 0f, Vector2.Zero, scale, SpriteEffects.None, 0f);
		smartSpriteBatch.End();
		if (contextMenu != null)
		{
			// Drawn after the title and banners, so it appears above them.
			contextMenu.Draw(gameTime, (DisplayWindow)null);
		}
		base.Draw(gameTime);
	}

	public DynamicMenu GetContextMenu()
	{
		return contextMenu;
	}

	public void SetContextMenu(DynamicMenu menu)
	{
		contextMenu = menu;
	}
}
