using Microsoft.Xna.Framework.Input;

namespace Base
{
    /// <summary>
    /// A secret sequence of button presses. Each step is the buttons of one gamepad state; on a
    /// keyboard the d-pad is the arrows and X and Y are those letters. A wrong press starts over.
    /// </summary>
    public class InputCombo
    {
        static readonly Buttons[] ms_buttons = { Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight, Buttons.A, Buttons.B, Buttons.X, Buttons.Y };
        static readonly Keys[] ms_keys = { Keys.Up, Keys.Down, Keys.Left, Keys.Right, Keys.A, Keys.B, Keys.X, Keys.Y };

        GamePadState[] m_sequence;
        int m_position;

        public InputCombo(GamePadState[] sequence)
        {
            m_sequence = sequence;
        }

        /// <summary>
        /// True on the press that completes the sequence.
        /// </summary>
        public bool HandleInput(InputState input, int playerIndex)
        {
            for (int i = 0; i < ms_buttons.Length; i++)
            {
                bool pressed =
                    (input.CurrentGamePadStates[playerIndex].IsButtonDown(ms_buttons[i]) && input.LastGamePadStates[playerIndex].IsButtonUp(ms_buttons[i])) ||
                    (input.CurrentKeyboardStates[playerIndex].IsKeyDown(ms_keys[i]) && input.LastKeyboardStates[playerIndex].IsKeyUp(ms_keys[i]));
                if (!pressed)
                    continue;

                if (m_sequence[m_position].IsButtonDown(ms_buttons[i]))
                {
                    m_position++;
                    if (m_position == m_sequence.Length)
                    {
                        m_position = 0;
                        return true;
                    }
                }
                else
                {
                    m_position = m_sequence[0].IsButtonDown(ms_buttons[i]) ? 1 : 0;
                }
            }
            return false;
        }
    }
}
