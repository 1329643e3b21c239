/*
 * Produces a single int score from ResolveScore.
 */
namespace Bejeweled.Model
{
	public interface IScoreComputer
	{
		int ResolveScore();
	}
}
