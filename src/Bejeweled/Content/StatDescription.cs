using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// A statistic: a counter's value over a lifetime, tracked as its maximum, minimum or absolute value.
	/// </summary>
	public class StatDescription : ScriptableObject, IStatistic
	{
		[SerializeField] CounterDescription counter;
		[SerializeField] Scope lifetime;
		[SerializeField] Track trackAs;

		public ICounter Counter { get { return counter; } }
		public Scope Lifetime { get { return lifetime; } }
		public Track TrackAs { get { return trackAs; } }

		public string Key()
		{
			return name;
		}
	}
}
