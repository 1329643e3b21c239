/*
 * Controls game speed: each pause or slowdown begin and end names the requesting object. Slowdowns
 * transition over real time, and force-resume names no requester.
 */
namespace Bejeweled
{
	public interface ITimeScaleManager
	{
		void PauseBegin (object whomIsRequesting);
		void PauseEnd (object whomIsRequesting);
		void PauseForceResume ();
		void SlowdownBegin (object whomIsRequesting, float toSpeed, float transitionRealTime);
		void SlowdownEnd (object whomIsRequesting, float transitionRealTime);
		void AssertNotPaused ();
		float TimeMultiplier {
			get;
			set;
		}
	}
}
