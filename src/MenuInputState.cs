#region File Description
//-----------------------

#endregion

#region Defines
#endregion

#region Using Directives
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

#endregion

#region IState
/// <summary>
/// Menu input that accepts a configured key from KeyMappings.PrimaryKeys, a fixed keyboard key and
/// gamepad buttons for each menu action, reporting only new presses.
/// </summary>
public sealed class MenuInputState : Base.InputState
{
    private GameScreenManager m_screenManager;
    
    public MenuInputState(GameScreenManager screenManager)
    {
        m_screenManager = screenManager;
    }

    #region IState Members

    /// <summary>
    /// True when the screen at the last index of the manager's screen list is a HelpPagesScreen.
    /// </summary>
    private bool _isHelpScreen()
    {
        GameScreen gameScreen = m_screenManager.GetScreens()[m_screenManager.GetLastScreensIndex()];
        if (gameScreen is HelpPagesScreen)
            return true;
        return false;
    }

    /// <summary>
    /// Select accepts PrimaryKeys entry 5, Enter, A or Start. Because || stops at the first match,
    /// playerIndex comes from the check that matched. If none match, it holds the value from the
    /// Start check.
    /// </summary>
    public override bool IsMenuSelect(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
    {
        return IsNewKeyPress(KeyMappings.PrimaryKeys[5], controllingPlayer, out playerIndex) ||
            IsNewKeyPress(Keys.Enter, controllingPlayer, out playerIndex) ||                
            IsNewButtonPress(Buttons.A, controllingPlayer, out playerIndex) ||
            IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);                
    }

    /// <summary>
    /// PrimaryKeys entries 0 to 3 are up, down, left and right. Each direction also accepts its
    /// arrow key, D-pad and either thumbstick.
    /// </summary>
    public override bool IsMenuUp(PlayerIndex? controllingPlayer)
    {
        // Needed only to receive the out parameters; the value is discarded.
        PlayerIndex playerIndex;
        return IsNewKeyPress(KeyMappings.PrimaryKeys[0], controllingPlayer, out playerIndex) ||
               IsNewKeyPress(Keys.Up, controllingPlayer, out playerIndex) ||
               IsNewButtonPress(Buttons.DPadUp, controllingPlayer, out playerIndex) ||
               IsNewButtonPress(Buttons.LeftThumbstickUp, controllingPlayer, out playerIndex) ||
               IsNewButtonPress(Buttons.RightThumbstickUp, controllingPlayer, out playerIndex);
    }

    public override bool IsMenuDown(PlayerIndex? controllingPlayer)
    {
        PlayerIndex playerIndex;
        return IsNewKeyPress(KeyMappings.PrimaryKeys[1], controllingPlayer, out playerIndex) ||
               IsNewKeyPress(Keys.Down, controllingPlayer, out playerIndex) ||
               IsNewButtonPress(Buttons.DPadDown, controllingPlayer, out playerIndex) ||
               IsNewButtonPress(Buttons.LeftThumbstickDown, controllingPlayer, out playerIndex) ||
               IsNewButtonPress(Buttons.RightThumbstickDown, controllingPlayer, out playerIndex);
    }

    public override bool IsMenuLeft(PlayerIndex? controllingPlayer)
    {
        PlayerIndex playerIndex;
        return IsNewKeyPress(KeyMappings.PrimaryKeys[2], controllingPlayer, out playerIndex) ||
               IsNewKeyPress(Keys.Left, controllingPlayer, out playerIndex) ||
               IsNewButtonPress(Buttons.DPadLeft, controllingPlayer, out playerIndex) ||
               IsNewButtonPress(Buttons.LeftThumbstickLeft, controllingPlayer, out playerIndex) ||
               IsNewButtonPress(Buttons.RightThumbstickLeft, controllingPlayer, out playerIndex);
    }

    public override bool IsMenuRight(PlayerIndex? controllingPlayer)
    {
        PlayerIndex playerIndex;
        return IsNewKeyPress(KeyMappings.PrimaryKeys[3], controllingPlayer, out playerIndex) ||
               IsNewKeyPress(Keys.Right, controllingPlayer, out playerIndex) ||
               IsNewButtonPress(Buttons.DPadRight, controllingPlayer, out playerIndex) ||
               IsNewButtonPress(Buttons.LeftThumbstickRight, controllingPlayer, out playerIndex) ||
               IsNewButtonPress(Buttons.RightThumbstickRight, controllingPlayer, out playerIndex);
    }
    #endregion
}
#endregion
