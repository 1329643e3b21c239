/*
 * Relays Wwise music sync notifications to the callbacks registered through SetMusicCallbacks.
 * PostMusicEvent posts an event with every music sync type requested and MusicCallback as the
 * handler. MusicCallback reads the sync info and forwards the user cue name or the bar, beat or
 * grid duration to the matching public method. Those public methods expect their callback to be
 * set, because the null checks happen only in MusicCallback.
 */
using UnityEngine;

/// <summary>
/// Callback class to retrieve bar/beat/cue callbacks from Wwise
/// </summary>
public class WwiseMusicCallback : IMusicCallback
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
    /// Public constructor
    /// </summary>
    public WwiseMusicCallback()
    {
    }

    /// <summary>
    /// Needs no setup; sync notifications arrive through events posted by PostMusicEvent.
    /// </summary>
    public void Initialize()
    {
    }

    /// <summary>
    /// Overwrites all four callbacks; an omitted one becomes null, and MusicCallback then skips
    /// that sync type.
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
        // AK_MusicSyncAll requests every music sync type; the instance is passed as the cookie,
        // though MusicCallback never reads it.
        AkSoundEngine.PostEvent(eventName, targetObject, (uint)AkCallbackType.AK_MusicSyncAll, MusicCallback, this);
    }

    /// <summary>
    /// Callback for the music engine
    /// </summary>
    /// <param name="in_cookie"></param>
    /// <param name="in_type"></param>
    /// <param name="in_callbackInfo"></param>
    private void MusicCallback(object in_cookie, AkCallbackType in_type, object in_callbackInfo)
    {
        // The as cast yields null for other info types; each branch below reads it only when its
        // sync type matches.
        AkCallbackManager.AkMusicSyncCallbackInfo in_info = in_callbackInfo as AkCallbackManager.AkMusicSyncCallbackInfo;

        // These are separate ifs, but each compares in_type for equality, so at most one branch
        // runs per call.
        if (in_type == AkCallbackType.AK_MusicSyncUserCue && userCueCallback != null)
        {
            string callbackText = in_info.pszUserCueName;
            MusicCallbackUserCue(callbackText);
        }
        if (in_type == AkCallbackType.AK_MusicSyncBar && barCallback != null)
        {
            float barDuration = in_info.fBarDuration;
            MusicCallbackBar(barDuration);
        }
        if (in_type == AkCallbackType.AK_MusicSyncBeat && beatCallback != null)
        {
            float beatDuration = in_info.fBeatDuration;
            MusicCallbackBeat(beatDuration);
        }
        if (in_type == AkCallbackType.AK_MusicSyncGrid && gridCallback != null)
        {
            float gridDuration = in_info.fGridDuration;
            MusicCallbackGrid(gridDuration);
        }
    }

    /// <summary>
    /// Calls the callback with no null check, so callers must make sure it is set, as MusicCallback
    /// does.
    /// </summary>
    public void MusicCallbackUserCue(string callbackText)
    {
        userCueCallback(callbackText);
    }

    public void MusicCallbackBar(float barDuration)
    {
        barCallback(barDuration);
    }

    public void MusicCallbackBeat(float beatDuration)
    {
        beatCallback(beatDuration);
    }

    public void MusicCallbackGrid(float gridDuration)
    {
        gridCallback(gridDuration);
    }
}
