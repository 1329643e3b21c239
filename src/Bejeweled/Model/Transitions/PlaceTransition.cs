using System.Collections.Generic;
using Bejeweled.Model.Actions;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// Places a new piece made from the spawnable in each of the cells, in place of the piece there.
	/// </summary>
	public class PlaceTransition : ModelTransition
	{
		private readonly ISpawnablePiece Spawn;

		public PlaceTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> inputCells, ISpawnablePiece piece)
			: base(inputFence, board, inputCells)
		{
			Spawn = piece;
		}

		protected override void OnApply()
		{
			foreach (ModelCell cell in InputCells) {
				Board.DestroyPieceInCell(cell, this);
				ISpawnablePiece spawn = Spawn;
				ModelPiece piece = Board.CreatePiece(ref spawn);
				cell.AttachPiece(piece);
				IViewAction action = ActionFactory.CreateFillPieceAction(InputFence, spawn, piece, cell);
				piece.Init(Board, action, Board.MoveStamp());
				AddAction(action);
			}
			Board.SubmitDirtyCells(InputCells);
		}
	}
}
