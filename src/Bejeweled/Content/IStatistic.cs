using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// How the counter value ebbs and flows as set individually or how it tracks to min/max/absolute score
	/// </summary>
	public enum Track
	{
		Max, //only pay attention to new max
		Min, //only pay attention to new min
		Absolute //pay attention to the actual measurement 
	}

	/// <summary>
	/// How long does the statistic live. Upon Profile creation? While the app is running as a single session? While in a single game session?
	/// </summary>
	public enum Scope 
	{
		Profile,
		AppSession,
		GameSession
	}

	/// <summary>
	/// A single hurrah in the game
	/// </summary>
	public interface IStatistic : IContentItem
	{
		/// <summary>
		/// the Counter for this statistic. This is required by the hurrah manager to read and track the value of the stat
		/// </summary>
		ICounter Counter { get; }

		/// <summary>
		/// How long does the statistic last? Upon profile creation or just for the app session or while a game session happens?
		/// </summary>
		Scope Lifetime { get; }

		/// <summary>
		/// How the stat is tracked, as an absolute value or as a min/max flavored value
		/// </summary>
		Track TrackAs { get; }
	}
}
