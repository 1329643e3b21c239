using Bejeweled.Model;
using Bejeweled.View;
using Bejeweled.Content;
using UnityEngine.Serialization;
using UnityEngine;

namespace Bejeweled.Boost
{
	/// <summary>
	/// Scrambles gems.
	/// </summary>
	public class ScramblerEffect : BoostEffect
	{
		/// <summary>
		/// Number of cells required to invoke this boost.
		/// </summary>
		/// <returns>The cells required.</returns>
		public override int ActiveCellsRequired()
		{
			return 1;
		}

		/// <summary>
		/// Invoke the boost
		/// </summary>
		/// <param name="cells">Cells.</param>
		public override void InvokeActive(ViewBoard board, ViewCell[] cells)
		{
            board.BoardScrambleCommand();
		}
	}
}
