/*
 * Holds this frame's and last frame's keyboard, gamepad and mouse states; Update must run once per
 * frame before any query, because every "new press" compares the two. The one keyboard is copied
 * into all four player slots, so a key press matches every player, and a search over all players
 * reports player One for it. The menu queries join key and button checks with ||, stopping at the
 * first that is true. ms_usingKeyboard is static, shared by every instance.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Base
{
    /// <summary>
    /// Keyboard, gamepad and mouse, as they are now and as they were last frame, with the menu
    /// queries built from them. A query with a controlling player reads only that player's devices;
    /// with none it reads every player and tells which one pressed.
    /// </summary>
    public class InputState
    {
        /// <summary>
        /// Matches the four PlayerIndex values; it sizes every per-player array and bounds every
        /// loop over players.
        /// </summary>
        public const int MaxInputs = 4;

        public readonly KeyboardState[] CurrentKeyboardStates;
        public readonly GamePadState[] CurrentGamePadStates;
        public readonly KeyboardState[] LastKeyboardStates;
        public readonly GamePadState[] LastGamePadStates;
        /// <summary>
        /// Only ever set to true in this class, so it stays true after the pad is unplugged.
        /// </summary>
        public readonly bool[] GamePadWasConnected;
        public MouseState CurrentMouseState;
        public MouseState LastMouseState;

        /// <summary>
        /// True while the keyboard is the device last used.
        /// </summary>
        public static bool ms_usingKeyboard = true;

        /// <summary>
        /// The arrays start with default states, which the first Update shifts into the Last
        /// arrays.
        /// </summary>
        public InputState()
        {
            CurrentKeyboardStates = new KeyboardState[MaxInputs];
            CurrentGamePadStates = new GamePadState[MaxInputs];
            LastKeyboardStates = new KeyboardState[MaxInputs];
            LastGamePadStates = new GamePadState[MaxInputs];
            GamePadWasConnected = new bool[MaxInputs];
        }

        public void Update()
        {
            // Read once and stored in every player's slot.
            KeyboardState keyboard = Keyboard.GetState();
            for (int i = 0; i < MaxInputs; i++)
            {
                // Last must be saved before Current is overwritten; in the other order both would
                // hold this frame and no press would ever count as new.
                LastKeyboardStates[i] = CurrentKeyboardStates[i];
                LastGamePadStates[i] = CurrentGamePadStates[i];

                CurrentKeyboardStates[i] = keyboard;
                CurrentGamePadStates[i] = GamePad.GetState((PlayerIndex)i);

                if (CurrentGamePadStates[i].IsConnected)
                    GamePadWasConnected[i] = true;
                // Any change in a connected pad's state, a moved stick included, marks the pad as
                // the device in use.
                if (CurrentGamePadStates[i].IsConnected && CurrentGamePadStates[i] != LastGamePadStates[i])
                    ms_usingKeyboard = false;
            }
            // Checked after the pads, so when both are used in one frame the keyboard wins.
            if (keyboard.GetPressedKeys().Length > 0)
                ms_usingKeyboard = true;

            // One mouse for all players, shifted like the other devices.
            LastMouseState = CurrentMouseState;
            CurrentMouseState = Mouse.GetState();
        }

        public bool IsNewKeyPress(Keys key, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            if (controllingPlayer.HasValue)
            {
                playerIndex = controllingPlayer.Value;
                int i = (int)playerIndex;
                return CurrentKeyboardStates[i].IsKeyDown(key) && LastKeyboardStates[i].IsKeyUp(key);
            }
            // Recurses with each player in turn; the first press found sets playerIndex.
            for (int i = 0; i < MaxInputs; i++)
            {
                if (IsNewKeyPress(key, (PlayerIndex)i, out playerIndex))
                    return true;
            }
            // The out value must be assigned; on false it carries no meaning.
            playerIndex = PlayerIndex.One;
            return false;
        }

        public bool IsNewButtonPress(Buttons button, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            if (controllingPlayer.HasValue)
            {
                playerIndex = controllingPlayer.Value;
                int i = (int)playerIndex;
                return CurrentGamePadStates[i].IsButtonDown(button) && LastGamePadStates[i].IsButtonUp(button);
            }
            for (int i = 0; i < MaxInputs; i++)
            {
                if (IsNewButtonPress(button, (PlayerIndex)i, out playerIndex))
                    return true;
            }
            playerIndex = PlayerIndex.One;
            return false;
        }

        /// <summary>
        /// A mouse button that went down this frame: 0 left, 1 right, 2 middle.
        /// </summary>
        public bool IsNewMouseButtonPress(int button)
        {
            // Any other number gives false.
            switch (button)
            {
                case 0:
                    return CurrentMouseState.LeftButton == ButtonState.Pressed && LastMouseState.LeftButton == ButtonState.Released;
                case 1:
                    return CurrentMouseState.RightButton == ButtonState.Pressed && LastMouseState.RightButton == ButtonState.Released;
                case 2:
                    return CurrentMouseState.MiddleButton == ButtonState.Pressed && LastMouseState.MiddleButton == ButtonState.Released;
            }
            return false;
        }

        public virtual bool IsMenuSelect(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            // Evaluation stops at the first true call, whose player is the one reported; when all
            // are false, playerIndex holds the last call's value.
            return IsNewKeyPress(Keys.Space, controllingPlayer, out playerIndex) ||
                   IsNewKeyPress(Keys.Enter, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.A, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }

        public virtual bool IsMenuCancel(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            // Escape and Back are also pause keys (IsPauseGame), so both queries are true on the
            // same press.
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.B, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex);
        }

        public virtual bool IsMenuUp(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            // The thumbstick counts through its Buttons value, so it steps once per push, like the
            // d-pad.
            return IsNewKeyPress(Keys.Up, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.DPadUp, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.LeftThumbstickUp, controllingPlayer, out playerIndex);
        }

        public virtual bool IsMenuDown(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            return IsNewKeyPress(Keys.Down, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.DPadDown, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.LeftThumbstickDown, controllingPlayer, out playerIndex);
        }

        public virtual bool IsMenuLeft(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            return IsNewKeyPress(Keys.Left, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.DPadLeft, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.LeftThumbstickLeft, controllingPlayer, out playerIndex);
        }

        public virtual bool IsMenuRight(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            return IsNewKeyPress(Keys.Right, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.DPadRight, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.LeftThumbstickRight, controllingPlayer, out playerIndex);
        }

        public virtual bool IsPauseGame(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            // Start is also a menu select, so a screen testing both sees one press as both.
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex) ||
                   IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }
    }
}
