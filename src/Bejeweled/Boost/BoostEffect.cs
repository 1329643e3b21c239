using System.Collections.Generic;
using Bejeweled.Model;
using Bejeweled.View;
using UnityEngine;

namespace Bejeweled.Boost
{
	/// <summary>
	/// The base of a boost's effect, the component on the boost's prefab: it acts while the game is on,
	/// on any of the board's cells, and does nothing at the game's start or before a move unless the
	/// effect says otherwise.
	/// </summary>
	public abstract class BoostEffect : MonoBehaviour, IBoostEffect
	{
		public virtual void InvokeGameStart(ViewBoard board) { }
		public virtual void InvokePreMove(ViewBoard board, int move) { }
		public abstract int ActiveCellsRequired();
		public abstract void InvokeActive(ViewBoard board, ViewCell[] cells);
		public virtual bool CanAct(ViewBoard board, ViewCell[] cells) { return !board.Game.GameOver; }
		public virtual GameObject BoardScreenPrefab() { return null; }
		public virtual IEnumerable<ModelCell> FilterEligibleCells(IEnumerable<ModelCell> boardCells) { return boardCells; }
	}
}
