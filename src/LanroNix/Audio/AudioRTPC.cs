namespace LanroNix.Audio
{
    /// <summary>
    /// A real-time audio parameter (RTPC), as the sound engine contract takes it.
    /// </summary>
    public class AudioRTPC
    {
    }
}
