using System;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

/// <summary>
/// Modal screen used to create names
/// </summary>
public sealed class VersionInfo : GameScreen
{
	//	data
	#region Members

	///	<summary>The maximum allocated letters</summary>
	public static int ms_maxLetters = 24;
	///	<summary>Current value of the entered text</summary>
	public static string ms_currentStringValidated = string.Empty;
	///	<summary>Cursor text</summary>
	public static string ms_textCursor = StringTable.GetLocalizedString(2071805426);


	//	text
	private bool m_checkKeyboardInput;
	/// <summary>
	/// Title, message and entry text are copied in once by the constructor and never change while
	/// the popup is open.
	/// </summary>
	private string m_title;
	private string m_message;
	private string m_entryString;
	private AsyncCallback m_callback;

	private string m_inputFont;
	private string m_titleFont;

	/// <summary>Font being used to draw the input string</summary>
	private SpriteFont m_inputFontObj;
	/// <summary>Title font object</summary>
	private SpriteFont m_titleFontObj;

	private Texture2D m_backTexture;
	private Texture2D m_semiTransparentTexture;
	/// <summary>
	/// Keyboard state from the previous frame, used so a held key counts as one press and not one
	/// letter per frame.
	/// </summary>
	private KeyboardState m_previousKeyboardStates;

	/// <summary>
	/// True until the first edit. The first letter or backspace wipes the entry text, so typing
	/// replaces the suggested name.
	/// </summary>
	private bool m_firstEntry = true;

	/// <summary>Popup background rectangle</summary>
	private Rectangle m_backRectangle = new Rectangle(300, 125, 680, 270);
	private Vector2 m_titleTextOffset = new Vector2(40f, 20f);
	private Vector2 m_messageTextOffset = new Vector2(40f, 110f);
	private Vector2 m_inputTextOffset = new Vector2(40f, 220f);

	#endregion

	#region Construction
	///	<summary>Constructor. It's a popup</summary>
	///	<param name="i_titleFont">Font asset name of the title</param>
	///	<param name="i_inputFont">Font asset name of the input string</param>
	///	<param name="i_title">Displayed title</param>
	///	<param name="i_message">Displayed message</param>
	///	<param name="i_entryString">Entry string</param>
	///	<param name="i_callback">Method to call on accept</param>
	public VersionInfo(string i_titleFont, string i_inputFont, string i_title, string i_message, string i_entryString, AsyncCallback i_callback)
	{
		IsPopup = true;

		TransitionOnTime = TimeSpan.FromSeconds(0.2);
		TransitionOffTime = TimeSpan.FromSeconds(0.2);

		m_inputFont = i_inputFont;
		m_titleFont = i_titleFont;
		// Default title
		m_title = i_title;
		// Message description 
		m_message = i_message;
		m_entryString = i_entryString;
		// Callback
		m_callback = i_callback;
		// Init Text Input
		ms_currentStringValidated = m_entryString;
	}
	#endregion
	#region Internal methods
	/// <summary>
	/// Load graphics content for the blending screen
	/// </summary>
	public override void LoadContent()
	{
		ContentManager content = ScreenManager.Game.Content;

		// Popup background image
		m_backTexture = content.Load<Texture2D>(StringTable.GetLocalizedString(2071794086));
		// 1px transparent texture used to render black background
		m_semiTransparentTexture = content.Load<Texture2D>(StringTable.GetLocalizedString(2071793672));

		//	Font for input
		m_inputFontObj = content.Load<SpriteFont>(m_inputFont);

		// Font for the title
		m_titleFontObj = content.Load<SpriteFont>(m_titleFont);
	}


	/// <summary>
	/// Allows blending screens to inputs (keyboard + gamepad)
	/// </summary>
	public override void HandleInput(InputState input)
	{
		// Keyboard input

		KeyboardState keyboardState = input.CurrentKeyboardStates[(int)ControllingPlayer.Value];

		// Each call scans a run of consecutive key codes starting at the given key, for example A
		// plus 26 keys for a to z, and maps the key's offset onto the matching character.
		ProcessKeyboardInput(Keys.A, 26, keyboardState, 'a');
		// The keypad and the top row both give digits 0 to 9, so both ranges are scanned.
		ProcessKeyboardInput(Keys.NumPad0, 10, keyboardState, '0');
		ProcessKeyboardInput(Keys.D0, 10, keyboardState, '0');
		ProcessKeyboardInput(Keys.Space, 1, keyboardState, ' ');

		// Backspace acts only on the frame it goes down, so holding it removes one letter.
		if (keyboardState.IsKeyDown(Keys.Back) && m_previousKeyboardStates.IsKeyUp(Keys.Back))
		{
			RemoveLastLetter();
		}

		//	confirm
		if (m_checkKeyboardInput == false && keyboardState.IsKeyUp(Keys.Enter))
		{
			// Enter only arms after it has been seen released, so an Enter still held from opening
			// the popup does not confirm at once.
			m_checkKeyboardInput = true;
		}
		if (m_checkKeyboardInput && keyboardState.IsKeyDown(Keys.Enter) && m_previousKeyboardStates.IsKeyUp(Keys.Enter))
		{
			// The check returns true for an empty or all-space entry. In that case the error sound
			// plays and the popup stays open.
			if (CheckTextIsValid() == false)
			{
				// The callback gets null. The accepted text is read from the static field, not
				// passed in.
				m_callback(null);
				this.ExitScreen();
			}
			else
			{
				MusicPlayer.Audio.PlaySoundEffect(68);
			}
		}

		// Stored last so every comparison in this frame uses the previous frame's keys.
		m_previousKeyboardStates = keyboardState;
	}

	/// <summary>Checks if name is only made of whitespaces</summary>
	bool CheckTextIsValid()
	{
		// Name blank
		if (ms_currentStringValidated.Length == 0)
			return true;
		// Name made of only whitespaces?
		for (int i = 0; i < ms_currentStringValidated.Length; i++)
		{
			if (ms_currentStringValidated[i] != ' ')
				return false;
		}
		// Returns true when the entry is blank, meaning the text is rejected.
		return true;
	}

	/// <summary>Update Keyboard states to include new key entry</summary>
	/// <param name="i_key">The keyboard key to check</param>
	/// <param name="i_number">The number of keyboard keys to check</param>
	/// <param name="i_keyboardState">Current State of the keyboard</param>
	/// <param name="i_first">The first key char (usually 'a' or '0')</param>
	void ProcessKeyboardInput(Keys i_key, int i_number, KeyboardState i_keyboardState, char i_first)
	{
		for (int i = 0; i < i_number; i++)
		{
			// Relies on the key codes in each range being consecutive, so base plus i is the i-th
			// key of the range.
			Keys key = (Keys)((int)i_key + i);
			if (i_keyboardState.IsKeyDown(key) && m_previousKeyboardStates.IsKeyUp(key))
			{
				ProcessKeyboardInput(key, i_key, i_first);
			}
		}
	}

	/// <summary>Add a letter to the entry string</summary>
	/// <param name="i_key">A keyboard key</param>
	/// <param name="i_first">The first key of the range</param>
	/// <param name="i_char">The char of the first key (usually 'a' or '0')</param>
	void ProcessKeyboardInput(Keys i_key, Keys i_first, char i_char)
	{
		// The first edit clears the entry before the letter is added.
		RemoveFirstLetter();
		// Letters past the limit of 24 are dropped without any sound.
		if (ms_currentStringValidated.Length < ms_maxLetters)
		{
			// The character is the range's first char plus the key's offset in the range. For
			// example, key C is offset 2 from A, so 'a' + 2 gives 'c'.
			ms_currentStringValidated += (char)(i_char + ((int)i_key - (int)i_first));
		}
	}

	/// <summary>Actually remove last letter from the entry string</summary>
	void RemoveLastLetter()
	{
		// A backspace as the first edit clears the whole entry text, then has nothing left to
		// remove.
		RemoveFirstLetter();
		if (ms_currentStringValidated.Length > 0)
		{
			ms_currentStringValidated = ms_currentStringValidated.Substring(0, ms_currentStringValidated.Length - 1);
		}
	}

	/// <summary>Clears the initial entry string on the first edit</summary>
	void RemoveFirstLetter()
	{
		if (m_firstEntry)
		{
			ms_currentStringValidated = string.Empty;
			m_firstEntry = false;
		}
	}
	#endregion
	#region Draw

	/// <summary>
	/// Draws the text modal screen.
	/// </summary>
	public override void Draw(GameTime gameTime)
	{
		//	apply
		SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;

		// Dims the screen underneath to two thirds of the transition alpha, so the fade follows
		// the popup's transition.
		ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

		Vector2 normalisedSize = new Vector2(ScreenManager.GraphicsDevice.Viewport.Width, ScreenManager.GraphicsDevice.Viewport.Height);
		// Measured before drawing so the cursor can sit right after the typed text.
		Vector2 fontSize = m_inputFontObj.MeasureString(ms_currentStringValidated);
		Vector2 backPosition = new Vector2(m_backRectangle.X, m_backRectangle.Y);

		Vector2 positionTitleText = backPosition + m_titleTextOffset;
		Vector2 positionMessageText = backPosition + m_messageTextOffset;
		Vector2 positionInputText = backPosition + m_inputTextOffset;

		Color normalColor = new Color(255, 255, 255, (int)TransitionAlpha);
		Color inputStringColor = new Color(0, 255, 0, (int)TransitionAlpha);

		spriteBatch.Begin();

		//	transparent background
		spriteBatch.Draw(m_semiTransparentTexture, new Rectangle(0, 0, (int)normalisedSize.X, (int)normalisedSize.Y), normalColor);

		//	background
		spriteBatch.ScaledDraw(m_backTexture, m_backRectangle, normalColor);

		//	text
		spriteBatch.ScaledDrawString(m_titleFontObj, m_title, positionTitleText, normalColor);
		spriteBatch.ScaledDrawString(m_inputFontObj, m_message, positionMessageText, normalColor);
		spriteBatch.ScaledDrawString(m_inputFontObj, ms_currentStringValidated, positionInputText, inputStringColor);

		//	blink cursor
		int cyclicTime = ((gameTime.TotalGameTime.Milliseconds) / 500 % 2);
		if (cyclicTime == 0)
		{
			// Drawn only when the blink phase is 0. The phase flips every 500 ms of the current
			// second's milliseconds, so the cursor shows for 0–499 ms and hides for 500–999 ms.
			spriteBatch.ScaledDrawString(m_inputFontObj, ms_textCursor, new Vector2(positionInputText.X + fontSize.X, positionInputText.Y), inputStringColor);
		}

		spriteBatch.End();

	}
	#endregion
}
