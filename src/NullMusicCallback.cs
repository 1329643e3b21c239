/*
 * Stands in for a music engine by firing the registered user cue, bar, beat and grid callbacks on
 * fixed timers. Awake calls Initialize, which uses InvokeRepeating to call the private wrappers
 * from time zero. Each wrapper passes a constant value to the matching public method, and that
 * method forwards it only to a callback set through SetMusicCallbacks.
 */
using UnityEngine;

/// <summary>
/// Callback class that fires fixed bar/beat/cue callbacks without a sound engine
/// </summary>
public class NullMusicCallback : MonoBehaviour, IMusicCallback
{
    /// <summary>
    /// User cue callback
    /// </summary>
    private PostMusicMessageCallback userCueCallback;

    /// <summary>
    /// Bar callback
    /// </summary>
    private PostMusicTempoCallback barCallback;

    /// <summary>
    /// Beat callback
    /// </summary>
    private PostMusicTempoCallback beatCallback;

    /// <summary>
    /// Grid callback
    /// </summary>
    private PostMusicTempoCallback gridCallback;


    /// <summary>
    /// These constants are both the values reported and the timer periods, so with these settings
    /// the beat fires four times per bar (2.0 / 0.5).
    /// </summary>
    private string CallbackText = "null";
    private float BarDuration = 2.0f;
    private float BeatDuration = 0.5f;
    private float GridDuration = 2.0f;

    private void Awake ()
    {
        Initialize();
    }

    public void Initialize()
    {
        // The names passed to InvokeRepeating must match the wrapper methods below; the user cue
        // timer reuses BarDuration, so a cue fires with every bar.
        InvokeRepeating("CallbackUserCue", 0, BarDuration);
        InvokeRepeating("CallbackBar", 0, BarDuration);
        InvokeRepeating("CallbackBeat", 0, BeatDuration);
        InvokeRepeating("CallbackGrid", 0, GridDuration);
    }

    private void CallbackUserCue()
    {
        MusicCallbackUserCue(CallbackText);
    }

    private void CallbackBar()
    {
        MusicCallbackBar(BarDuration);
    }

    private void CallbackBeat()
    {
        MusicCallbackBeat(BeatDuration);
    }

    private void CallbackGrid()
    {
        MusicCallbackGrid(GridDuration);
    }

    /// <summary>
    /// Replaces all four callbacks at once; an omitted argument resets that callback to null, which
    /// silences its output while the timer keeps running.
    /// </summary>
    public void SetMusicCallbacks(PostMusicMessageCallback _userCueCallback = null, PostMusicTempoCallback _barCallback = null, PostMusicTempoCallback _beatCallback = null, PostMusicTempoCallback _gridCallback = null)
    {
        userCueCallback = _userCueCallback;
        barCallback = _barCallback;
        beatCallback = _beatCallback;
        gridCallback = _gridCallback;
    }

    /// <summary>
    /// Interface method
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="targetObject"></param>
    public void PostMusicEvent(string eventName, GameObject targetObject)
    {
    }

    /// <summary>
    /// Callback for the music engine
    /// </summary>
    /// <param name="in_cookie"></param>
    /// <param name="in_type"></param>
    /// <param name="in_callbackInfo"></param>
    private void MusicCallback(object in_cookie, AkCallbackType in_type, object in_callbackInfo)
    {
    }

    /// <summary>
    /// Each public method checks for null, so timers firing before SetMusicCallbacks, or after a
    /// callback is cleared, do nothing.
    /// </summary>
    public void MusicCallbackUserCue(string callbackText)
    {
        if (userCueCallback != null)
        {
            userCueCallback(callbackText);
        }
    }

    public void MusicCallbackBar(float barDuration)
    {
        if (barCallback != null)
        {
            barCallback(barDuration);
        }
    }

    public void MusicCallbackBeat(float beatDuration)
    {
        if (beatCallback != null)
        {
            beatCallback(beatDuration);
        }
    }

    public void MusicCallbackGrid(float gridDuration)
    {
        if (gridCallback != null)
        {
            gridCallback(gridDuration);
        }
    }
}
