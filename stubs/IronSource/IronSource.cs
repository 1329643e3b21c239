// Stand-in for the IronSource (formerly Supersonic) ads SDK. No ad network can be reached here, so no
// rewarded video ever loads (no fill): none is available, and one asked for reports "not available".
using System;

public class IronSource
{
	public static readonly IronSource Agent = new IronSource();

	// Raised when a video was watched to its end (never here: none loads).
	public event Action<IronSourcePlacement> RewardedVideoRewarded;
	// Raised when a video asked for cannot be shown, with the reason.
	public event Action<string> RewardedVideoShowFailed;

	public void Init(string appKey) { }

	public bool IsRewardedVideoAvailable() { return false; }

	public void ShowRewardedVideo(string placementName)
	{
		if (RewardedVideoShowFailed != null) RewardedVideoShowFailed(placementName + ": not available");
	}
}
