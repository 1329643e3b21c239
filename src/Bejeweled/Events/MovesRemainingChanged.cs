/*
 * An event giving the moves remaining alongside the maximum number of moves.
 */
namespace Bejeweled.Events
{
	public class MovesRemainingChanged
	{
		public int MaxMoves;
		public int MovesRemaining;
	}
}
