using System.Collections.Generic;
using Bejeweled.Model.Actions;
using UnityEngine;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// Swaps the pieces of two neighbouring cells. A swap that makes no match goes back when it is to
	/// be rejected; one that stands is the player's move.
	/// </summary>
	public class SwapTransition : ModelTransition
	{
		private readonly bool RejectIfNoMatch;
		private readonly OnSwapResultDelegate OnSwapResult;
		private readonly bool InvisibleSwap;
		private readonly List<GameObject> PieceEffects;

		public SwapTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> inputCells, bool rejectIfNoMatch, OnSwapResultDelegate onSwapResult, bool invisibleSwap, List<GameObject> pieceEffects)
			: base(inputFence, board, inputCells)
		{
			RejectIfNoMatch = rejectIfNoMatch;
			OnSwapResult = onSwapResult;
			InvisibleSwap = invisibleSwap;
			PieceEffects = pieceEffects;
		}

		protected override void OnApply()
		{
			ModelCell a = InputCells[0], b = InputCells[1];
			ModelPiece pieceA = a.Piece, pieceB = b.Piece;
			if (pieceA == null || pieceB == null) {
				Result(false, false);
				return;
			}
			a.SwapPieces(b);
			IViewAction swap = ActionFactory.CreateSwapAction(InputFence, a, b, pieceA, pieceB, InvisibleSwap,
				PieceEffects != null && PieceEffects.Count > 0 ? PieceEffects[0] : null, PieceEffects != null && PieceEffects.Count > 1 ? PieceEffects[1] : null);
			AddAction(swap);
			if (RejectIfNoMatch && !Board.GetMatchMaker().TestMatches(InputCells)) {
				a.SwapPieces(b);
				AddAction(ActionFactory.CreateSwapAction(swap, a, b, pieceB, pieceA, InvisibleSwap));
				Result(false, false);
				return;
			}
			Board.SubmitDirtyCells(InputCells);
			Result(true, true);
			Board.NotifyMoveComplete();
		}

		private void Result(bool successful, bool moveConsumed)
		{
			if (OnSwapResult != null) {
				OnSwapResult(successful, moveConsumed, InputCells[0], InputCells[1], this);
			}
		}
	}
}
