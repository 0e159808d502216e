using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

/// <summary>
/// Sound Setting Entry.
/// </summary>
public sealed class VolumeMenuEntry : Base.MenuEntryText
{
    /// <summary>
    /// Constructor/Register our local event.
    /// </summary>
    public VolumeMenuEntry(Microsoft.Xna.Framework.Graphics.SpriteFont A,
                           int Var_ID)
        : base(GetText(),
               A, Var_ID)
    {
        this.Selected += this.VolumeMenuEntry_Selected;
    }

    /// <summary>
    /// Get Text.
    /// </summary>
    /// <returns></returns>
    private static string GetText()
    {
        return StringTable.Get(2071824052) + GetVolumeState();
    }

    /// <summary>
    /// Store Our Selection.
    /// </summary>
    private void VolumeMenuEntry_Selected(object sender, Base.PlayerIndexEventArgs e)
    {
        // Any volume from 0 up to 0.000001 counts as off, so the toggle turns it on; every other
        // level turns it off.
        if (GetVolumeState() == TreasureHunt.VolumeStates.Off)
        {
            SetVolume(TreasureHunt.VolumeStates.On);
        }
        else
        {
            SetVolume(TreasureHunt.VolumeStates.Off);
        }
        // Actualize The Current Option
        this.Text = GetText();
    }

    /// <summary>
    /// Get the Actual Sound.
    /// </summary>
    /// <returns></returns>
    public static TreasureHunt.VolumeStates GetVolumeState()
    {
        // A tiny tolerance is used instead of an exact zero test so float rounding in the stored
        // volume still reads as off.
        if ((Microsoft.Xna.Framework.Media.MediaPlayer.Volume >= 0.0f) && (Microsoft.Xna.Framework.Media.MediaPlayer.Volume <= 0.000001f))
        {
            return TreasureHunt.VolumeStates.Off;
        }
        return TreasureHunt.VolumeStates.On;
    }

    /// <summary>
    /// Set the New Volume;
    /// </summary>
    /// <param name="NewVolume"></param>
    public static void SetVolume(TreasureHunt.VolumeStates NewVolume)
    {
        // The state is cast to int and multiplied by the recorded volume, so off gives 0 and on
        // restores the recorded level; this relies on the enum values being 0 and 1.
        Base.BaseAudio.SetMediaPlayerVolume(((int)NewVolume) * Base.BaseAudio.MediaPlayerVolumeRecord);

        // Store the setting
        GameDataStorage.SaveVolume();
    }

}
