using System;
using Bejeweled;

/// <summary>
/// The daily challenge: it resets at each local midnight.
/// </summary>
public class DailyChallengesManager
{
	public static readonly DailyChallengesManager instance = new DailyChallengesManager();

	/// <summary>
	/// Whether the challenge has reset since this local time: a new day has begun since.
	/// </summary>
	public bool HasChallengeResetSinceDateTime(DateTime localTime)
	{
		return App.Instance.Platform.TimeOfDayClock.CurrentTime.ToLocalTime().Date > localTime.Date;
	}
}
