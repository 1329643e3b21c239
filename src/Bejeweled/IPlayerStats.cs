/*
 * Reads integer statistic values, and attaches or detaches change callbacks per statistic.
 */
using Bejeweled.Persistence;
using Bejeweled.Content;

namespace Bejeweled
{
	public interface IPlayerStats
	{
		int Value (IStatistic stat);
		void add_OnStatChanged (IStatistic stat, OnStatChangedDelegate cb);
		void remove_OnStatChanged (IStatistic stat, OnStatChangedDelegate cb);
	}
}
