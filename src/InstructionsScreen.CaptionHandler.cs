using Base;

sealed partial class InstructionsScreen
{
    /// <summary>
    /// The caption entry goes back to the main menu under this screen.
    /// </summary>
    void OnBackToHomeCaption(object sender, PlayerIndexEventArgs e)
    {
        ExitScreen();
    }
}
