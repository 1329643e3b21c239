/*
 * Declares one call for granting level-end rewards, flagged when the win is a first.
 */
using Bejeweled.Content;

namespace Bejeweled
{
	public interface ILootAwarder
	{
		void GrantLevelEndAward(LevelDescription level, bool firstTimeWon);
	}
}
