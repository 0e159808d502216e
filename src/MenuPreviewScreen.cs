/*
 * Lets a player edit a character appearance across six option rows while a rendered preview and a
 * generated name update alongside. LoadContent wires the shared sprite and effect renderers to the
 * screen manager, creates the preview picture and a matching render target, and randomizes the
 * appearance before the first render. HandleInput uses edge-triggered keys, buttons and stick
 * crossings: left and right cycle the selected row's option, up and down move between rows, and
 * other buttons toggle auto-randomizing or cycle a color trait. Every appearance change goes
 * through RefreshPreview, which re-renders the picture and regenerates the name. Update also
 * services a re-randomize request raised through the static syncRoot. Selecting the start entry
 * saves the appearance and name into Gardener.SaveSession and opens the next menu.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Base;



    sealed class MenuPreviewScreen : MenuScreen
    {

        #region Fields


        MenuEntryIcon startEntry;
        string titleText = StringTable.dsy(2071815029);

        Texture2D backgroundTexture;
        Texture2D frameTexture;
        Texture2D selectorTexture;
        Texture2D infoButtonTexture;
        Texture2D navigationHintTexture;
        Texture2D autoButtonTexture;

        SpriteFont smallFont;
        SpriteFont titleFont;
        SpriteFont entryFont;

        /// <summary>
        /// Drawing offsets below are added to origin, so moving origin moves the whole layout
        /// together with the preview centering.
        /// </summary>
        Vector2 namePosition = new Vector2(10, 350);
        Vector2 origin = new Vector2(430, 166);
        Vector2 versionOffset = new Vector2(0, -50);
        Vector2 autoButtonOffset = new Vector2(20, 450);

        Vector2 frameOffset = new Vector2(-50, -102);

        string introText;

        /// <summary>
        /// When set, Update re-randomizes from the clock; it is toggled by R or the X button.
        /// </summary>
        bool autoRandomize;
        /// <summary>
        /// Last clock seed applied, so the same seed is not re-applied on consecutive frames.
        /// </summary>
        int lastSeed;

        HSLtoRGB rainbowColor;

        AppearingString appearingIntro;

        /// <summary>
        /// One position per row, indexed by selectedRow (0 to 5). Y shrinks as the index grows, so
        /// row 5 is drawn highest.
        /// </summary>
        Vector2[] rowPositions ={
						new Vector2(200, 170),
						new Vector2(200, 110),
						new Vector2(200, 75),
						new Vector2(200, 50),
						new Vector2(200, 40), 
						new Vector2(200, 15)
					};

        /// <summary>
        /// Row captions, matched by index to rowPositions; both arrays need six entries for the
        /// wrap at 5.
        /// </summary>
        string[] rowLabels ={
					 StringTable.dsy(2071814815),
					 StringTable.dsy(2071814794),
					 StringTable.dsy(2071814790),
					 StringTable.dsy(2071814837),
					 StringTable.dsy(2071814817),
					 StringTable.dsy(2071814877)
				  };

        Vector2 selectorOffset = new Vector2(-180, 0);

        Drawable previewPicture;
        IPlayerStats playerStats;
        DisplayWindow displayWindow;

        SpriteBatch renderSpriteBatch;
        RenderTarget2D renderTarget;
        string generatedName;

        SamplerState samplerState = new SamplerState();

        AppearanceGenerator appearance;

        /// <summary>
        /// Zoom passed to the display window; it also divides the centering offsets in LoadContent.
        /// </summary>
        int zoom = 4;

        /// <summary>
        /// Selected row, kept within 0 to 5 by wraparound in HandleInput.
        /// </summary>
        int selectedRow;

        /// <summary>
        /// Last frame's input, compared against the current state so that a held key acts only
        /// once.
        /// </summary>
        GamePadState previousGamePadState;
        KeyboardState previousKeyboardState;

        /// <summary>
        /// Public static object used both as a lock and as a request flag; any code holding it can
        /// set IsSelected to ask this screen to re-randomize on its next Update.
        /// </summary>
        public static SelectionState syncRoot = new SelectionState();

        #endregion

        #region Initialization

        public MenuPreviewScreen(Difficulty difficulty, IMenuEntriesLayouter layoutRef)
            : base(layoutRef)
        {
        }

        /// <summary>
        /// Load graphics content for the menu.
        /// </summary>
        public override void LoadContent()
        {
            base.LoadContent();


            backgroundTexture = Content.Load<Texture2D>(StringTable.dsy(2071804530));
            frameTexture = Content.Load<Texture2D>(StringTable.dsy(2071801427));
            selectorTexture = Content.Load<Texture2D>(StringTable.dsy(2071814861));
            infoButtonTexture = Content.Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.InfoButton));
            navigationHintTexture = Content.Load<Texture2D>(StringTable.dsy(2071815251));
            autoButtonTexture = Content.Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.AutoButton));

            smallFont = Content.Load<SpriteFont>(StringTable.dsy(2071794161));
            titleFont = Content.Load<SpriteFont>(StringTable.dsy(2071792861));
            entryFont = Content.Load<SpriteFont>(StringTable.dsy(2071794135));

            introText = StringTable.dsy(2071814881);
            appearingIntro = new AppearingString(introText, 0.085f);

            startEntry = new MenuEntryIcon(Content.Load<Texture2D>(StringTable.dsy(2071814671)),Content.Load<Texture2D>(StringTable.dsy(2071792695)));
            startEntry.Selected += new EventHandler<PlayerIndexEventArgs>(StartEntrySelected);
            MenuEntries.Add(startEntry);

            // The renderers must receive the sprite batch, content manager and device before
            // RefreshPreview below uses the sprite renderer.
            ServiceLocator.GetSpriteRenderer().SetSpriteBatch(ScreenManager.SpriteBatch);
            ServiceLocator.GetSpriteRenderer().SetContentManager(ScreenManager.Content);
            ServiceLocator.GetSpriteRenderer().GraphicsDevice = ScreenManager.GraphicsDevice;

            ServiceLocator.GetEffectRenderer().SetSpriteBatch(ScreenManager.SpriteBatch);
            ServiceLocator.GetEffectRenderer().SetContentManager(ScreenManager.Content);
            ServiceLocator.GetEffectRenderer().GraphicsDevice = ScreenManager.GraphicsDevice;

            renderSpriteBatch = new SpriteBatch(ScreenManager.GraphicsDevice);

            previewPicture = new Gardener(Content, StringTable.dsy(2071805885), StringTable.dsy(2071805907));

            // The render target is sized from the preview picture's texture, so frames render at
            // the picture's own size.
            renderTarget = new RenderTarget2D(ScreenManager.GraphicsDevice, previewPicture.PictureTex.Width, previewPicture.PictureTex.Height);

            // Nine trait slots: HandleInput treats 0 to 5 as the editable rows and 6 to 8 as color
            // choices.
            int[] initialTraits = new int[9];
            initialTraits[0] = 1;
            BytePair range = new BytePair(0, 50);
            // Stats built from four identical 0 to 50 ranges; RefreshPreview passes them to
            // AssembleFrames with every render.
            playerStats = new LevelThumbnail(range, range, range, range, 0, 0);
            new AttackController(playerStats);

            appearance = new AppearanceGenerator(initialTraits);
            int variant = 0;
            appearance.Randomize(GameTuning.ParseSeed(), variant);
            RefreshPreview();

            displayWindow = new DisplayWindow(ScreenManager.GraphicsDevice.Viewport,
                new float[1] { zoom },
                0,
                new Point(ScreenManager.GraphicsDevice.Viewport.Width, ScreenManager.GraphicsDevice.Viewport.Height),
                Point.Zero,
                false,
                ScreenManager.GraphicsDevice.Viewport.Width,
                ScreenManager.GraphicsDevice.Viewport.Height,
                0f,
                0f);

            // Centers the view on origin relative to a 1280x720 center, scaled by zoom. With
            // origin (430, 166) and zoom 4 this gives (52.5, 48.5).
            displayWindow.AutoCenter((-origin.X + 640) / zoom, (-origin.Y + 360) / zoom);



            // Clamped, point-filtered sampling keeps the zoomed preview's pixels sharp; Draw
            // applies it in the second batch.
            samplerState.AddressU = TextureAddressMode.Clamp;
            samplerState.AddressV = TextureAddressMode.Clamp;
            samplerState.Filter = TextureFilter.Point;

            rainbowColor = new HSLtoRGB(0, 1, 1);

            // Editing starts on row 5, the one drawn highest.
            selectedRow = 5;
        }

		/// <summary>
		/// Renders the current appearance into the preview picture and generates a new name for it.
		/// </summary>
		void RefreshPreview()
        {
            // The order matters: frames are assembled from the current appearance, rendered into
            // renderTarget (passed by ref), and only then shown as the picture texture. The name
            // is regenerated from the same appearance, so name and picture stay in step.
            ServiceLocator.GetSpriteRenderer().AssembleFrames(appearance, playerStats, 0);
            ServiceLocator.GetSpriteRenderer().RenderFrameSetA(renderSpriteBatch, ref renderTarget);

            previewPicture.PictureTex = renderTarget; //set control picture to set color picture

            generatedName = SharedUtilities.GenerateRandomName(appearance);
        }

		public override void HandleInput(InputState input)
		{	
			base.HandleInput(input);
			
			if (input == null)
				throw new ArgumentNullException(StringTable.dsy(2071793703));				
			// ControllingPlayer must be set; Value on an empty nullable throws
			// InvalidOperationException.
			int playerIndex = (int)ControllingPlayer.Value;				
			KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
			GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];
			float gamepadAndStickX = gamePadState.ThumbSticks.Left.X;
			float gamepadAndStickY = gamePadState.ThumbSticks.Left.Y;
			
			// Edge test: pressed this frame and not last frame, so a held R or X toggles
			// auto-randomize only once.
			if (keyboardState.IsKeyDown(Keys.R) && !previousKeyboardState.IsKeyDown(Keys.R) || (gamePadState.IsButtonDown(Buttons.X) && !previousGamePadState.IsButtonDown(Buttons.X)))
			{								
				autoRandomize = !autoRandomize;
				
			}
			

			// The stick counts only when it crosses -0.5 this frame. Going below zero wraps row 5
			// to ToCodeIndex(SettingIndex.LastVariant) and any other row to its last option; with
			// OptionCounts[2] = 4, row 2 goes from 0 to 3.
			if ((keyboardState.IsKeyDown(Keys.Left) && !previousKeyboardState.IsKeyDown(Keys.Left)) || ( keyboardState.IsKeyDown(Keys.NumPad4) && !previousKeyboardState.IsKeyDown(Keys.NumPad4)) || (gamePadState.IsButtonDown(Buttons.DPadLeft) && !previousGamePadState.IsButtonDown(Buttons.DPadLeft)) || (gamepadAndStickX < -0.5f && previousGamePadState.ThumbSticks.Left.X >= -0.5f))
			{
				appearance.Traits[selectedRow]--;
				if (appearance.Traits[selectedRow] < 0)
				{
					if (selectedRow == 5)
						appearance.Traits[selectedRow] = AppearanceGenerator.ToCodeIndex(SettingIndex.LastVariant);

					else
						appearance.Traits[selectedRow] = AppearanceGenerator.OptionCounts[selectedRow] - 1;
				}

				RefreshPreview();				
				
			}

			// Reaching the row's option count wraps it to 0. The value also resets to 0 whenever
			// Traits[5] is at or above ToCodeIndex(SettingIndex.VariantLimit).
			if ((keyboardState.IsKeyDown(Keys.Right) && !previousKeyboardState.IsKeyDown(Keys.Right)) || ( keyboardState.IsKeyDown(Keys.NumPad6) && !previousKeyboardState.IsKeyDown(Keys.NumPad6)) || (gamePadState.IsButtonDown(Buttons.DPadRight) && !previousGamePadState.IsButtonDown(Buttons.DPadRight))  || (gamepadAndStickX > 0.5f && previousGamePadState.ThumbSticks.Left.X <= 0.5f))
			{
				appearance.Traits[selectedRow]++;
				if (appearance.Traits[selectedRow] >= AppearanceGenerator.OptionCounts[selectedRow]
					|| appearance.Traits[5] >= AppearanceGenerator.ToCodeIndex(SettingIndex.VariantLimit))
				{
					appearance.Traits[selectedRow] = 0;
				}

				RefreshPreview();						

			}

			// Up raises the row index, wrapping 5 to 0; because Y falls with index, the selector
			// moves up the screen. Down below does the reverse, wrapping 0 to 5.
			if ((keyboardState.IsKeyDown(Keys.Up) && !previousKeyboardState.IsKeyDown(Keys.Up)) || (keyboardState.IsKeyDown(Keys.NumPad8) && !previousKeyboardState.IsKeyDown(Keys.NumPad8)) || (gamePadState.IsButtonDown(Buttons.DPadUp) && !previousGamePadState.IsButtonDown(Buttons.DPadUp)) || (gamepadAndStickY > 0.5f && previousGamePadState.ThumbSticks.Left.Y <= 0.5f))
			{
				//for next entry

				selectedRow++;
				if (selectedRow > 5)
					selectedRow = 0;

			}
			
			
			if ((keyboardState.IsKeyDown(Keys.Down) && !previousKeyboardState.IsKeyDown(Keys.Down))  ||  (keyboardState.IsKeyDown(Keys.NumPad2) && !previousKeyboardState.IsKeyDown(Keys.NumPad2))  || (gamePadState.IsButtonDown(Buttons.DPadDown) && !previousGamePadState.IsButtonDown(Buttons.DPadDown)) || (gamepadAndStickY < -0.5 && previousGamePadState.ThumbSticks.Left.Y >= -0.5f))
			{
				//for back entry
				
				selectedRow--;
				if (selectedRow < 0)
					selectedRow = 5;
			}
			
			
			// The color key acts only where HasColorOption finds a target. Row 5 values up to 9
			// cycle Traits[8] through PrimaryColors, and values 10 to 15 cycle Traits[8] through
			// SecondaryColors. A non-zero row 1 cycles Traits[7] through SecondaryColors, and a
			// non-zero row 0 cycles Traits[6] through AccentColors. For example, with 6 colors,
			// index 5 wraps to 0.
			if (HasColorOption())
			{
				if ((keyboardState.IsKeyDown(KeyMappings.PrimaryKeys[20]) && !previousKeyboardState.IsKeyDown(KeyMappings.PrimaryKeys[20])) || (gamePadState.IsButtonDown(Buttons.Y) && !previousGamePadState.IsButtonDown(Buttons.Y)))
				{
					if (selectedRow == 5 && appearance.Traits[selectedRow] <= 9)
					{
						appearance.Traits[8]++;
						if (appearance.Traits[8] > AppearanceGenerator.PrimaryColors.Length - 1)
							appearance.Traits[8] = 0;
						
					}
					
					if (selectedRow == 5 && appearance.Traits[selectedRow] > 9 && appearance.Traits[selectedRow] <= 15)
					{
						appearance.Traits[8]++;
						if (appearance.Traits[8] > AppearanceGenerator.SecondaryColors.Length - 1)
							appearance.Traits[8] = 0;
					}

					if (selectedRow == 1 && appearance.Traits[selectedRow] > 0)
					{
						appearance.Traits[7]++;
						if (appearance.Traits[7] > AppearanceGenerator.SecondaryColors.Length - 1)
							appearance.Traits[7] = 0;
					}
                    
					if (selectedRow == 0 && appearance.Traits[selectedRow] > 0)
					{
						appearance.Traits[6]++;
						if (appearance.Traits[6] > AppearanceGenerator.AccentColors.Length - 1)
							appearance.Traits[6] = 0;
					}
															
					RefreshPreview();
				}

			}
			// Saved last so the next call's edge tests compare against this frame.
			previousGamePadState = gamePadState;
			previousKeyboardState = keyboardState;

		}

		private void RandomizeFromClock()
		{
			DateTime now = DateTime.Now;
			// The cast applies before the multiply. At 500 ms and second 30: (int)(10 + 1) = 11,
			// then 11 * 30 + 1 = 331. Seeds range from 1 (at second 0) up to 20 * 59 + 1 = 1181.
			int seed = (int)(now.Millisecond * 0.02f + 1) * DateTime.Now.Second + 1;
			int variant = 0;

			// Many frames share one seed, so the appearance changes only when the seed does.
			if (lastSeed != seed)
			{
				appearance.Randomize(seed, variant);
				RefreshPreview();
				lastSeed = seed;
			}
		}

		/// <summary>
		/// Gates both the color key in HandleInput and the color hint drawn in SelectController,
		/// using the same row and value tests as HandleInput's color branches.
		/// </summary>
		private bool HasColorOption()
		{
			if (selectedRow == 5 && appearance.Traits[selectedRow] <= 9)
				return true;
			
			if (selectedRow == 5 && appearance.Traits[selectedRow] >= 9 && appearance.Traits[selectedRow] <= 15)
				return true;

			if (selectedRow == 1 && appearance.Traits[selectedRow] > 0)
				return true;

			if (selectedRow == 0 && appearance.Traits[selectedRow] > 0)
				return true;

			return false;
		}

		/// <summary>
        /// Event handler for when the start entry is selected.
        /// </summary>
        void StartEntrySelected(object sender, PlayerIndexEventArgs e)
        {
			// The saved name is generatedName, the same name shown on this screen for the current
			// appearance.
			Gardener.SaveSession = new ObjectData(appearance, generatedName);

			IMenuEntriesLayouter layouter = new GridMenuLayouter(6, 150, 150, ScreenLayout.ScreenCenter);

            ScreenManager.AddScreen(new AnimatedMenuScreen(layouter), e.PlayerIndex);

        }

        /// <summary>
        /// Updates the menu.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
			int variant;
			// The flag is read and cleared under the lock, so each request re-randomizes once,
			// with the same ParseSeed seed used in LoadContent.
			lock (syncRoot)
			{
				if (syncRoot.IsSelected)
				{
					variant = 0;
					appearance.Randomize(GameTuning.ParseSeed(), variant);
					RefreshPreview();

					syncRoot.IsSelected = false;
				}
			}

			base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);


			appearingIntro.update(gameTime);

			// Runs every frame while enabled; RandomizeFromClock applies a change only when the
			// clock seed changes.
			if (autoRandomize)
				RandomizeFromClock();
		}

		/// <summary>
		/// DisplayNames lists the options of all rows end to end, so the index is the selected
		/// value plus the option counts of all earlier rows. With counts 3 and 4 for rows 0 and 1,
		/// value 2 on row 2 maps to 3 + 4 + 2 = 9.
		/// </summary>
		string GetSelectedOptionName()
		{
			int totalIndex = 0;
			int restIndex = 0;

			for (int i = 0; i < selectedRow; i++)
				restIndex += AppearanceGenerator.OptionCounts[i];

			totalIndex = appearance.Traits[selectedRow] + restIndex;
			return AppearanceGenerator.DisplayNames[totalIndex];

		}

          /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
			SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;
			// The transition alpha becomes a grey tint, fading everything drawn with col.
			byte fade = TransitionAlpha;
			Color col = new Color(fade, fade, fade);
			spriteBatch.Begin();

			//Draw background
			spriteBatch.ScaledDraw(backgroundTexture,
						   new Rectangle(0, 0,
							ScreenManager.GraphicsDevice.Viewport.Width,
							ScreenManager.GraphicsDevice.Viewport.Height), col);

			spriteBatch.ScaledDraw(frameTexture,
						   new Rectangle((int)(origin.X + frameOffset.X), (int)(origin.Y + frameOffset.Y),
										frameTexture.Width, frameTexture.Height), col);



			spriteBatch.End();

			
			// Immediate mode draws each sprite as submitted, so the sampler state set after Begin
			// takes effect for the preview picture.
			spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);

			ScreenManager.GraphicsDevice.SamplerStates[0] = samplerState;

			previewPicture.Draw(spriteBatch, displayWindow);


			// Draws the title, selector, hints and labels; col comes back unchanged.
			col = SelectController(spriteBatch, col);
			spriteBatch.End();
			base.Draw(gameTime);
		}

		private Color SelectController(SmartSpriteBatch spriteBatch, Color col)
		{
			
			// Hue follows the milliseconds, from 0 to about 359.6, sweeping once per second; 500
			// ms gives 180. Multiplying by col.R / 255 fades it with the transition.
			rainbowColor.H = DateTime.Now.Millisecond * 0.36f;
			float asd = 1;

			spriteBatch.ScaledDrawString(titleFont, titleText, new Vector2(0, -100) + origin, rainbowColor.Color * (col.R / 255f), 0f, Vector2.Zero, asd, SpriteEffects.None, 0f);
			spriteBatch.Draw(selectorTexture, rowPositions[selectedRow] + origin + selectorOffset, null, rainbowColor.Color * (col.R / 255f), 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
			spriteBatch.ScaledDrawString(entryFont, rowLabels[selectedRow] + StringTable.dsy(2071793479) + GetSelectedOptionName(), (rowPositions[selectedRow] + new Vector2(50, 10)) + origin, col, 0f, Vector2.Zero, asd, SpriteEffects.None, 0f);

			float asd2=1;
			Vector2 pos2=Vector2.Zero;
			// In keyboard mode the hint is drawn at double size and shifted back by half its
			// original size, which keeps its center fixed: a 32x32 hint at p becomes 64x64 at p -
			// 16.
			if(InputState.ms_usingKeyboard){
				asd2 = 2;
				pos2 = new Vector2(-navigationHintTexture.Width * 0.5f, -navigationHintTexture.Height * 0.5f);
			}

			// For row 5 the hint's left edge is 200 - 180 + 384 + 430 = 834 and its top is 15 +
			// 166 + 39 = 220, before the keyboard shift.
			spriteBatch.ScaledDraw(navigationHintTexture, new Rectangle(
				(int)(rowPositions[selectedRow].X + selectorOffset.X + 384 + origin.X + pos2.X),
				(int)(rowPositions[selectedRow].Y + origin.Y + 39+pos2.Y),
				(int)(navigationHintTexture.Width*asd2), (int)(navigationHintTexture.Height * asd2)), col);

			spriteBatch.ScaledDrawString(entryFont, StringTable.dsy(2071814692), (rowPositions[selectedRow] + new Vector2(50, 45))  + origin, col, 0f, Vector2.Zero, asd, SpriteEffects.None, 0f);
			
			spriteBatch.ScaledDraw(autoButtonTexture, new Rectangle((int)(origin.X + autoButtonOffset.X),
											(int)(origin.Y + autoButtonOffset.Y), autoButtonTexture.Width, autoButtonTexture.Height), col);
			
			// Label reflects the current auto-randomize state.
			string zz = (autoRandomize ? StringTable.dsy(2071814762) : StringTable.dsy(2071814732));

			spriteBatch.ScaledDrawString(smallFont, zz, origin + autoButtonOffset + new Vector2(50, 0), col, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);

			// The color hint appears only where the color key would change something.
			if (HasColorOption())
			{
				spriteBatch.ScaledDraw(infoButtonTexture, new Rectangle((int)(rowPositions[selectedRow].X+100 + origin.X),
										(int)(rowPositions[selectedRow].Y + 77+origin.Y), infoButtonTexture.Width, infoButtonTexture.Height), col);

				spriteBatch.ScaledDrawString(entryFont, StringTable.dsy(2071821705), (rowPositions[selectedRow] + new Vector2(50, 80))  + origin, col, 0f, Vector2.Zero, asd, SpriteEffects.None, 0f);
			}

			spriteBatch.ScaledDrawString(smallFont, StringTable.dsy(2071821701) + generatedName+StringTable.dsy(2071821750), namePosition + origin, col, 0f, Vector2.Zero, asd, SpriteEffects.None, 0f);

			spriteBatch.ScaledDrawString(smallFont, StringTable.dsy(2071821769) + VersionInfo.ms_currentStringValidated, origin + versionOffset, col, 0f, Vector2.Zero, asd, SpriteEffects.None, 0f);
			return col;
		}

		#endregion

    }
