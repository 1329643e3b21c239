/*
 * Computes each statistic from its counter in the stat's scope, and for Max or Min stats keeps the
 * highest or lowest value reached. The constructor hooks a handler onto the counter of each stat
 * in Stats.All. A counter change runs Changed, which stores the stat's value in Tracked and then
 * passes it to that stat's registered callbacks.
 */
using System;
using System.Collections.Generic;
using Bejeweled.Content;

namespace Bejeweled.Meta
{
	/// <summary>
	/// The tracked statistics, computed from the counters: a stat is its counter's value in the
	/// stat's scope, or the highest (lowest) value that counter has reached there while tracked.
	/// </summary>
	public class PlayerStats : IPlayerStats
	{
		readonly IPlayerCounters Counters;
		readonly Dictionary<string, int> Tracked = new Dictionary<string, int>();
		readonly Dictionary<string, List<OnStatChangedDelegate>> Callbacks = new Dictionary<string, List<OnStatChangedDelegate>>();

		public PlayerStats(IPlayerCounters counters)
		{
			Counters = counters;
			foreach (var stat in Stats.All.Items())
			{
				// Each handler captures its own local reference, so a counter change reports the
				// stat it was registered for.
				IStatistic tracked = stat;
				Counters.add_OnCounterChanged(stat.Counter, (profile, appSession, gameSession) => Changed(tracked));
			}
		}

		public int Value(IStatistic stat)
		{
			int current = Current(stat);
			int reached;
			// Absolute stats, and stats with nothing stored yet, give the current value.
			// Otherwise, a Max stat that reached 12 and now reads 7 gives 12.
			if (stat.TrackAs == Track.Absolute || !Tracked.TryGetValue(stat.Key(), out reached))
			{
				return current;
			}
			return stat.TrackAs == Track.Max ? Math.Max(reached, current) : Math.Min(reached, current);
		}

		public void add_OnStatChanged(IStatistic stat, OnStatChangedDelegate cb)
		{
			List<OnStatChangedDelegate> list;
			if (!Callbacks.TryGetValue(stat.Key(), out list))
			{
				Callbacks[stat.Key()] = list = new List<OnStatChangedDelegate>();
			}
			list.Add(cb);
		}

		public void remove_OnStatChanged(IStatistic stat, OnStatChangedDelegate cb)
		{
			List<OnStatChangedDelegate> list;
			if (Callbacks.TryGetValue(stat.Key(), out list))
			{
				list.Remove(cb);
			}
		}

		int Current(IStatistic stat)
		{
			// Any scope other than Profile or AppSession reads the game-session value, and a
			// missing value counts as 0.
			int? value = stat.Lifetime == Scope.Profile ? Counters.GetProfileValue(stat.Counter)
				: stat.Lifetime == Scope.AppSession ? Counters.GetAppSessionValue(stat.Counter)
				: Counters.GetGameSessionValue(stat.Counter);
			return value ?? 0;
		}

		void Changed(IStatistic stat)
		{
			// Value still sees the old entry here, so a Max stat's stored value never falls.
			Tracked[stat.Key()] = Value(stat);
			List<OnStatChangedDelegate> list;
			if (Callbacks.TryGetValue(stat.Key(), out list))
			{
				// Iterating a copy lets a callback add or remove callbacks without breaking the
				// loop.
				foreach (var cb in list.ToArray())
				{
					cb(stat, Tracked[stat.Key()]);
				}
			}
		}
	}
}
