/*
 * Declares counters that are incremented or decremented, and read at three scopes: profile, app
 * session and game session.
 */
using Bejeweled.Persistence;
using Bejeweled.Content;

namespace Bejeweled
{
	public interface IPlayerCounters
	{
		void Increment (ICounter counter);
		void Increment (ICounter counter, int amount);
		void Decrement (ICounter counter);
		void Decrement (ICounter counter, int amount);
		/// <summary>
		/// The reads return int?, so a counter that has no value at a given scope can come back as
		/// null.
		/// </summary>
		int? GetProfileValue (ICounter counter);
		int? GetAppSessionValue (ICounter counter);
		int? GetGameSessionValue (ICounter counter);
		void add_OnCounterChanged (ICounter counter, OnCounterChangeDelegate cb);
		void remove_OnCounterChanged (ICounter counter, OnCounterChangeDelegate cb);
		void Pause();
		void Resume();
	}
}
