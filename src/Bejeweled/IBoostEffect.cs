using System.Collections.Generic;
using Bejeweled.View;
using Bejeweled.Model;

namespace Bejeweled
{
	/// character of a boost is guided by the number of active cells the boost needs
	/// the two alternate UX modalities are when ActiveCellsRequired is greater than MaxCurrentActiveCells, the controls are disabled
	///												 when ActiveCellsRequired is lesser than MaxCurrentActiveCells, the innitialization runs one time per ActiveCellsRequired and the actions run in order

	public interface IBoostEffect
	{
		/// <summary>
		/// This function is invoked exactly once after the player's first move, before the move is executed
		/// </summary>
		/// <remarks>
		/// This function is used to make changes to the board before the first move is executed e.g in an endless level, this function would be used to remove blockers that would spawn between game start and first move,
		/// </remarks>
		void InvokeGameStart(ViewBoard board);

		/// <summary>
		/// This function is invoked exactly once before input is frozen during the player first move
		/// </summary>
		/// <remarks>
		/// This function is used to make changes to the board before the move is made and the move event is handled e.g in an endless level, this function would be used to remove blockers that would spawn in anticipation of the first move
		/// </remarks>
		void InvokePreMove(ViewBoard board, int move);

		/// <summary>
		/// retiurns the maximum number of ViewCells that this boost requires to activate
		/// </summary>
		/// <returns>The cells required.</returns>
		int ActiveCellsRequired ();

		/// <summary>
		/// activate the boost with the given cells
		/// </summary>
		/// <param name="cells">Cells.</param>
		void InvokeActive(ViewBoard board, ViewCell[] cells);

		/// <summary>
		/// can the boost activate with the currently selected cells
		/// </summary>
		/// <returns><c>true</c>, if retiurns false when can't so the UI will be disabled.</returns>
		/// <param name="cells">Cells.</param>
		bool CanAct (ViewBoard board, ViewCell[] cells);

		/// <summary>
		/// the prefab of the boosts view, the prefab must have a monobehavior component which inherits from BoosterTargeting and must implement some abstract functions.
		/// note that the game supports closing the game mid targetting and will resume the boost from the same place upon restart. if this boost has unexpected state when booting in the middle of targeting, you must implement that support in the targeting monobehavior
		/// </summary>
		/// <returns>The screen prefab.</returns>
		UnityEngine.GameObject BoardScreenPrefab();

		/// <summary>
		/// You can use this function to filter out model cells that are eligible to be used as input to the boost; cells that are not eligible, will not be highlighted and the boost cannot act with those cells as input
		/// </summary>
		/// <returns>The eligible cells.</returns>
		/// <param name="boardCells">Board cells bare.</param>
		IEnumerable<ModelCell> FilterEligibleCells(IEnumerable<ModelCell> boardCells);
	}
}
