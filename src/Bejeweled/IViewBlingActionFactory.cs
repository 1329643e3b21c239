/*
 * Builds bling actions, the presentation layer for score, collection, hints, cascades, goal, limit
 * and counter updates, win and loss, swap feedback and fixture state. Every creation method
 * returns a ViewBlingAction and takes an IBoardEvent fence first, the same type as the
 * OutstandingViewActions property. Most also take the model cells, pieces or fixtures the effect
 * belongs to, plus the amount or state to show.
 */
using System.Collections.Generic;
using Bejeweled.Content;
using Bejeweled.Model;
using UnityEngine;

namespace Bejeweled
{
	public interface IViewBlingActionFactory
	{
		IBoardEvent OutstandingViewActions { get; }
		
		ViewBlingAction CreateScoreBlingAction(
			IBoardEvent fence, 
			ModelCell[] contributingCells, 
			int points);

		/// <summary>
		/// Takes the same inputs as CreateScoreBlingAction plus an onFinished TriggerEvent.
		/// </summary>
		ViewBlingAction CreateScoreFlyUpBlingAction(
			IBoardEvent fence, 
			ModelCell[] contributingCells,
			int points,
            TriggerEvent onFinished);

		/// <summary>
		/// Takes the source cell plus a destination GameObject, a sprite and an effect prefab.
		/// </summary>
		ViewBlingAction CreateCollectBlingAction(
			IBoardEvent fence, 
			ModelCell collectedFrom,
			GameObject destination,
			Sprite sprite,
			GameObject effectPrefab);

		ViewBlingAction CreateSkyGemCollectBlingAction(
			IBoardEvent fence, 
			ModelCell collectedFrom,
			ISpawnablePiece piece);

        /// <summary>
        /// Takes a possible move and the pieces of the match it could form.
        /// </summary>
        ViewBlingAction CreateHintBlingAction(
			IBoardEvent fence, 
			IPossibleMove move,
			IEnumerable<ModelPiece> potentialMatch);

		ViewBlingAction CreatePortalHintBlingAction(
			IBoardEvent fence, 
			PortalHintBlingParameters parameters);

		ViewBlingAction CreateCascadeBlingAction(IBoardEvent fence);

		ViewBlingAction CreateDropFinishedBlingAction(IBoardEvent fence, ModelPiece piece);
		
		ViewBlingAction CreateGamePendingWinBlingAction(IBoardEvent fence);
		
		ViewBlingAction CreateGameWonBlingAction(
			IBoardEvent fence,
			LevelDescription level);
		
		/// <summary>
		/// Takes the level plus a LossDescription, the same type OnLoseGameDelegate carries.
		/// </summary>
		ViewBlingAction CreateGameLostBlingAction(
			IBoardEvent fence,
			LevelDescription level,
			LossDescription lossDescription);

		/// <summary>
		/// This and the counter, goal and limit updates take deltas: scoreDelta, countDelta,
		/// goalDelta and limitDelta.
		/// </summary>
		ViewBlingAction CreateUpdateScoreBlingAction(IBoardEvent fence, int scoreDelta);

		ViewBlingAction CreateUpdateCounterBlingAction(
			IBoardEvent fence,
			CounterDisplay counter,
			int countDelta);
		
		/// <summary>
		/// Passes an isComplete flag with the goal delta.
		/// </summary>
		ViewBlingAction CreateUpdateGoalBlingAction(
			IBoardEvent fence,
			GoalDescription goal,
			int goalDelta,
			bool isComplete);

		ViewBlingAction CreateUpdateLimitBlingAction(
			IBoardEvent fence,
			LimitDescription limit,
			int limitDelta,
			bool shouldWarn);

		/// <summary>
		/// Takes exactly the same parameters as CreateUpdateLimitBlingAction, including shouldWarn.
		/// </summary>
		ViewBlingAction CreateUpdateLimitTargetBlingAction(
			IBoardEvent fence,
			LimitDescription limit,
			int limitDelta,
			bool shouldWarn);

		/// <summary>
		/// Takes the same List of ChainEvent that OnScoreRunupInProgressDelegate carries.
		/// </summary>
		ViewBlingAction CreateScoreRunupBlingAction(
			IBoardEvent fence,
			List<ChainEvent> runupChain);
	
		/// <summary>
		/// winner, finalScore and stars line up with the win, score and stars of
		/// OnScoreFinalizedDelegate.
		/// </summary>
		ViewBlingAction CreateScoreFinalizedBlingAction(
			IBoardEvent fence,
			bool winner,
			int finalScore,
			int stars);

		/// <summary>
		/// Takes a success flag and both swapped cells, whereas the audio variant below takes only
		/// the first cell.
		/// </summary>
		ViewBlingAction CreateSwapResultBlingAction(
			IBoardEvent fence,
			bool success,
			ModelCell cellA,
			ModelCell cellB);

		// To play audio and shake the screen for inform player they can't swap a piece with any near pieces
		ViewBlingAction CreateSwapAudioBlingAction(
			IBoardEvent fence,
			bool success,
			ModelCell cellA);

		/// <summary>
		/// Takes a GenericBlingAction notify delegate and a notifyOnActive flag.
		/// </summary>
		ViewBlingAction CreateGenericBlingAction(
			IBoardEvent fence, 
			GenericBlingAction.WhoTheHellToNotifyDelegate whoTheHellToNotify,
			bool notifyOnActive);

		ViewBlingAction SetOrientationBlingAction(
			IBoardEvent fence,
			ModelPiece piece,
			ModelCell pointTo);

		/// <summary>
		/// direction is an int, and duration defaults to 0.5f.
		/// </summary>
		ViewBlingAction AimRocketBlingAction(
			IBoardEvent fence, 
			ModelFixture fixture,
			int direction,
			float duration = 0.5f);

		/// <summary>
		/// Takes a GameObject effect and a duration, whereas CreateCellHighlightAction takes an
		/// IEffectPrefab and no duration; both take highlight cells and a screen action.
		/// </summary>
		ViewBlingAction CreateBoardScreen(
			IBoardEvent fence,
			GameObject effectPrefab,
			List<ModelCell> highlightCells,
			IViewAction screenAction,
			float duration);

		ViewBlingAction CreateCellHighlightAction(
			IBoardEvent fence,
			IEffectPrefab effectPrefab,
			List<ModelCell> highlightCells,
			IViewAction screenAction);

		/// <summary>
		/// Passes movesRemaining with the accordion state.
		/// </summary>
		ViewBlingAction UpdateAccordionStateAction(
			IBoardEvent fence, 
			ModelFixture accordion,
			bool state,
			int movesRemaining);

		ViewBlingAction UpdateAlchemyStateAction(
			IBoardEvent fence,
			ModelCell cell,
			AlchemyStateDescription state);
	}
}
