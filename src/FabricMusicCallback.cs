using Fabric;
using UnityEngine;

/// <summary>
/// Callback class to retrieve bar/beat/cue callbacks from Fabric
/// </summary>
public class FabricMusicCallback : IMusicCallback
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
    /// No grid with fabric
    /// </summary>
    private PostMusicTempoCallback gridCallback;



    /// <summary>
    /// Public constructor
    /// </summary>
    public FabricMusicCallback()
    {
    }

    public void Initialize()
    {
    }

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
