using System.Collections.Generic;
using System.Linq;
using Bejeweled.Content;
using UnityEngine;

namespace Bejeweled.Meta {
	/// <summary>
	/// Custom player stats
	/// </summary>
	public class StatCounters : IPlayerCounters {

		private BasicPlayerProfile Owner;
		public Dictionary<string, Counter> CounterMap;
		private bool _isPaused;

		public StatCounters(BasicPlayerProfile owner) {
			Owner = owner;
			CounterMap = new Dictionary<string, Counter>();
		}

		/// <summary>
		/// Wipes out all counters for the current profile and notifies all callbacks
		/// </summary>
		public void Reset() {
			foreach (var counter in CounterMap) {   //Reset all counters and notify all listeners
				counter.Value.ProfileValue = 0;
				counter.Value.AppSessionValue = 0;
				counter.Value.GameSessionValue = 0;
				foreach (var callback in counter.Value.Callbacks) {
					if (callback != null)
						callback(counter.Value.ProfileValue, counter.Value.AppSessionValue, counter.Value.GameSessionValue);
				}
			}
		}

		public void ResetGameSession() {
			foreach (var counter in CounterMap) {   //Reset all counters and notify all listeners
				counter.Value.GameSessionValue = 0;
				foreach (var callback in counter.Value.Callbacks) {
					if (callback != null)
						callback(counter.Value.ProfileValue, counter.Value.AppSessionValue, counter.Value.GameSessionValue);
				}
			}
		}

		/// <summary>
		/// Gets the counter with the given name, creating a new counter if it doesnt exist
		/// </summary>
		/// <param name="key">Name.</param>
		public Counter GetOrAddCounterNamed(string key) {
			if (!CounterMap.ContainsKey(key)) {
				CounterMap[key] = new Counter(Owner, key);
			}
			return CounterMap[key];
		}

		/// <summary>
		/// Increments the counter by a given value. Negative values will decrement
		/// </summary>
		/// <param name="counter">Counter.</param>
		/// <param name="amount">Amount.</param>
		public void Increment(ICounter counter, int amount) {
			if (_isPaused) {
				return;				
			}
			Counter ctr = GetOrAddCounterNamed(counter.Key());
			ctr.ProfileValue += amount;
			ctr.GameSessionValue += amount;
			ctr.AppSessionValue += amount;
			if (ctr.Callbacks != null) {
				foreach (var callback in ctr.Callbacks) {
					callback(ctr.ProfileValue, ctr.AppSessionValue, ctr.GameSessionValue);
				}
			}

		}

		/// <summary>
		/// Increments the counter by 1
		/// </summary>
		/// <param name="counter">Counter.</param>
		public void Increment(ICounter counter) {
			Increment(counter, 1);
		}

		/// <summary>
		/// Decrements the counter by 1
		/// </summary>
		/// <param name="counter">Counter.</param>
		public void Decrement(ICounter counter) {
			Increment(counter, -1);
		}

		/// <summary>
		/// Decrements the counter by specified amount
		/// </summary>
		/// <param name="counter">Counter.</param>
		/// <param name="amount">Amount.</param>
		public void Decrement(ICounter counter, int amount) {
			Increment(counter, -amount);
		}

		/// <summary>
		/// Adds a callback to be notified when the counter is incremented/decremented
		/// </summary>
		/// <param name="ctrDescription">An ICounter object or the instance of CounterDescription for the counter</param>
		/// <param name="cb">Callback</param>
		public void add_OnCounterChanged(ICounter ctrDescription, OnCounterChangeDelegate cb) {
			if (ctrDescription != null) {
				Counter ctr = GetOrAddCounterNamed(ctrDescription.Key());
				ctr.Callbacks.Add(cb);
			}
		}

		/// <summary>
		/// Return the counter value for the current profile, or null if the counter doesnt exist
		/// </summary>
		/// <returns>Value or Null</returns>
		/// <param name="counter">Counter.</param>
		public int? GetProfileValue(ICounter counter) {
			if (CounterMap.ContainsKey(counter.Key())) {
				return CounterMap[counter.Key()].ProfileValue;
			}
			return null;
		}

		/// <summary>
		/// Return the counter value for the application session, or null if the counter doesnt exist
		/// </summary>
		/// <returns>Value or Null</returns>
		/// <param name="counter">Counter.</param>
		public int? GetAppSessionValue(ICounter counter) {
			if (CounterMap.ContainsKey(counter.Key())) {
				return CounterMap[counter.Key()].AppSessionValue;
			}
			return null;
		}

		/// <summary>
		/// Return the counter value for the game session, or null if the counter doesnt exist
		/// </summary>
		/// <returns>Value or Null</returns>
		/// <param name="counter">Counter.</param>
		public int? GetGameSessionValue(ICounter counter) {
			if (CounterMap.ContainsKey(counter.Key())) {
				return CounterMap[counter.Key()].GameSessionValue;
			}
			return null;
		}

		/// <summary>
		/// Removes the callback from notifying when the counter is incremented/decremented.
		/// </summary>
		/// <param name="ctrDescription">An ICounter object or the instance of CounterDescription for the counter</param>
		/// <param name="cb">Callback</param>
		public void remove_OnCounterChanged(ICounter ctrDescription, OnCounterChangeDelegate cb) {
			if (ctrDescription != null) {
				Counter ctr;
				if (CounterMap.TryGetValue(ctrDescription.Key(), out ctr)) {
					ctr.Callbacks.Remove(cb);
					CounterMap[ctrDescription.Key()] = ctr;
				}
			}
		}

		public void Pause() {
			_isPaused = true;
		}

		public void Resume() {
			_isPaused = false;
		}

		public class Counter {
			private BasicPlayerProfile Owner;
			private string key;
			/// <summary>
			/// The value of the counter for the lifetime of the game, until app restart
			/// </summary>
			public int AppSessionValue;
			/// <summary>
			/// The value of the counter for the lifetime of this game load, until win/lose
			/// </summary>
			public int GameSessionValue;

			public Counter(BasicPlayerProfile owner, string key) {
				Owner = owner;
				this.key = key;
			}

			/// <summary>
			/// The value of the counter for the current player profile
			/// </summary>
			public int ProfileValue {
				get {
					return Owner.ProfileData.GetOrCreateCounterValue(key);
				}

				set {
					Owner.ProfileData.SetCounterValue(key, value);
				}
			}

			public List<OnCounterChangeDelegate> Callbacks = new List<OnCounterChangeDelegate>();
		}
	}
}
