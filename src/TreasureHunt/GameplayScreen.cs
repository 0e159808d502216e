/*
 * Runs the main gameplay screen. When content loads it builds the hero, the level, physics and
 * lighting resources. Each frame it turns player input into hero actions, advances the level,
 * hero, collisions and HUD, and draws the scene under a fog-of-war overlay. LoadContent must run
 * before Update, HandleInput and Draw, because they use the hero, level, display window and HUD it
 * creates. HandleInput stores edge-triggered requests, such as a zoom change, in fields that the
 * next Update applies. Draw first renders lights and shadows into a reduced-size render target,
 * then composites the background, the level, the stretched shadows and an additive light pass on
 * the back buffer.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

using Base;
using PlatformBase;

namespace TreasureHunt
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    public class GameplayScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// Set from outside through the LoadingScreen property. LoadContent calls Present on it and
        /// passes it to the level objects, so it must be set before LoadContent runs.
        /// </summary>
        LoadingScreen m_loadingScreen;

        private SpriteFont m_font;
        private SpriteFont m_fontBig;
        private SpriteFont m_fontHuge;

        /// <summary>
        /// Device states from the previous HandleInput call, compared with the current ones to
        /// detect presses that began this frame. They are refreshed only when HandleInput reaches
        /// its end, not on its early returns.
        /// </summary>
        GamePadState m_GamePadPrevState;
        KeyboardState m_KeyboardPrevState;
        MouseState m_MousePrevState;

        Texture2D m_backGroundMapTexture;
        Texture2D m_backTexture;
        /// <summary>
        /// Shared front-end textures filled by LoadStaticTextures. Being static, every instance and
        /// every caller of that method overwrite the same references.
        /// </summary>
        public static Texture2D ms_frontEndBackTexture;
        public static Texture2D ms_frontEndBackVerboseTexture;
        public static Texture2D ms_frontEndBackTextureSelection;
        public static Texture2D ms_frontEndBackTextureLoading;
        public static Texture2D ms_frontEndBackTextureWeapon;
        public static Texture2D ms_frontEndBackTextureCharacter;

        public static SpriteFont ms_frontEndFont;
        public static SpriteFont ms_frontEndTitleFont;

        /// <summary>
        /// Controller button images whose asset names come from the session state's hints, loaded
        /// by LoadDynamicMenuButtonsTextures.
        /// </summary>
        public static Texture2D ms_buttonX;
        public static Texture2D ms_buttonY;
        public static Texture2D ms_buttonA;
        public static Texture2D ms_buttonB;

        RenderTarget2D m_pRenderTargetShadows;      // Texture for the shadows
        BlendState m_pBlendStateSubShadow;          // How to blend the shadows onto the final target
        BlendState m_pBlendStateMinShadow;          // How to blend the shadows onto the final target

        float m_shadowZoomRatio = 0.5f; // Lower ratio is more efficient but coarser.
        Texture2D m_shadowWallTexture;
        Texture2D m_lightHeroTexture;
        Texture2D m_lightHeroGemTexture;
        /// <summary>
        /// Indexed in DisplayFogOfWarGem by the tile state byte from GetTileStateB. LoadContent
        /// fills ten entries, for indexes 0 to 9.
        /// </summary>
        Texture2D[] m_lightNewMapTexture;       // Light texture per gem color

        Texture2D m_lightNewMapHoleTexture;     // Reveal the image before mask
        Texture2D m_lightNewMapBonusTexture;     // Light texture for bonus
        Texture2D m_lightNewMapModifierTexture;     // Light texture for modifier
        Texture2D m_lightNewMapModifierAEGTexture;

        /// <summary>
        /// Reset to transparent and then filled by AverageTileColor each frame in ComputeFogOfWar.
        /// The shadow target is cleared to this color before any lights are blended in.
        /// </summary>
        Color m_maskColor;
        /// <summary>
        /// Filled by AverageTileColor in ComputeFogOfWar and used by Draw to tint the background
        /// map, so ComputeFogOfWar must run before the background is drawn.
        /// </summary>
        Color m_maskWorldColor;
        Color m_clearColor = new Color(66, 32, 12);

        /// <summary>
        /// Both samplers are configured in LoadContent with point filtering. This one clamps edges
        /// for drawing the level, while m_ssMinimal wraps them so the background source rectangle
        /// can extend past the texture and repeat it.
        /// </summary>
        SamplerState m_ssExtendBorder = new SamplerState();
        SamplerState m_ssMinimal = new SamplerState();

        /// <summary>
        /// Created in LoadContent and shared with the level, the collision updater, the position
        /// integrator, the HUD and the screens this class opens.
        /// </summary>
        Gardener m_hero;
        /// <summary>
        /// The displayed level. Its CurrentBankManager is cast to DungeonLevelManager wherever tile
        /// data is needed.
        /// </summary>
        GardenLevel m_displayedBankManager;
        Vector2 m_startPosition;
        /// <summary>
        /// Written by Update from the last frame's elapsed milliseconds and read by HandleInput
        /// when it passes stick input to HandleEntry.
        /// </summary>
        float m_refreshTimeFactor;

        /// <summary>
        /// Maps between world and screen and holds the scroll, the zoom table and the zoom index.
        /// The fog passes and Draw use it to transform world rectangles and to pick the range of
        /// visible cells.
        /// </summary>
        DisplayWindow m_DisplayWindow;

        // Zoom in requested by the player, applied on next update.
        bool m_checkChangeZoom;

        GameHud m_hud;
        Difficulty m_difficulty;
        /// <summary>
        /// Set when the hero dies and the expiry screen is pushed. The next active Update clears it
        /// and either finishes or resumes the game instead of running a normal frame.
        /// </summary>
        bool m_bUpdating;
        /// <summary>
        /// Re-read from the displayed level at the start of each ComputeFogOfWar call.
        /// </summary>
        DungeonLevelManager m_bankManager;

        public static Color NPCColorDEBUG = new Color(220, 200, 43);
        /// <summary>
        /// Static, so constructing a screen changes the player index seen by all code that reads
        /// this field.
        /// </summary>
        public static PlayerIndex m_PlayerIndex = PlayerIndex.One;
        /// <summary>
        /// Help request slot, where EHelpMode.Count means no request. Any code may store another
        /// mode, and the next normal Update opens that help page once and resets the slot to Count.
        /// </summary>
        public static EHelpMode ms_displayGardenHelp = EHelpMode.Count;

        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public GameplayScreen(PlayerIndex a_playerIndex)
        {
            // Copies the storage prefix into the tuning seed text before any content is loaded.
            GameTuning.SeedText = GameDataStorage.StorageInfo.prefix;
            m_PlayerIndex = a_playerIndex;

            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
            Base.BaseAudio.Instance.StopMusic();
            // AddHighscoreEntry later reads this clock as the play time. Update pauses it on death
            // and resumes it when play continues.
            Base.Time.Reset();	// strong reset
            // Opens a frame on the dynamic menu manager. Each normal Update then brackets its work
            // with EnterFrame and EndFrame.
            ServiceLocator.GetDynamicMenuManager().EnterFrame();
        }

        public LoadingScreen LoadingScreen
        {
            get { return m_loadingScreen; }
            set { m_loadingScreen = value; }
        }


        /// <summary>
        /// Load graphics content for the game.
        /// </summary>
        public override void LoadContent()
        {
            base.LoadContent();
            m_fontHuge = Content.Load<SpriteFont>(StringTable.Get(2071792861));
            m_fontBig = Content.Load<SpriteFont>(StringTable.Get(2071794161));
            m_font = Content.Load<SpriteFont>(StringTable.Get(2071794135));
            // Two zoom levels. The first is the viewport height divided by itself, which is 1 for
            // any non-zero height. The second is 2, so zooming in doubles the scale.
            float[] aZoo = new float[2];
            aZoo[0] = (float)base.ScreenManager.GraphicsDevice.Viewport.Height / (float)base.ScreenManager.GraphicsDevice.Viewport.Height;
            aZoo[1] = 2;
            // Built before the level, which receives this window, and before the start-position
            // code scrolls it to the hero.
            m_DisplayWindow = new DisplayWindow(
              base.ScreenManager.GraphicsDevice.Viewport, // full screen
                  aZoo,           // zoom values for the main portal
              0,              // zoom level
              new Point(base.ScreenManager.GraphicsDevice.Viewport.Width, base.ScreenManager.GraphicsDevice.Viewport.Height), // Initial zoom window size.
                  Point.Zero,     // uninitialized.
                  false,          // not well sized
              base.ScreenManager.GraphicsDevice.Viewport.Width,
              base.ScreenManager.GraphicsDevice.Viewport.Height,
              0.85f,
              0.95f);
            m_ssExtendBorder.Filter = TextureFilter.Point;
            m_ssExtendBorder.AddressU = TextureAddressMode.Clamp;
            m_ssExtendBorder.AddressV = TextureAddressMode.Clamp;
            m_ssMinimal.AddressU = TextureAddressMode.Wrap;
            m_ssMinimal.AddressV = TextureAddressMode.Wrap;
            m_ssMinimal.Filter = TextureFilter.Point;
            // Hero
            m_hero = new Gardener(Content, StringTable.Get(2071805885), StringTable.Get(2071805907));
            m_hero.Layer = 20;
            m_hero.Offset = new Point(-16, -11);
            // The shared sprite and effect renderers receive this screen's sprite batch, content
            // manager and device. This must precede RenderLayout below, which goes through the
            // sprite renderer.
            ServiceLocator.GetSpriteRenderer().SetSpriteBatch(base.ScreenManager.SpriteBatch);
            ServiceLocator.GetSpriteRenderer().SetContentManager(base.ScreenManager.Content);
            ServiceLocator.GetSpriteRenderer().GraphicsDevice = base.ScreenManager.GraphicsDevice;
            ServiceLocator.GetEffectRenderer().SetSpriteBatch(base.ScreenManager.SpriteBatch);
            ServiceLocator.GetEffectRenderer().SetContentManager(base.ScreenManager.Content);
            ServiceLocator.GetEffectRenderer().GraphicsDevice = base.ScreenManager.GraphicsDevice;
            // Level
            {
                GridLayout layout = new GridLayout();
                // The binary state must be loaded first: its trailer chooses the loading texts
                // just below, and its tile array is edited at the start position.
                GameDataStorage.LoadBinaryState();
                // A trailer of 0 selects one pair of loading texts; any other value selects the
                // other pair.
                string whosDoingSegmentMessage = (GameDataStorage.BinaryState.trailer == 0 ? StringTable.Get(2071805713) : StringTable.Get(2071805942));
                string whosDoingMessage = (GameDataStorage.BinaryState.trailer == 0 ? StringTable.Get(2071805790) : StringTable.Get(2071805753));
                LoadingScreen.Present(whosDoingSegmentMessage, whosDoingMessage);
                DungeonLevelManager bankManager = new DungeonLevelManager(null, layout, new SpawnManager2(null), LoadingScreen);
                LoadingScreen.Present(StringTable.Get(2071805817), StringTable.Get(2071805792));
                m_displayedBankManager = new GardenLevel(
                  Content, null, StringTable.Get(2071805581),
                  m_hero, m_DisplayWindow, layout, bankManager, LoadingScreen);
                // Points the manager's level source back at the displayed level, so the two
                // objects reference each other. Update later reaches the manager again through
                // CurrentBankManager.
                bankManager.GetLevelSource().SetLevel(m_displayedBankManager);
            }

            // Start position.
            {
                // The start point is the map center shifted 540 right and 240 up, plus TileSize
                // times the scaled border count further to the right.
                m_startPosition = DungeonLevelManager.GetMapCenter() + new Vector2(540f, -240f)
                    + new Vector2((float)(DungeonLevelManager.TileSize * DungeonLevelManager.GetScaledBorder()), 0f);

                m_displayedBankManager.GetLeftGate().GetBody().LocalPosition = m_startPosition;

                // The tile under the start point gets sheet row 1, which DisplayFogOfWarGem treats
                // as a modifier and lights with the modifier texture. LoadSession runs only after
                // this edit.
                Point initialPoint = DungeonLevelManager.ToTileCoordinate(new Point((int)m_startPosition.X, (int)m_startPosition.Y));
                GameDataStorage.BinaryState.tiles[initialPoint.X][initialPoint.Y].SetSheetRow(1);
                GameDataStorage.LoadSession(m_displayedBankManager);
            }

            // Starting weapon
            if (m_hero.GetActiveItem() == null)
            {
                // Only a hero with no active item after the session load gets the starting weapon,
                // the reset module and the starting tools. A restored session therefore keeps its
                // own equipment.
                GiveStartingWeapon();
                m_hero.GetInventory().TryAddModule(default(ResetGameEntry));
                // The starting tools, which entering the garden equips.
                m_hero.SetupStartingItems();
            }
            // Respawning must come before WorldPosition is read, because that position feeds the
            // integrator and the initial scroll.
            m_hero.RespawnAt(true);
            Vector2 heroPosition = new Vector2(m_hero.WorldPosition.X, m_hero.WorldPosition.Y);

            // Defines the most significant comparison direction between two possible obstacles.
            CollisionStruct.DefaultGravity = new Vector2(0.0f, 14f);
            // Reads the static DefaultGravity assigned just above, so that assignment must stay
            // before this line. The integrator also receives the hero's position, a zero vector
            // and the hero itself.
            GravityJetUpdater simpleIntegrator = new GravityJetUpdater(
                    heroPosition,
                    Vector2.Zero,
                    12f,
                    CollisionStruct.DefaultGravity,
                    0.85f,
                    10f,
                    25f,
                    m_hero);
            // A static tuning value, shared by all code that reads
            // GravityPositionUpdater.NervesRatio.
            GravityPositionUpdater.NervesRatio = 1.3f;
            // The view starts scrolled to the hero. HandleInput recenters it on every call that
            // reaches the movement code.
            m_DisplayWindow.Scroll = heroPosition;
            // We add a collision handler for the non-hero objects.
            m_displayedBankManager.CollisionUpdater = new RefinedCollisionUpdater(
                    (Collidable)m_displayedBankManager,
                    (Collider)m_hero,
                    true);
            // We initialize the hero with an initialized collision handler and graphical state handler.
            m_hero.PositionUpdater = (IPositionUpdater)simpleIntegrator;
            // RenderLayout fills the animator by ref from the active item's sequence and the saved
            // attributes, so it relies on the hero having an active item at this point.
            HeroAnimator tss = new HeroAnimator(m_hero);
            ServiceLocator.GetSpriteRenderer().RenderLayout(
                    ref tss,
                    m_hero.GetActiveItem().GetSequence(),
                    Gardener.SaveSession.GetAttributes(), 0);
            m_hero.TextureUpdater = (ITextureUpdater)tss;
            // Given this screen's Content, so the static front-end textures belong to that content
            // manager and are released when UnloadContent unloads it.
            LoadStaticTextures(Content);
            m_backGroundMapTexture = Content.Load<Texture2D>(StringTable.Get(2071805600));
            m_backTexture = Content.Load<Texture2D>(StringTable.Get(2071805690));
            // The shadow target is the viewport scaled by m_shadowZoomRatio, so with 0.5 a
            // 1280x720 viewport gives 640x360, which Draw stretches back by 1/0.5 = 2. It has no
            // depth buffer because only sprites are drawn into it.
            m_pRenderTargetShadows = new RenderTarget2D(base.ScreenManager.GraphicsDevice,
                (int)(base.ScreenManager.GraphicsDevice.Viewport.Width * m_shadowZoomRatio),
                (int)(base.ScreenManager.GraphicsDevice.Viewport.Height * m_shadowZoomRatio), false, SurfaceFormat.Color, DepthFormat.None);
            // XNA blending computes source times SourceBlend plus destination times
            // DestinationBlend. With Zero and SourceAlpha, the sprite's color is ignored and the
            // mask is multiplied by the sprite's alpha: transparent texels clear it, opaque ones
            // leave it unchanged.
            m_pBlendStateSubShadow = new BlendState();
            m_pBlendStateSubShadow.AlphaBlendFunction = BlendFunction.Add;
            m_pBlendStateSubShadow.AlphaSourceBlend = Blend.Zero;
            m_pBlendStateSubShadow.AlphaDestinationBlend = Blend.SourceAlpha;
            m_pBlendStateSubShadow.ColorBlendFunction = BlendFunction.Add;
            m_pBlendStateSubShadow.ColorSourceBlend = Blend.Zero;
            m_pBlendStateSubShadow.ColorDestinationBlend = Blend.SourceAlpha;
            // Here the source is weighted by its own color and the destination by the source
            // alpha. A light sprite therefore adds its per-channel squared color while scaling the
            // existing mask by its alpha. ComputeFogOfWar uses this state for the hero light.
            m_pBlendStateMinShadow = new BlendState();
            m_pBlendStateMinShadow.AlphaBlendFunction = BlendFunction.Add;
            m_pBlendStateMinShadow.AlphaSourceBlend = Blend.SourceColor;
            m_pBlendStateMinShadow.AlphaDestinationBlend = Blend.SourceAlpha;
            m_pBlendStateMinShadow.ColorBlendFunction = BlendFunction.Add;
            m_pBlendStateMinShadow.ColorSourceBlend = Blend.SourceColor;
            m_pBlendStateMinShadow.ColorDestinationBlend = Blend.SourceAlpha;

            m_shadowWallTexture = Content.Load<Texture2D>(StringTable.Get(2071805686));
            m_lightHeroTexture = Content.Load<Texture2D>(StringTable.Get(2071805441));
            m_lightHeroGemTexture = Content.Load<Texture2D>(StringTable.Get(2071805529));
            m_lightNewMapHoleTexture = Content.Load<Texture2D>(StringTable.Get(2071805554));
            m_lightNewMapModifierAEGTexture = Content.Load<Texture2D>(StringTable.Get(2071804303));
            m_lightNewMapBonusTexture = Content.Load<Texture2D>(StringTable.Get(2071804382));
            m_lightNewMapModifierTexture = Content.Load<Texture2D>(StringTable.Get(2071804397));
            // Ten entries, one for each tile state value from 0 to 9 that DisplayFogOfWarGem uses
            // as an index.
            m_lightNewMapTexture = new Texture2D[10];
            m_lightNewMapTexture[0] = Content.Load<Texture2D>(StringTable.Get(2071804167));
            m_lightNewMapTexture[1] = Content.Load<Texture2D>(StringTable.Get(2071804254));
            m_lightNewMapTexture[2] = Content.Load<Texture2D>(StringTable.Get(2071804265));
            m_lightNewMapTexture[3] = Content.Load<Texture2D>(StringTable.Get(2071804032));
            m_lightNewMapTexture[4] = Content.Load<Texture2D>(StringTable.Get(2071804123));
            m_lightNewMapTexture[5] = Content.Load<Texture2D>(StringTable.Get(2071804146));
            m_lightNewMapTexture[6] = Content.Load<Texture2D>(StringTable.Get(2071803917));
            m_lightNewMapTexture[7] = Content.Load<Texture2D>(StringTable.Get(2071803940));
            m_lightNewMapTexture[8] = Content.Load<Texture2D>(StringTable.Get(2071804031));
            m_lightNewMapTexture[9] = Content.Load<Texture2D>(StringTable.Get(2071804822));
            // The HUD is created only after the hero is fully set up, since it receives the hero.
            m_hud = new GameHud(this, m_hero);
            m_hud.LoadContent();
            // Resets the game's elapsed time so the long load doesn't reach Update as one very
            // long first frame.
            ScreenManager.Game.ResetElapsedTime();
        } // LoadContent(.)


        /// <summary>
        /// Loads the shared front-end textures, button images and fonts into the static fields.
        /// Being public and static, other code can call it with its own content manager, and each
        /// call replaces the references.
        /// </summary>
        static public void LoadStaticTextures(ContentManager a_content)
        {
            ms_frontEndBackTexture = a_content.Load<Texture2D>(StringTable.Get(2071804833));
            ms_frontEndBackVerboseTexture = a_content.Load<Texture2D>(StringTable.Get(2071804923));
            ms_frontEndBackTextureLoading = a_content.Load<Texture2D>(StringTable.Get(2071804682));
            ms_frontEndBackTextureSelection = a_content.Load<Texture2D>(StringTable.Get(2071804707));
            ms_frontEndBackTextureWeapon = a_content.Load<Texture2D>(StringTable.Get(2071804788));
            ms_frontEndBackTextureCharacter = a_content.Load<Texture2D>(StringTable.Get(2071804548));
            LoadDynamicMenuButtonsTextures(a_content);
            ms_frontEndFont = a_content.Load<SpriteFont>(StringTable.Get(2071794135));
            ms_frontEndTitleFont = a_content.Load<SpriteFont>(StringTable.Get(2071794161));
        }

        /// <summary>
        /// There is a way to load these ones faster but this costs a bit of memory.
        /// Though it's simple.
        /// </summary>
        /// <param name="a_content"></param>
        static public void LoadDynamicMenuButtonsTextures(ContentManager a_content)
        {
            // Each asset name is the session state's hint for that button id, so the loaded images
            // follow whatever hints the session state returns.
            ms_buttonA = a_content.Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.ButtonA));
            ms_buttonB = a_content.Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.ButtonB));
            ms_buttonX = a_content.Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.ButtonX));
            ms_buttonY = a_content.Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.ButtonY));
        }

        /// <summary>
        /// Gives the hero the starting weapon and makes it the active item.
        /// </summary>
        private void GiveStartingWeapon()
        {
            // The attack controller takes a LevelThumbnail built with help enabled as its stats.
            // It is added to the inventory, passed to BuyItem with no first argument, and its kind
            // then selects the active slot.
            bool bShowHelp = true;
            AttackController attack = new AttackController((IPlayerStats)new LevelThumbnail(bShowHelp));
            m_hero.GetInventory().TryAddCard(attack);
            GameUtilities.BuyItem(null, (IDescriptible)attack.GetSequence(), m_hero);
            m_hero.SetActiveItemSlot(attack.GetKind());
        }


        /// <summary>
        /// Unload graphics content used by the game.
        /// </summary>
        public override void UnloadContent()
        {
            // Releases every asset loaded through this screen's Content, including the static
            // textures LoadContent passed to LoadStaticTextures.
            base.UnloadContent();
            Content.Unload();
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Updates the state of the game. This method checks the GameScreen.IsActive
        /// property, so the game will stop updating when the pause menu is active,
        /// or if you tab away to a different application.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // The base updates transitions first. All game work below runs only while IsActive.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            if (IsActive)
            {
                // MusicPlayer.PlayRandomMusic is called on every active update while the play mode
                // is 0.
                if (m_hero.GetPlayMode() == 0)
                {
                    MusicPlayer.PlayRandomMusic();
                }

                // The first active update after a death handles the return from the expiry screen
                // instead of running a normal frame.
                if (m_bUpdating)
                {
                    m_bUpdating = false;
                    // Back from the end-of-game screen: the trial mode finishes the game here.
                    if (GameStateManagementGame.IsTrialMode())
                    {
                        // In trial mode the status becomes Finished, which sends the check further
                        // down to the highscore and menu path in this same update.
                        m_hero.Completion.Equals(m_hero.Completion.GetLeavePrincess());
                        m_hero.GameStatus = EGameStatus.Finished;
                    }
                    else
                    {
                        // Outside trial mode play resumes: the status returns to Playing, and the
                        // clock and music restart.
                        m_hero.GameStatus = EGameStatus.Playing;
                        Base.Time.Resume();
                        Base.BaseAudio.Instance.PlayMusic(1);
                    }
                }
                else
                {
                    // Applies a zoom requested by HandleInput, then recenters, because a zoom
                    // change moves the visible area.
                    if (m_checkChangeZoom)
                    {
                        m_DisplayWindow.ZoomIn();
                        CenterDisplayWindowOnHero();
                        m_checkChangeZoom = false;
                    }
                    ServiceLocator.GetDynamicMenuManager().EnterFrame();
                    // Compute a value that we use to give the hero constant speed whatever the refreshing frame rate.
                    m_refreshTimeFactor = gameTime.ElapsedGameTime.Milliseconds * 0.001f;
                    // The order matters: the level source and level update first, then the hero
                    // moves, then collisions are resolved against the new positions, and the HUD
                    // updates last.
                    DungeonLevelManager bankManager = (DungeonLevelManager)m_displayedBankManager.CurrentBankManager;
                    bankManager.GetLevelSource().Update(gameTime);
                    m_displayedBankManager.Update(gameTime);
                    m_hero.Update(gameTime);
                    m_displayedBankManager.HandleAllCollisions();
                    m_hud.Update(gameTime);
                    // A pending help request opens the help screen once, and the slot returns to
                    // the Count sentinel.
                    if (ms_displayGardenHelp != EHelpMode.Count)
                    {
                        HelpPagesScreen.OpenHelpScreen(base.ScreenManager, base.ControllingPlayer, m_hero, ms_displayGardenHelp);
                        ms_displayGardenHelp = EHelpMode.Count;
                    }
                    ServiceLocator.GetDynamicMenuManager().EndFrame(gameTime);
                } // bUpdating == false

                // Every status other than Playing leaves the normal flow, including the Finished
                // status set just above in trial mode.
                if (m_hero.GameStatus != EGameStatus.Playing)
                {
                    if (m_hero.GameStatus == EGameStatus.Dead)
                    {
                        // On death the clock is paused, the expiry screen is pushed and the method
                        // returns. m_bUpdating makes the next active update handle the outcome.
                        m_bUpdating = true;
                        Base.Time.Pause();
                        TrialExpiryScreen expiryScreen = new TrialExpiryScreen(m_difficulty, m_hero);
                        ScreenManager.AddScreen(expiryScreen, base.ControllingPlayer);
                        return;
                    }
                    // Every status other than Dead records the highscore, starts saving highscores
                    // and game data, and loads the hero status and play menu screens through the
                    // loading screen.
                    AddHighscoreEntry();
                    Highscores2.Storage.Instance.StartSaving();
                    GameDataStorage.SaveGameData();
                    // Display menu
                    {
                        // A one-column grid layout for the play menu entries.
                        IMenuEntriesLayouter layouter = new GridMenuLayouter(1, 150, 520, new Vector2(192, 72));
                        LoadingScreen.Load(
                            base.ScreenManager, false, base.ControllingPlayer,
                                    string.Empty,
                                            string.Empty,
                                new Vector2(100, 450), StringTable.Get(2071792861),
                                new GameScreen[]
                                {
                                    new HeroStatusScreen(m_difficulty, m_hero),
                                    new PlayMenuScreen(layouter, m_difficulty, m_hero)
                                });
                    }
                }

            } // IsActive() - base
        }


        /// <summary>
        /// Draws the hero's light centered on the hero. Its margin is Capacity + (stage + 1) x
        /// Limit, scaled by energy over max energy, and Inflate adds it to each side, so the
        /// rectangle widens by twice that. Any texture other than the gem light is drawn into the
        /// shadow target at coordinates scaled by m_shadowZoomRatio; the gem light is drawn at
        /// full-screen coordinates.
        /// </summary>
        protected void DisplayFogOfWarHero(Texture2D a_lightTexture)
        {
            SpriteBatch spriteBatch = base.ScreenManager.SpriteBatch;
            Rectangle rectHero = m_hero.OffsetedSpriteRectangle;
            int size = GameTuning.Capacity + (m_hero.GetStageLevel() + 1) * GameTuning.Limit;
            size = (int)(size * (m_hero.GetEnergy() / m_hero.GetMaxEnergy()));
            rectHero.Inflate(size, size);
            Rectangle destinationHero = new Rectangle();
            // Nothing is drawn when the inflated rectangle lies outside the display window.
            bool bHeroInWindow = m_DisplayWindow.TransformSpriteRectangle(rectHero, out destinationHero, false);
            if (bHeroInWindow)
            {
                if (a_lightTexture != m_lightHeroGemTexture)
                {
                    // Drawn into the reduced shadow render target.
                    Rectangle shadowRect = new Rectangle(
                        (int)(destinationHero.X * m_shadowZoomRatio), (int)(destinationHero.Y * m_shadowZoomRatio),
                        (int)(destinationHero.Width * m_shadowZoomRatio), (int)(destinationHero.Height * m_shadowZoomRatio));
                    spriteBatch.Draw(a_lightTexture, shadowRect, null, Color.White);
                }
                else
                {
                    spriteBatch.Draw(a_lightTexture, destinationHero, null, Color.White);
                }
            }
        }


        /// <summary>
        /// Draws a light for each visible cell that has a non-10 gem state, a modifier row or a
        /// qualifying bonus. With a_mask, the hole texture goes into the shadow target at scaled
        /// coordinates. Without it, colored lights are drawn twice at full screen coordinates,
        /// spinning in opposite directions, for the additive pass in Draw.
        /// </summary>
        protected void DisplayFogOfWarGem(
            GameTime gameTime,
            ref Point a_leftUpCellCoord,
            bool a_mask
            )
        {
            SpriteBatch spriteBatch = base.ScreenManager.SpriteBatch;
            DungeonLevelManager iterationMap = (DungeonLevelManager)m_displayedBankManager.CurrentBankManager;
            iterationMap.GetWorldInfo();
            int gemSize1 = 70;
            int gemSize2 = 140;
            // The loops cover the visible grid at the current zoom plus one extra cell on each
            // side, so lights of cells just off screen can still reach into view. With a zoom
            // range of 1 and 20 columns, j runs from X-1 to X+21.
            int zoomRange = GridLayout.GetZoomRange(m_DisplayWindow.ZoomValues[m_DisplayWindow.ZoomIndex]);
            for (int j = a_leftUpCellCoord.X - 1; j <=
                        a_leftUpCellCoord.X + zoomRange * GridLayout.ColumnCount + 1; j++)
            {
                for (int k = a_leftUpCellCoord.Y - 1; k <=
                    a_leftUpCellCoord.Y + zoomRange * GridLayout.RowCount + 1; k++)
                {
                    byte colorGem = iterationMap.GetTileStateB(j, k);
                    byte actionObject = GameDataStorage.BinaryState.tiles[j][k].GetSheetRow();
                    // Sheet rows 18 to 26 count as a bonus only while the level's first unset
                    // index equals the hero's tile state. Such bonuses get the larger 140 light.
                    bool bIsBonusGoodForPrincess = actionObject >= 18 && actionObject <= 26
                                    && GardenLevel.GetFirstUnsetIndex() == m_hero.GetTileState();
                    // Sheet row 1 marks a modifier, the row LoadContent sets on the start tile.
                    bool bIsModifier = (actionObject == 1);
                    // A tile state byte of 10 draws nothing, unless the cell is a modifier or a
                    // qualifying bonus.
                    if (colorGem != 10 || bIsModifier || bIsBonusGoodForPrincess)
                    {
                        int currentGemSize;
                        if (bIsBonusGoodForPrincess)
                        {
                            currentGemSize = gemSize2;
                        }
                        else
                        {
                            currentGemSize = gemSize1;
                        }
                        Point cellCoord = new Point(j, k);
                        Point pointGem = DungeonLevelManager.ToWorldPosition(cellCoord);
                        // The square is centered 30 pixels right and down from the cell's world
                        // position. With size 70 it spans from X-40 to X+100 horizontally.
                        Rectangle localRectGem = new Rectangle(
                           pointGem.X + 30 - currentGemSize, // x
                           pointGem.Y + 30 - currentGemSize, // y
                           currentGemSize * 2, currentGemSize * 2);                       // width, height
                        Rectangle destinationGem = new Rectangle();
                        bool bGemInWindow = m_DisplayWindow.TransformSpriteRectangle(localRectGem, out destinationGem, false);
                        if (bGemInWindow)
                        {
                            Texture2D baseTexture = null;
                            if (a_mask)
                            {
                                baseTexture = m_lightNewMapHoleTexture;
                                // The mask pass has no rotation, so the scaled rectangle is used
                                // as is. The hole texture acts on the mask through the blend state
                                // ComputeFogOfWar set for this batch.
                                Rectangle destRect1 = new Rectangle(
                                (int)(destinationGem.X * m_shadowZoomRatio), (int)(destinationGem.Y * m_shadowZoomRatio),
                                (int)(destinationGem.Width * m_shadowZoomRatio), (int)(destinationGem.Height * m_shadowZoomRatio));
                                spriteBatch.Draw(baseTexture, destRect1, null, Color.White);
                            }
                            else
                            {
                                // Texture priority is bonus first, then modifier, then the color
                                // array indexed by the tile state byte.
                                if (bIsBonusGoodForPrincess) // Bonus
                                {
                                    baseTexture = m_lightNewMapBonusTexture;
                                }
                                else if (bIsModifier)
                                {
                                    baseTexture = m_lightNewMapModifierTexture;
                                }
                                else
                                {
                                    baseTexture = m_lightNewMapTexture[colorGem];
                                }
                                Vector2 origin = new Vector2(baseTexture.Width * 0.5f, baseTexture.Height * 0.5f);
                                // The tile level sets the spin period: angle = time in ms x 2π /
                                // (1000 x level), which is one full turn every level seconds, so
                                // level 4 turns once every 4 seconds.
                                byte mod = iterationMap.GetTileLevel(j, k);
                                float angle = (int)gameTime.TotalGameTime.TotalMilliseconds *
                                                                                (float)(2.0 * Math.PI / (1000.0f * mod));
                                // When an origin is given, SpriteBatch places that texture point
                                // at the rectangle's position. Shifting the rectangle by half its
                                // size keeps the texture's center on the center of the square.
                                destinationGem.Offset(destinationGem.Width / 2, destinationGem.Height / 2);
                                spriteBatch.Draw(baseTexture, destinationGem, null, Color.White, angle, origin,
                                    SpriteEffects.None, 0);
                                // The second draw uses the negated angle, so the two copies
                                // counter-rotate.
                                spriteBatch.Draw(baseTexture, destinationGem, null, Color.White, -angle, origin,
                                    SpriteEffects.None, 0);
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Draws the rotating wall shadows into the fog of war.
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="a_leftUpCellCoord"></param>
        protected void DisplayFogOfWarWorld(
            GameTime gameTime,
            ref Point a_leftUpCellCoord
           )
        {
            // Draws a rotating wall shadow, a 256-pixel square around the cell's offset point,
            // into the shadow target for each visible cell that has a tile state set. Cells run
            // from one before the top-left cell to the visible count at the current zoom.
            SpriteBatch spriteBatch = base.ScreenManager.SpriteBatch;
            DungeonLevelManager iterationMap = (DungeonLevelManager)m_displayedBankManager.CurrentBankManager;
            iterationMap.GetWorldInfo();
            int gemSize = 128;
            Vector2 rotationOrigin = new Vector2(
                m_shadowWallTexture.Width * 0.5f,
                    m_shadowWallTexture.Height * 0.5f);
            int zoomRange = GridLayout.GetZoomRange(m_DisplayWindow.ZoomValues[m_DisplayWindow.ZoomIndex]);
            for (int j = a_leftUpCellCoord.X - 1; j <= a_leftUpCellCoord.X +
                        zoomRange * GridLayout.ColumnCount; j++)
            {
                for (int k = a_leftUpCellCoord.Y - 1; k <= a_leftUpCellCoord.Y +
                    zoomRange * GridLayout.RowCount; k++)
                {
                    if (DungeonLevelManager.HasTileStateSet(j, k))
                    {
                        Point cellCoord = new Point(j, k);
                        Point pointGem = DungeonLevelManager.ToWorldPosition(cellCoord);
                        Rectangle localRectGem = new Rectangle(
                           pointGem.X + 30 - gemSize, // x
                           pointGem.Y + 30 - gemSize, // y
                           gemSize * 2, gemSize * 2);                              // width, height
                        Rectangle destinationGem = new Rectangle();
                        bool bGemInWindow = m_DisplayWindow.TransformSpriteRectangle(localRectGem, out destinationGem, false);
                        if (bGemInWindow)
                        {
                            byte mod = iterationMap.GetTileLevel(j, k);
                            // The sign follows the tile level's parity: even levels give 1 and odd
                            // levels give -1. Level 3 turns backwards once every 3 seconds, while
                            // level 2 turns forwards every 2 seconds.
                            int sign = 1 - 2 * (mod % 2);
                            float angle = sign * (int)gameTime.TotalGameTime.TotalMilliseconds *
                                                                            (float)(2.0 * Math.PI / (1000.0f * mod));
                            // Shifting by half the size puts the rectangle's position at the
                            // square's center, where the texture's center origin lands. The whole
                            // rectangle is then scaled into target coordinates.
                            destinationGem.Offset(destinationGem.Width / 2, destinationGem.Height / 2);
                            Rectangle destRect = new Rectangle(
                            (int)(destinationGem.X * m_shadowZoomRatio), (int)(destinationGem.Y * m_shadowZoomRatio),
                            (int)(destinationGem.Width * m_shadowZoomRatio), (int)(destinationGem.Height * m_shadowZoomRatio));
                            spriteBatch.Draw(m_shadowWallTexture, destRect, null, Color.White, angle, rotationOrigin,
                                SpriteEffects.None, 0);
                        }
                    }
                }
            }
        }





        /// <summary>
        /// This is doing all the fog of war (shader).
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="a_leftUpCellCoord"></param>
        protected void ComputeFogOfWar(
            GameTime gameTime,
            ref Point a_leftUpCellCoord
            )
        {
            // Builds the fog mask in the shadow target: clear it to the averaged dark tile color,
            // blend in the hero light, then draw gem holes and wall shadows. Resetting the render
            // target to null returns drawing to the back buffer. Draw must call this first, since
            // it also refreshes the background tint color.
            m_maskColor = Color.Transparent;
            m_bankManager = (DungeonLevelManager)m_displayedBankManager.CurrentBankManager;
            m_bankManager.AverageTileColor(a_leftUpCellCoord.X, a_leftUpCellCoord.Y,
                ref m_maskColor, GameTuning.PaletteDark);
            m_bankManager.AverageTileColor(a_leftUpCellCoord.X, a_leftUpCellCoord.Y,
                ref m_maskWorldColor, GameTuning.PaletteMuted);
            this.ScreenManager.GraphicsDevice.SetRenderTarget(m_pRenderTargetShadows);
            this.ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, m_maskColor, 0, 0);
            SpriteBatch spriteBatch = base.ScreenManager.SpriteBatch;
            // Each Begin fixes the blend state for its sprites, so the hero light gets its own
            // batch, which must end before the second state is used.
            spriteBatch.Begin(SpriteSortMode.Deferred, m_pBlendStateMinShadow);
            this.DisplayFogOfWarHero(m_lightHeroTexture);
            spriteBatch.End();
            spriteBatch.Begin(SpriteSortMode.Deferred, m_pBlendStateSubShadow);
            this.DisplayFogOfWarGem(gameTime, ref a_leftUpCellCoord, true);
            this.DisplayFogOfWarWorld(gameTime, ref a_leftUpCellCoord);
            spriteBatch.End();
            this.ScreenManager.GraphicsDevice.SetRenderTarget(null);
        }

        /// <summary>
        /// Reads the gamer name and network status for the controlling player, then records the
        /// score. ControllingPlayer.Value requires a controlling player to be set.
        /// </summary>
        private void AddHighscoreEntry()
        {
            Highscores2.ENetworkStatus networkStatus = Highscores2.ENetworkStatus.OFFLINE;
            String strName = String.Empty;
            Highscores2.Storage.GetGamerAndNetworkInfo(ControllingPlayer.Value, ref strName, out networkStatus);
            AddHighscoreEntry(strName, networkStatus);
        }
        /// <summary>
        /// Add highscore entry for the current game.
        /// </summary>
        /// <param name="strName"></param>
        private void AddHighscoreEntry(
                String strName, Highscores2.ENetworkStatus networkStatus)
        {
            int minutes, seconds;
            // Get the current time the player took
            Base.Time.Get(out minutes, out seconds);
            // Seconds played, e.g. 1 min 25 s gives 85.
            int time = 60 * minutes + seconds;
            int nbHits = m_hero.NbHits;
            int completionLevel = m_hero.Completion.GetValue();
            // Hits and time are negated, so fewer hits and a shorter time give larger values. The
            // entry also carries the current tick time, the name, the difficulty text and the
            // completion value.
            Highscores2.Highscore score = new Highscores2.Highscore(
                new DateTime(Highscores2.Timing.NowTicks),
                strName, m_difficulty.ToString(),
                -nbHits, -time, completionLevel, string.Empty);
            Highscores2.Storage.Instance.AddHighscore(score, networkStatus);
        }
        #endregion

        #region Handle Input

        /// <summary>
        /// Recenters the display window on the hero's world position. Update calls it after a zoom
        /// change, and HandleInput calls it after movement.
        /// </summary>
        private void CenterDisplayWindowOnHero()
        {
            Point pos = m_hero.WorldPosition;
            m_DisplayWindow.AutoCenter(pos.X, pos.Y);
        }

        /// <summary>
        /// Handles user input for the gameplay.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;
            base.HandleInput(input);

            if ((object)input == null)
            {
                throw new ArgumentNullException(StringTable.Get(2071793703));
            }
            // Keyboard and gamepad states are read at the controlling player's index; the mouse
            // has a single shared state.
            int controlIndex = (int)ControllingPlayer.Value;
            KeyboardState currentKBState = input.CurrentKeyboardStates[controlIndex];
            GamePadState currentGPState = input.CurrentGamePadStates[controlIndex];
            MouseState currentMState = input.CurrentMouseState;
            // A gamepad that was connected before and isn't now counts as a pause request.
            bool bDeviceLost = !currentGPState.IsConnected && input.GamePadWasConnected[controlIndex];

            // Right after the tutorial closes, a held confirm press ends this call, so that press
            // doesn't also act in the game.
            if (HelpPagesScreen.tutorialExited && HelpPagesScreen.IsConfirmPressed(currentKBState, currentGPState, Keys.None)) return;
            bool bPaused = input.IsPauseGame(ControllingPlayer);
            // Pausing pushes the pause menu and returns before any other input is handled and
            // before the previous states are stored.
            if (bPaused || bDeviceLost)
            {
                IMenuEntriesLayouter layouter = new GridMenuLayouter(1, 100, 120, new Vector2(128, 72));
                ScreenManager.AddScreen(
                    new PauseMenuScreen(
                        layouter,
                        m_hero),
                    ControllingPlayer);
                return;
            }
            ServiceLocator.GetDynamicMenuManager().HandleInput(ControllingPlayer, input);
            m_hud.HandleInput(input);
            // Zoom reacts only to a new press, meaning currently down and previously up, on the
            // left shoulder or keyboard key 15. It only sets the flag that Update applies.
            if ((currentGPState.IsButtonDown(Buttons.LeftShoulder) && m_GamePadPrevState.IsButtonUp(Buttons.LeftShoulder)) ||
                (currentKBState.IsKeyDown(KeyMappings.PrimaryKeys[15]) && m_KeyboardPrevState.IsKeyUp(KeyMappings.PrimaryKeys[15])))
            {
                m_checkChangeZoom = true;
            }
            // The map and stats screens test for a held button, not a new press.
            if (currentGPState.Buttons.RightShoulder == ButtonState.Pressed || currentKBState.IsKeyDown(KeyMappings.PrimaryKeys[6]))
            {
                DungeonLevelManager displayMap = (DungeonLevelManager)m_displayedBankManager.CurrentBankManager;
                ScreenManager.AddScreen(
                    new TreasureMapScreen(new PlayerIndex?(ControllingPlayer.Value), displayMap, m_hero, false)
                    , ControllingPlayer);
            }
            if (currentGPState.Buttons.Y == ButtonState.Pressed || currentKBState.IsKeyDown(KeyMappings.PrimaryKeys[7]))
            {
                ScreenManager.AddScreen(
                    new StatsScreen(new PlayerIndex?(ControllingPlayer.Value), m_hero, default(MenuContext))
                    , ControllingPlayer);
            }
            // The first held fire input wins, checked in order: gamepad right trigger, keyboard
            // key 9, then mouse left. bShootReleased is true only if that input was up in the
            // previous state, that is, on the frame the press starts.
            bool bShootReleased = false;
            bool bMouseFired = false;
            if (bMouseFired = currentGPState.IsButtonDown(Buttons.RightTrigger))
            {
                bShootReleased = m_GamePadPrevState.IsButtonUp(Buttons.RightTrigger);
            }
            else if (bMouseFired = currentKBState.IsKeyDown(KeyMappings.PrimaryKeys[9]))
            {
                bShootReleased = m_KeyboardPrevState.IsKeyUp(KeyMappings.PrimaryKeys[9]);
            }
            else if (bMouseFired = (currentMState.LeftButton == ButtonState.Pressed))
            {
                bShootReleased = m_MousePrevState.LeftButton == ButtonState.Released;
            }
            if (bMouseFired)
            {
                m_hero.TryUseItem(bMouseFired, bShootReleased);
            }
            else
            {
                // The gamepad left trigger uses the item only when no fire input is held, with the
                // same new-press test.
                bool bRunOrThrowPressed = false;
                if (bRunOrThrowPressed = currentGPState.IsButtonDown(Buttons.LeftTrigger))
                {
                    bShootReleased = m_GamePadPrevState.IsButtonUp(Buttons.LeftTrigger);
                }
                if (bRunOrThrowPressed)
                {
                    m_hero.TryUseItem(bRunOrThrowPressed, bShootReleased);
                }
            }
            // A right stick click, a right stick tilted past 0.5 on either axis, key 10, or a new
            // right mouse press starts the active item.
            if (currentGPState.IsButtonDown(Buttons.RightStick)
                || currentGPState.ThumbSticks.Right.X > 0.5f || currentGPState.ThumbSticks.Right.X < -0.5f
                || currentGPState.ThumbSticks.Right.Y > 0.5f || currentGPState.ThumbSticks.Right.Y < -0.5f
                || currentKBState.IsKeyDown(KeyMappings.PrimaryKeys[10])
                || input.IsNewMouseButtonPress(GameTuning.ButtonRight))
            {
                m_hero.GetActiveItem().Start();
            }
            {       // input management << speed, direction & walk
                // The keyboard overrides the left stick: keys 2 and 3 set x to -1 and 1, and keys
                // 0 and 1 set y to 1 and -1. When both keys of a pair are held, the later check
                // wins, so key 3 beats 2 and key 1 beats 0.
                GamePadThumbSticks thumbsticks = currentGPState.ThumbSticks;
                float x = thumbsticks.Left.X;
                float y = currentGPState.ThumbSticks.Left.Y;
                if (currentKBState.IsKeyDown(KeyMappings.PrimaryKeys[2]))
                {
                    x = -1.0f;
                }
                if (currentKBState.IsKeyDown(KeyMappings.PrimaryKeys[3]))
                {
                    x = 1.0f;
                }
                if (currentKBState.IsKeyDown(KeyMappings.PrimaryKeys[0]))
                {
                    y = 1.0f;
                }
                if (currentKBState.IsKeyDown(KeyMappings.PrimaryKeys[1]))
                {
                    y = -1.0f;
                }
                // Movement is scaled by m_refreshTimeFactor as last written by Update.
                m_hero.HandleEntry(x, y, m_refreshTimeFactor);
                CenterDisplayWindowOnHero();

                //<< action & callback management (collectibles & door traversal)
                if (currentGPState.IsButtonDown(Buttons.A) || currentKBState.IsKeyDown(KeyMappings.PrimaryKeys[4]) || currentMState.RightButton == ButtonState.Pressed)
                {
                    // The action goes to the first IInputHandler among the hero's current
                    // collisions. A handler that resolves only after release is skipped unless A,
                    // key 4 or the right mouse button is newly pressed, and the first handler that
                    // acts ends the loop.
                    foreach (CollisionStruct cp in m_hero.CollisionStructList)
                    {
                        Collidable le = cp.Object;
                        IInputHandler ihLeInputHandler = le as IInputHandler;
                        if (ihLeInputHandler != null)
                        {
                            if (ihLeInputHandler.OnlyResolveAButtonIfHasBeenReleased())
                            {
                                if (input.IsNewButtonPress(Buttons.A, ControllingPlayer.Value, out playerIndex)
                                   == false && input.IsNewKeyPress(KeyMappings.PrimaryKeys[4], ControllingPlayer.Value, out playerIndex)
                                       == false && input.IsNewMouseButtonPress(GameTuning.ButtonRight) == false)
                                {
                                    continue;
                                }
                            }
                            // do it if button hasn't already been pressed or if this handler always acts
                            ihLeInputHandler.HandleAPressed(m_hero, cp);
                            break;
                        }
                    }
                    // While the action input is held, the jump keeps ticking; releasing it ends
                    // the jump hold. The right mouse button counts here as well as in the start
                    // check above.
                    m_hero.TickJump();
                }
                else
                {
                    m_hero.EndJumpHold();
                }
                // prepare for next input
                m_hero.SetSpeedScale(GameTuning.Multiplier);
                m_hero.SetJumpScale(GameTuning.Growth);
                // These are the only lines that store previous states, so every edge test compares
                // against the last call that got this far.
                m_GamePadPrevState = currentGPState;
                m_KeyboardPrevState = currentKBState;
                m_MousePrevState = currentMState;
            }

        }
        #endregion

        #region Draw



        public override void Draw(GameTime gameTime)
        {
            // The top-left visible world point gives the first cell that both fog passes iterate
            // from.
            Point leftUpTopPointInWorldFrame = m_DisplayWindow.GetLeftUpPointInMainFrame();
            Point leftUpCardCoord = DungeonLevelManager.ToTileCoordinate(leftUpTopPointInWorldFrame);
            // Filling the home render target
            ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, m_clearColor, 0, 0);
            // Display the shadows
            this.ComputeFogOfWar(gameTime, ref leftUpCardCoord);

            // We set the transformed refresh rectangle.
            float dimScale = m_DisplayWindow.ZoomValues[m_DisplayWindow.ZoomIndex];
            // The source rectangle is the scroll and viewport divided by the zoom and is drawn
            // back at that zoom. At zoom 2, a 1280x720 viewport reads a 640x360 area starting at
            // half the scroll and scales it to full screen. The wrap sampler repeats the texture
            // wherever the rectangle leaves it.
            Rectangle sreRectangle = new Rectangle(
                 (int)(m_DisplayWindow.Scroll.X / dimScale),
                 (int)(m_DisplayWindow.Scroll.Y / dimScale),
                 (int)(ScreenManager.GraphicsDevice.Viewport.Width / dimScale),
                 (int)(ScreenManager.GraphicsDevice.Viewport.Height / dimScale)
                             );
            SpriteBatch spriteBatch = base.ScreenManager.SpriteBatch;
            // Immediate mode applies its states at Begin, so the wrap sampler set just after it is
            // in force for the background draw.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            ScreenManager.GraphicsDevice.SamplerStates[0] = m_ssMinimal;
            spriteBatch.Draw(m_backGroundMapTexture, Vector2.Zero, sreRectangle,
                m_maskWorldColor, 0, Vector2.Zero,
                        dimScale, SpriteEffects.None, 0);
            spriteBatch.End();
            // Above zoom 1 the batch is immediate, so the point-clamp sampler set right after
            // Begin holds while the magnified level is drawn.
            if (m_DisplayWindow.ZoomValues[m_DisplayWindow.ZoomIndex] > 1.0f)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            }
            else
            {
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            }
            ScreenManager.GraphicsDevice.SamplerStates[0] = m_ssExtendBorder;
            m_displayedBankManager.Draw(spriteBatch, m_DisplayWindow);
            // The shadow target is stretched by 1 / m_shadowZoomRatio back to full screen, over
            // the level in the same batch.
            spriteBatch.Draw(m_pRenderTargetShadows,
                new Rectangle(0, 0, (int)(m_pRenderTargetShadows.Width * (1.0f / m_shadowZoomRatio)), (int)(m_pRenderTargetShadows.Height * (1.0f / m_shadowZoomRatio))),
                null, Color.White);
            spriteBatch.End();
            // Second rendering pass on the shadows for the space not occupied by walls
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);
            {
                // This additive pass adds the colored gem lights and the hero gem light at full
                // resolution on top of the shadowed scene.
                this.DisplayFogOfWarGem(gameTime, ref leftUpCardCoord, false);
                this.DisplayFogOfWarHero(m_lightHeroGemTexture);
            }
            spriteBatch.End();
            // Dynamic menus and the HUD are drawn after the world so they appear on top. The HUD
            // is asked to fill its background.
            ServiceLocator.GetDynamicMenuManager().Draw(gameTime, m_DisplayWindow);
            bool bFillBackground = true;
            m_hud.Draw(gameTime, bFillBackground);
            base.Draw(gameTime);
            // If the game is transitioning on or off, fade it out to black.
            if (TransitionPosition > 0)
            {
                ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
            }

        }

        #endregion
    } // gameplay-
}
