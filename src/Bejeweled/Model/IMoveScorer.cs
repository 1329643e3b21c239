/*
 * Scores an IPossibleMove, returning a bool plus the score and the resulting BoardMatches through
 * out parameters.
 */
using System.Collections.Generic;

namespace Bejeweled.Model
{
	public interface IMoveScorer
	{
        bool ScoreMove(IPossibleMove move, out int score, out List<BoardMatch> boardMatches);
	}
}
