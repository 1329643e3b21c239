/*
 * Handler for a bar, beat or grid tick that receives its duration.
 */
namespace PlatformAudio
{
    public delegate void PostMusicTempoCallback(float duration);
}
