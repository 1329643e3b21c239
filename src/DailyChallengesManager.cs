using System;
using System.Collections.Generic;
using Bejeweled;
using Bejeweled.Content;

/// <summary>
/// The daily challenge: it resets at each local midnight, to the next level of the daily challenge
/// campaign, one a day.
/// </summary>
public class DailyChallengesManager
{
	public static readonly DailyChallengesManager instance = new DailyChallengesManager();

	// Raised when the challenge's prize resets.
	public static event Action OnResetPrize;

	/// <summary>
	/// Whether the challenge has reset since this local time: a new day has begun since.
	/// </summary>
	public bool HasChallengeResetSinceDateTime(DateTime localTime)
	{
		return App.Instance.Platform.TimeOfDayClock.CurrentTime.ToLocalTime().Date > localTime.Date;
	}

	// Today's challenge level; null when no daily challenge campaign has started.
	public LevelDescription GetCurrentLevel()
	{
		List<LevelDescription> levels = ((ISagaMapProgression)App.LocalPlayer.Metagame).LevelsinDailyChallengeCampaign;
		int day = (int)(App.Instance.Platform.TimeOfDayClock.CurrentTime.ToLocalTime().Date - DateTime.MinValue).TotalDays;
		return levels.Count > 0 ? levels[day % levels.Count] : null;
	}
}
