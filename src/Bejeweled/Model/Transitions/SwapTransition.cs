/*
 * Swaps the pieces of InputCells[0] and InputCells[1] and settles what the swap leads to. A
 * special combination found by the swap evaluator detonates at once. Otherwise, a swap that makes
 * no match is undone when RejectIfNoMatch is set. A kept swap reports success through OnSwapResult
 * and tells the board the move is complete.
 */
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
		private readonly IEffectFactory EffectFactory;
		private readonly bool RejectIfNoMatch;
		private readonly OnSwapResultDelegate OnSwapResult;
		private readonly bool InvisibleSwap;
		private readonly List<GameObject> PieceEffects;

		public SwapTransition(IBoardEvent inputFence, IModelBoard board, IEffectFactory effectFactory, List<ModelCell> inputCells, bool rejectIfNoMatch, OnSwapResultDelegate onSwapResult, bool invisibleSwap, List<GameObject> pieceEffects)
			: base(inputFence, board, inputCells)
		{
			EffectFactory = effectFactory;
			RejectIfNoMatch = rejectIfNoMatch;
			OnSwapResult = onSwapResult;
			InvisibleSwap = invisibleSwap;
			PieceEffects = pieceEffects;
		}

		protected override void OnApply()
		{
			ModelCell a = InputCells[0], b = InputCells[1];
			ModelPiece pieceA = a.Piece, pieceB = b.Piece;
			// If either cell is empty, nothing is swapped and no action is queued. The swap is
			// reported as failed, and it uses no move.
			if (pieceA == null || pieceB == null) {
				Result(false, false);
				return;
			}
			a.SwapPieces(b);
			// The first and second entries of PieceEffects go to the swap action when present; a
			// missing one is passed as null.
			IViewAction swap = ActionFactory.CreateSwapAction(InputFence, a, b, pieceA, pieceB, InvisibleSwap,
				PieceEffects != null && PieceEffects.Count > 0 ? PieceEffects[0] : null, PieceEffects != null && PieceEffects.Count > 1 ? PieceEffects[1] : null);
			AddAction(swap);
			IAutoSwapMatch special = Board.GetSwapEvaluator().Evaluate(a, b);
			if (special != null) {
				Detonate(special, swap);
			} else if (RejectIfNoMatch && !Board.GetMatchMaker().TestMatches(InputCells)) {
				a.SwapPieces(b);
				// The model is swapped back first. The back-swap action is fenced on the forward
				// swap, so the view plays the swap and then its undo.
				AddAction(ActionFactory.CreateSwapAction(swap, a, b, pieceB, pieceA, InvisibleSwap));
				Result(false, false);
				return;
			} else {
				// The two cells go to the board as dirty, so their new matches are found later
				// rather than here.
				Board.SubmitDirtyCells(InputCells);
			}
			Result(true, true);
			Board.NotifyMoveComplete();
		}

		// A special swap goes off at once; the special gems it reaches detonate after it.
		private void Detonate(IAutoSwapMatch special, IViewAction swap)
		{
			ITransitionFactory factory = ((ModelBoard)Board).TransitionFactory;
			List<ModelCell> cells = special.FilterCells(Board.CellCollection());
			List<ModelCell> destroyed = cells.FindAll(c => c.HasDetonationDestructablePiece());
			// Children are the damage initiators among the destroyed cells, leaving out the
			// swapped pair itself.
			List<ModelCell> children = destroyed.FindAll(c => !InputCells.Contains(c) && c.IsDamageInitiator());
			var computer = new DamageComputer(Board, factory, EffectFactory, swap, null, null, 0, Board.DamagePostProcessor);
			computer.PreResolve(destroyed);
			// The swap detonation is first in the list. Every child detonation below is fenced on
			// it, so the special gems it reaches go off afterwards.
			var transitions = new List<IModelTransition> { factory.SwapDetonationTransition(swap, special, destroyed, cells.FindAll(c => c.HasDetonationInDestructablePiece()), special.ScoreValue(destroyed.Count), children.ConvertAll(c => c.Piece)) };
			children.ForEach(c => transitions.AddRange(computer.DetonateAt(transitions[0], c, new[] { c.Piece }, special.Keystone())));
			foreach (IModelTransition transition in transitions) {
				transition.Apply();
				AddAction(transition.OutputFence());
			}
		}

		private void Result(bool successful, bool moveConsumed)
		{
			if (OnSwapResult != null) {
				OnSwapResult(successful, moveConsumed, InputCells[0], InputCells[1], this);
			}
		}
	}
}
