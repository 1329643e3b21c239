/*
 * Callback taking a uint ID; this is the form that RegisterFinishCallback accepts.
 */
namespace PlatformAudio
{
    public delegate void EventCallback(uint ID);
}
