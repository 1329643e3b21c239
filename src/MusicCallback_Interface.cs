/*
 * Declares delegate types and a contract for audio engines to post music events and to report
 * music cues and bar, beat and grid durations.
 */
using UnityEngine;

/// <summary>
/// Takes an unsigned event identifier.
/// </summary>
public delegate void EventCallback(uint ID);

/// <summary>
///Wwise sets its callback as a string with a MusicMessageCallback
/// </summary>
/// <param name="callbackText">The callback for users</param>
public delegate void PostMusicMessageCallback(string callbackText);

/// <summary>
///Wwise sets its callback as a string with a MusicTempoCallback
/// </summary>
/// <param name="duration">The grid/bar/beat duration</param>
public delegate void PostMusicTempoCallback(float duration);

/// <summary>
/// Interface for audio engines to conform to
/// </summary>
public interface IMusicCallback {
    void Initialize();
    /// <summary>
    /// Every delegate is optional and defaults to null, so callers can register only the timings
    /// they need.
    /// </summary>
    void SetMusicCallbacks(PostMusicMessageCallback userCueCallback = null, PostMusicTempoCallback barCallback = null, PostMusicTempoCallback beatCallback = null, PostMusicTempoCallback gridCallback = null);
    void PostMusicEvent(string eventName, GameObject targetObject);
	void MusicCallbackUserCue( string callbackText );
	void MusicCallbackBar( float barDuration );
	void MusicCallbackBeat( float beatDuration );
	void MusicCallbackGrid( float gridDuration );
} 
