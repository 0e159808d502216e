using Base;

namespace PlatformBase
{
    /// <summary>
    /// The platform engine's audio: the same shared instance as BaseAudio.
    /// </summary>
    public class PlatformBaseAudio : BaseAudio
    {
    }
}
