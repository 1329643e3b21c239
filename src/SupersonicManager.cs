using System;
using UnityEngine;

// The game's rewarded videos over the IronSource (formerly Supersonic) ads SDK: whether one is ready
// for a placement, showing it, and the reward for watching it to the end.
public class SupersonicManager
{
	public static readonly SupersonicManager instance = new SupersonicManager();

	public event Action<IronSourcePlacement> videoRewardGranted;

	// Whether the player has paid for anything: video rewards are tuned apart for spenders.
	public bool isSpender;

	private SupersonicManager()
	{
		IronSource.Agent.RewardedVideoRewarded += placement => {
			if (videoRewardGranted != null) videoRewardGranted(placement);
		};
		IronSource.Agent.RewardedVideoShowFailed += reason => Debug.Log("SupersonicManager: rewarded video " + reason);
	}

	public void Initialize(string appKey)
	{
		IronSource.Agent.Init(appKey);
	}

	public bool GetIsVideoAvailable(string placement)
	{
		return IronSource.Agent.IsRewardedVideoAvailable();
	}

	public void ShowRewardedVideo(string placement)
	{
		IronSource.Agent.ShowRewardedVideo(placement);
	}
}
