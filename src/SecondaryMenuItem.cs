#region File Description
//-----------------------

#endregion

#region Defines
#endregion

#region Using Directives

using PlatformBase;

using Base;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

#region SecondaryMenuItem

/// <summary>
/// A DescriptionMenuItem whose X action acts as its A action, with its own key bindings.
/// </summary>
public sealed class SecondaryMenuItem : DescriptionMenuItem
{
    // Constructors
    public SecondaryMenuItem(DynamicMenuManager dynamicMenuManager,
                        string parentDynamicMenuPath, string dynamicMenuPath,
                        MenuAction xAction, MenuAction yAction)
        : base(dynamicMenuManager, parentDynamicMenuPath, dynamicMenuPath, xAction, yAction)
    {
        // The action and label passed as X are moved to the A slot, and X is cleared so no X
        // action remains.
        m_aString = m_xString;
        m_aMenuAction = m_xMenuAction;

        m_xString = null;
        m_xMenuAction = null;
    }
    /// <summary>
    /// Binds Y to PrimaryKeys entry 18 and A to entry 19. It then calls HandleInputInternal, which
    /// skips DescriptionMenuItem's rebinding to entries 8 and 5 so these bindings stay.
    /// </summary>
    public override bool HandleInput(PlayerIndex? playerIndex, Base.InputState inputState)
    { 
        m_yMenuKeyboard = KeyMappings.PrimaryKeys[18];
        m_aMenuKeyboard = KeyMappings.PrimaryKeys[19];
        
        return HandleInputInternal(playerIndex, inputState);
    }
}

#endregion
