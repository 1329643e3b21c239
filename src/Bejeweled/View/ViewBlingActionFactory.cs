/*
 * Creates the bling actions the model emits and registers every one as a gate of a single
 * FenceAction exposed as OutstandingViewActions. Bling makes a plain ViewBlingAction from the
 * fence. When a board exists, Notify makes a GenericBlingAction carrying a callback. Hint, score,
 * goal and limit updates go through Notify. Score keeps the running total handed to the game
 * state.
 */
using System.Collections.Generic;
using Bejeweled.Content;
using Bejeweled.Model;
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// Makes the bling actions that dress the board (score, goals, limits, hints, win and loss).
	/// Each is a plain ViewBlingAction after its fence; on a board with a view, the score, goal and
	/// limit updates reach the game state (and so the level's HUD) when their turn comes, and a generic
	/// one notifies whom it is given. OutstandingViewActions is finished when every one made so far is.
	/// </summary>
	public class ViewBlingActionFactory : IViewBlingActionFactory
	{
		/// <summary>
		/// Built with no fence and no gates. With a board it is registered and its own part
		/// finishes on its first pump, because it is ready at once and ViewAction's OnStart ends
		/// it. With no board, its own part is done immediately.
		/// </summary>
		private readonly FenceAction Outstanding;
		private readonly ViewBoard Board;
		/// <summary>
		/// Running total of score deltas, advanced only when a score-update callback runs, not when
		/// the action is made; e.g. deltas of 50 then 30 report 50, then 80.
		/// </summary>
		private int Score;

		public ViewBlingActionFactory(ViewBoard board)
		{
			Board = board;
			Outstanding = new FenceAction(board, null, null);
		}

		/// <summary>
		/// Gates added later make the fence's list non-empty again, so this can report unfinished
		/// after it has reported finished.
		/// </summary>
		public IBoardEvent OutstandingViewActions
		{
			get { return Outstanding; }
		}

		/// <summary>
		/// Every action made here goes through this method or Notify, so each one becomes a gate of
		/// Outstanding.
		/// </summary>
		private ViewBlingAction Bling(IBoardEvent fence)
		{
			var bling = new ViewBlingAction(fence);
			Outstanding.AddGate(bling);
			return bling;
		}

		private ViewBlingAction Notify(IBoardEvent fence, GenericBlingAction.WhoTheHellToNotifyDelegate whoToNotify)
		{
			// Without a board, the callback is discarded and a plain bling is made, so hint,
			// score, goal and limit updates do nothing for a model driven alone.
			if (Board == null) {
				return Bling(fence);
			}
			var bling = new GenericBlingAction(fence, whoToNotify);
			Outstanding.AddGate(bling);
			return bling;
		}

		public ViewBlingAction CreateScoreBlingAction(IBoardEvent fence, ModelCell[] contributingCells, int points) { return Bling(fence); }
		public ViewBlingAction CreateScoreFlyUpBlingAction(IBoardEvent fence, ModelCell[] contributingCells, int points, TriggerEvent onFinished) { return Bling(fence); }
		public ViewBlingAction CreateCollectBlingAction(IBoardEvent fence, ModelCell collectedFrom, GameObject destination, Sprite sprite, GameObject effectPrefab) { return Bling(fence); }
		public ViewBlingAction CreateSkyGemCollectBlingAction(IBoardEvent fence, ModelCell collectedFrom, ISpawnablePiece piece) { return Bling(fence); }
		/// <summary>
		/// move and potentialMatch are captured and passed to the board only when the callback
		/// runs.
		/// </summary>
		public ViewBlingAction CreateHintBlingAction(IBoardEvent fence, IPossibleMove move, IEnumerable<ModelPiece> potentialMatch) { return Notify(fence, () => Board.ShowHint(move, potentialMatch)); }
		public ViewBlingAction CreatePortalHintBlingAction(IBoardEvent fence, PortalHintBlingParameters parameters) { return Bling(fence); }
		public ViewBlingAction CreateCascadeBlingAction(IBoardEvent fence) { return Bling(fence); }
		public ViewBlingAction CreateDropFinishedBlingAction(IBoardEvent fence, ModelPiece piece) { return Bling(fence); }
		public ViewBlingAction CreateGamePendingWinBlingAction(IBoardEvent fence) { return Bling(fence); }
		public ViewBlingAction CreateGameWonBlingAction(IBoardEvent fence, LevelDescription level) { return Bling(fence); }
		public ViewBlingAction CreateGameLostBlingAction(IBoardEvent fence, LevelDescription level, LossDescription lossDescription) { return Bling(fence); }
		/// <summary>
		/// Score += scoreDelta runs inside the lambda, so the game state gets the new total rather
		/// than the delta.
		/// </summary>
		public ViewBlingAction CreateUpdateScoreBlingAction(IBoardEvent fence, int scoreDelta) { return Notify(fence, () => App.GameState.TriggerOnScoreUpdated(Score += scoreDelta)); }
		public ViewBlingAction CreateUpdateCounterBlingAction(IBoardEvent fence, CounterDisplay counter, int countDelta) { return Bling(fence); }
		/// <summary>
		/// goalDelta and isComplete are unused; the game's goal entry is found by its description
		/// when the callback runs.
		/// </summary>
		public ViewBlingAction CreateUpdateGoalBlingAction(IBoardEvent fence, GoalDescription goal, int goalDelta, bool isComplete) { return Notify(fence, () => App.GameState.TriggerOnGameplayGoalUpdated(Board.Game.Goals.Find(g => g.GoalDescription == goal))); }
		/// <summary>
		/// limitDelta and shouldWarn are unused; the limit entry is found by its description when
		/// the callback runs.
		/// </summary>
		public ViewBlingAction CreateUpdateLimitBlingAction(IBoardEvent fence, LimitDescription limit, int limitDelta, bool shouldWarn) { return Notify(fence, () => App.GameState.TriggerOnGameplayLimitUpdated(Board.Game.Limits.Find(l => l.Description == limit))); }
		public ViewBlingAction CreateUpdateLimitTargetBlingAction(IBoardEvent fence, LimitDescription limit, int limitDelta, bool shouldWarn) { return Bling(fence); }
		public ViewBlingAction CreateScoreRunupBlingAction(IBoardEvent fence, List<ChainEvent> runupChain) { return Bling(fence); }
		public ViewBlingAction CreateScoreFinalizedBlingAction(IBoardEvent fence, bool winner, int finalScore, int stars) { return Bling(fence); }
		public ViewBlingAction CreateSwapResultBlingAction(IBoardEvent fence, bool success, ModelCell cellA, ModelCell cellB) { return Bling(fence); }
		public ViewBlingAction CreateSwapAudioBlingAction(IBoardEvent fence, bool success, ModelCell cellA) { return Bling(fence); }
		/// <summary>
		/// The given callback goes to Notify unchanged; notifyOnActive is not passed on.
		/// </summary>
		public ViewBlingAction CreateGenericBlingAction(IBoardEvent fence, GenericBlingAction.WhoTheHellToNotifyDelegate whoTheHellToNotify, bool notifyOnActive) { return Notify(fence, whoTheHellToNotify); }
		public ViewBlingAction SetOrientationBlingAction(IBoardEvent fence, ModelPiece piece, ModelCell pointTo) { return Bling(fence); }
		/// <summary>
		/// The duration, 0.5 by default, is accepted but unused, as are the fixture and direction.
		/// </summary>
		public ViewBlingAction AimRocketBlingAction(IBoardEvent fence, ModelFixture fixture, int direction, float duration = 0.5f) { return Bling(fence); }
		public ViewBlingAction CreateBoardScreen(IBoardEvent fence, GameObject effectPrefab, List<ModelCell> highlightCells, IViewAction screenAction, float duration) { return Bling(fence); }
		public ViewBlingAction CreateCellHighlightAction(IBoardEvent fence, IEffectPrefab effectPrefab, List<ModelCell> highlightCells, IViewAction screenAction) { return Bling(fence); }
		public ViewBlingAction UpdateAccordionStateAction(IBoardEvent fence, ModelFixture accordion, bool state, int movesRemaining) { return Bling(fence); }
		/// <summary>
		/// The cell and state are dropped; only the fence reaches the action.
		/// </summary>
		public ViewBlingAction UpdateAlchemyStateAction(IBoardEvent fence, ModelCell cell, AlchemyStateDescription state) { return Bling(fence); }
	}
}
