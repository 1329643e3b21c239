/*
 * Contract for music timing. SetMusicCallbacks registers handlers for user cues and for bar, beat
 * and grid ticks, and each handler defaults to null. PostMusicEvent plays a music event on an
 * object. The MusicCallback methods take the cue text or tick duration.
 */
using LanroNix.Audio;
using UnityEngine;

namespace PlatformAudio
{
    public interface MusicCallback
    {
        void Initialize();

        void SetMusicCallbacks(PostMusicMessageCallback userCueCallback = null, PostMusicTempoCallback barCallback = null, PostMusicTempoCallback beatCallback = null, PostMusicTempoCallback gridCallback = null);

        void PostMusicEvent(AudioEvent audioEvent, GameObject targetObject);

        void MusicCallbackUserCue(string callbackText);

        void MusicCallbackBar(float barDuration);

        void MusicCallbackBeat(float beatDuration);

        void MusicCallbackGrid(float gridDuration);
    }
}
