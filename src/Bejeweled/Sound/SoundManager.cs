using System.Collections.Generic;
using LanroNix.Audio;
using UnityEngine;

namespace Bejeweled.Sound
{
	// Plays the game's audio events on the sound engine App sets going. An event with an instance
	// limit plays only while fewer than that many are sounding; the engine's end-of-event callback
	// (by event ID) counts it finished.
	public class SoundManager
	{
		private readonly ISoundEngine engine;
		private readonly Dictionary<uint, AudioEvent> tracked = new Dictionary<uint, AudioEvent>();

		public SoundManager(ISoundEngine engine)
		{
			this.engine = engine;
			engine.Initialize();
			engine.RegisterFinishCallback(OnEventFinished);
		}

		public void PlaySoundEvent(AudioEvent audioEvent, GameObject targetObject = null)
		{
			if (!audioEvent.CanPlay()) {
				return;
			}
			if (audioEvent.TrackEvent()) {
				tracked[audioEvent.ID] = audioEvent;
				audioEvent.EventStarted();
				engine.PostEventWithFinishCallback(audioEvent.ID, targetObject);
			} else {
				engine.PostEvent(audioEvent.ID, targetObject);
			}
		}

		private void OnEventFinished(uint eventID)
		{
			AudioEvent audioEvent;
			if (tracked.TryGetValue(eventID, out audioEvent)) {
				audioEvent.EventFinished();
			}
		}
	}
}
