/*
 * Handler for a music user cue that receives the cue text.
 */
namespace PlatformAudio
{
    public delegate void PostMusicMessageCallback(string callbackText);
}
