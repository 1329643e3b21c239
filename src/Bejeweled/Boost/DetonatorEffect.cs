using System.Collections.Generic;
using Bejeweled.View;

namespace Bejeweled.Boost
{
	/// <summary>
	/// The Detonator: meteors strike the board's power-ups, which go off.
	/// </summary>
	public class DetonatorEffect : BoostEffect
	{
		public override int ActiveCellsRequired()
		{
			return 1;
		}

		public override void InvokeActive(ViewBoard board, ViewCell[] cells)
		{
			var powerUps = new List<Descriptor> { Descriptors.dFlameGem, Descriptors.dStarGem, Descriptors.dHyperCube, Descriptors.dDarkCube };
			board.Model.CommandFactory.Detonator(board.Game, powerUps, board.Model.ActiveCells()).Submit();
		}
	}
}
