using Bejeweled.View;

namespace Bejeweled.Boost
{
	/// <summary>
	/// The Hammer: the piece of the cell it is aimed at is smashed (with the hammer's effect).
	/// </summary>
	public class HammerEffect : BoostEffect
	{
		public override int ActiveCellsRequired()
		{
			return 1;
		}

		public override void InvokeActive(ViewBoard board, ViewCell[] cells)
		{
			board.BoardDeleteOneCommand(cells[0], true);
		}
	}
}
