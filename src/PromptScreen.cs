/*
 * A popup that asks the player to pick one of four attack categories by direction key or D-pad,
 * drawn over a darkened view of the screen beneath. A choice adds an inventory item for the hero
 * through MenuActions.AddItemToInventory and closes the popup. Draw centres the prompt on a padded
 * background. It shows either four key icons set out as a cross or one enlarged pad icon,
 * depending on InputState.ms_usingKeyboard.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Base;
using PlatformBase;

public sealed class PromptScreen : GameScreen
{
	private static string promptText = lu.dsy(2071794073);

	private Gardener hero;

	private IPlayerStats stats;

	private string fontAsset;

	private SpriteFont font;

	private Texture2D backgroundTexture;

	private Texture2D topKeyTexture;

	private Texture2D rightKeyTexture;

	private Texture2D bottomKeyTexture;

	private Texture2D leftKeyTexture;

	/// <summary>
	/// Last call's input, so a choice fires on one edge only instead of on every frame a key is
	/// held.
	/// </summary>
	private GamePadState previousGamePadState = default(GamePadState);

	private KeyboardState previousKeyboardState = default(KeyboardState);

	private Vector2 keyIconOffset = new Vector2(90f, 0f);

	/// <summary>
	/// Point filtering with clamped addressing keeps the small key icons sharp and stops their
	/// edges from sampling the opposite border.
	/// </summary>
	private SamplerState samplerState = new SamplerState();

	public PromptScreen(Gardener hero, IPlayerStats stats, string fontAsset)
	{
		base.IsPopup = true;
		base.TransitionOnTime = TimeSpan.FromSeconds(0.2);
		base.TransitionOffTime = TimeSpan.FromSeconds(0.2);
		this.hero = hero;
		this.stats = stats;
		this.fontAsset = fontAsset;
		samplerState.AddressU = TextureAddressMode.Clamp;
		samplerState.AddressV = TextureAddressMode.Clamp;
		samplerState.Filter = TextureFilter.Point;
	}

	public override void LoadContent()
	{
		ContentManager content = base.ScreenManager.Game.Content;
		backgroundTexture = content.Load<Texture2D>(lu.dsy(2071794086));
		font = content.Load<SpriteFont>(fontAsset);
		// Each icon's asset name comes from the session state's hint lookup rather than a fixed
		// string.
		topKeyTexture = content.Load<Texture2D>(ServiceLocator.GetSessionState().GetHint((AssetId)11));
		rightKeyTexture = content.Load<Texture2D>(ServiceLocator.GetSessionState().GetHint((AssetId)12));
		bottomKeyTexture = content.Load<Texture2D>(ServiceLocator.GetSessionState().GetHint((AssetId)13));
		leftKeyTexture = content.Load<Texture2D>(ServiceLocator.GetSessionState().GetHint((AssetId)14));
	}

	public override void HandleInput(InputState input)
	{
		// Used as the index into the per-player state arrays, so a controlling player must be set.
		int playerSlot = (int)base.ControllingPlayer.Value;
		KeyboardState keyboardState = input.CurrentKeyboardStates[playerSlot];
		GamePadState gamePadState = input.CurrentGamePadStates[playerSlot];
		// Keys fire on the press (down now, up last call), while D-pad buttons fire on the release
		// (up now, down last call). Keys 11 to 14 of PrimaryKeys map to categories 0 to 3.
		if (keyboardState.IsKeyDown(KeyMappings.PrimaryKeys[11]) && previousKeyboardState.IsKeyUp(KeyMappings.PrimaryKeys[11]) || (gamePadState.IsButtonUp(Buttons.DPadUp) && previousGamePadState.IsButtonDown(Buttons.DPadUp)))
		{
			// Only the first direction that fires in one call is chosen, so SelectAttack and
			// ExitScreen run once.
			SelectAttack((AttackCategory)0);
		}
		else if (keyboardState.IsKeyDown(KeyMappings.PrimaryKeys[12]) && previousKeyboardState.IsKeyUp(KeyMappings.PrimaryKeys[12]) || (gamePadState.IsButtonUp(Buttons.DPadRight) && previousGamePadState.IsButtonDown(Buttons.DPadRight)))
		{
			SelectAttack((AttackCategory)1);
		}
		else if (keyboardState.IsKeyDown(KeyMappings.PrimaryKeys[13]) && previousKeyboardState.IsKeyUp(KeyMappings.PrimaryKeys[13]) || (gamePadState.IsButtonUp(Buttons.DPadDown) && previousGamePadState.IsButtonDown(Buttons.DPadDown)))
		{
			SelectAttack((AttackCategory)2);
		}
		else if (keyboardState.IsKeyDown(KeyMappings.PrimaryKeys[14]) && previousKeyboardState.IsKeyUp(KeyMappings.PrimaryKeys[14]) || (gamePadState.IsButtonUp(Buttons.DPadLeft) && previousGamePadState.IsButtonDown(Buttons.DPadLeft)))
		{
			SelectAttack((AttackCategory)3);
		}
		// Saved on every call, whether or not a choice fired, so the next call compares against
		// this frame.
		previousKeyboardState = keyboardState;
		previousGamePadState = gamePadState;
	}

	private void SelectAttack(AttackCategory category)
	{
		// The item is added before ExitScreen starts the closing transition.
		MenuActions.AddItemToInventory(base.ControllingPlayer, (IDescriptible)stats, (HeroBase)hero, category);
		base.ExitScreen();
	}

	public override void Draw(GameTime gameTime)
	{
		SmartSpriteBatch smartSpriteBatch = base.ScreenManager.SpriteBatch;
		// Fades the screen below to two thirds of the transition alpha, for example 170 at a full
		// 255.
		base.ScreenManager.FadeBackBufferToBlack(base.TransitionAlpha * 2 / 3);
		Viewport viewport = base.ScreenManager.GraphicsDevice.Viewport;
		Vector2 viewportSize = new Vector2(viewport.Width, (float)base.ScreenManager.GraphicsDevice.Viewport.Height);
		Vector2 textSize = font.MeasureString(promptText);
		// Centres the text; in a 1280×720 viewport a 400×40 prompt lands at (440, 340).
		Vector2 textPosition = (viewportSize - textSize) / 2f;
		// Pads the background 48 pixels on each side; the example above gives (392, 292, 496,
		// 136).
		Rectangle backgroundRectangle = new Rectangle((int)textPosition.X - 48, (int)textPosition.Y - 48, (int)textSize.X + 96, (int)textSize.Y + 96);
		Color color = new Color(255, 255, 255, (int)base.TransitionAlpha);
		smartSpriteBatch.Begin();
		smartSpriteBatch.ScaledDraw(backgroundTexture, backgroundRectangle, color);
		smartSpriteBatch.ScaledDrawString(font, promptText, textPosition, color);
		smartSpriteBatch.End();
		// Immediate mode draws each sprite as it is submitted, so the sampler state set right
		// after Begin applies to the icons.
		smartSpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
		base.ScreenManager.GraphicsDevice.SamplerStates[0] = samplerState;
		if (InputState.ms_usingKeyboard)
		{
			// Icons form a cross 90 pixels right of the text: top and bottom at 28, left at 0 and
			// right at 56, with the side pair 14 lower. All are sized from topKeyTexture.
			Rectangle topRectangle = new Rectangle((int)(textPosition.X + keyIconOffset.X + 28f), (int)(textPosition.Y + keyIconOffset.Y), topKeyTexture.Width, topKeyTexture.Height);
			smartSpriteBatch.ScaledDraw(topKeyTexture, topRectangle, color);
			Rectangle rightRectangle = new Rectangle((int)(textPosition.X + keyIconOffset.X + 56f), (int)(textPosition.Y + keyIconOffset.Y + 14f), topKeyTexture.Width, topKeyTexture.Height);
			smartSpriteBatch.ScaledDraw(rightKeyTexture, rightRectangle, color);
			Rectangle bottomRectangle = new Rectangle((int)(textPosition.X + keyIconOffset.X + 28f), (int)(textPosition.Y + keyIconOffset.Y + 28f), topKeyTexture.Width, topKeyTexture.Height);
			smartSpriteBatch.ScaledDraw(bottomKeyTexture, bottomRectangle, color);
			Rectangle leftRectangle = new Rectangle((int)(textPosition.X + keyIconOffset.X), (int)(textPosition.Y + keyIconOffset.Y + 14f), topKeyTexture.Width, topKeyTexture.Height);
			smartSpriteBatch.ScaledDraw(leftKeyTexture, leftRectangle, color);
		}
		else
		{
			// Only the top icon texture is drawn here, at twice its size.
			Rectangle padRectangle = new Rectangle((int)(textPosition.X + keyIconOffset.X), (int)(textPosition.Y + keyIconOffset.Y), topKeyTexture.Width * 2, topKeyTexture.Height * 2);
			smartSpriteBatch.ScaledDraw(topKeyTexture, padRectangle, color);
		}
		smartSpriteBatch.End();
	}
}
