/*
 * Bundles the sound engine and the music callback handler that audio code reaches through this
 * interface.
 */
namespace PlatformAudio
{
    public interface AudioPlatform
    {
        SoundEngine SoundEngine { get; }

        MusicCallback MusicCallback { get; }
    }
}
