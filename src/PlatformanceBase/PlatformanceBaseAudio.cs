using Base;

namespace PlatformanceBase
{
    /// <summary>
    /// The platformer's audio: the same shared instance as BaseAudio.
    /// </summary>
    public class PlatformanceBaseAudio : BaseAudio
    {
    }
}
