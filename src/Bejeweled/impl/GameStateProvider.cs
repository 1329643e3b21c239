/*
 * Keeps the game in play readable after its events have passed. Entering a level clears the score,
 * results, goals and limits, so it must come before the board's first updates. Each update is
 * stored before its event is raised, so listeners reading these properties see the new value.
 */
using System.Collections.Generic;
using Bejeweled.Content;
using Bejeweled.View;

namespace Bejeweled.impl
{
	// App.GameState: the hub of gameplay events. Each Trigger or Notify call raises the event of the
	// same name; the state of the game in play (its level, score, goals, limits, won or lost) is
	// kept from them, from entering a level until leaving it. The swap events name the connected
	// board's views of the two cells.
	public class GameStateProvider : IGameStateProvider
	{
		public event OnWinGameDelegate OnGameWon;
		public event OnWinGameDelegate OnGameWinPending;
		public event OnLoseGameDelegate OnGameLost;
		public event OnScoreFinalizedDelegate OnScoreFinalized;
		public event OnWinGameDelegate OnLastHurrahExplosionComplete;
		public event OnScoreFinalizedDelegate OnScoreWillBecomeFinal;
		public event OnGameplayEnterDelegate OnGameplayEnter;
		public event OnAboutToLoadIntoMapSceneDelegate OnAboutToLoadIntoMapScene;
		public event OnAboutToLoadIntoLevelSceneDelegate OnAboutToLoadIntoLevelScene;
		public event OnGameplayExitDelegate OnGameplayExit;
		public event OnGameplayConnectDelegate OnGameplayConnect;
		public event OnGameplayConnectDelegate OnGameplayDisconnect;
		public event OnScoreUpdatedDelegate OnScoreChanged;
		public event OnBoardBeginGameDelegate OnBoardBeginGame;
		public event OnGameplayGoalUpdatedDelegate OnGameplayGoalUpdated;
		public event OnGameplayLimitUpdatedDelegate OnGameplayLimitUpdated;
		public event OnMoveCompleteDelegate OnMoveComplete;
		public event OnSwapDelegate OnSwapSuccessful;
		public event OnSwapDelegate OnSwapFailed;
		public event OnScrambleBeginDelegate OnScrambleBegin;
		public event OnScrambleFailedDelegate OnScrambleFailed;
		public event OnScoreRunupInProgressDelegate OnScoreRunupInProgress;
		public event OnGameResetFromLossDelegate OnGameResetFromLoss;
		public event OnActionsActiveDelegate OnActionsActive;
		public event OnLastHurrahHoldRefDelegate OnLastHurrahHoldRef;
		public event OnControlDelegate OnControlDisabled;

		/// <summary>
		/// Keyed by the state's Index: a later update with the same index replaces the earlier one,
		/// and Goals and Limits enumerate in ascending index order.
		/// </summary>
		private readonly SortedDictionary<int, IGoalState> goals = new SortedDictionary<int, IGoalState>();
		private readonly SortedDictionary<int, ILimitState> limits = new SortedDictionary<int, ILimitState>();
		/// <summary>
		/// ViewBoard connects with a null game, and then ResetFromPOLPurchase does nothing.
		/// </summary>
		private IGameState connectedGame;
		private ViewBoard connectedBoard;

		public LevelDescription Level { get; private set; }
		public bool GameWon { get; private set; }
		public bool GameLost { get; private set; }
		/// <summary>
		/// Not final: NotifyGameResetFromLoss clears GameLost, so a lost game can become not over
		/// again.
		/// </summary>
		public bool GameOver { get { return GameWon || GameLost; } }
		public int CurrentScore { get; private set; }
		public int FinalScore { get; private set; }
		public IEnumerable<IGoalState> Goals { get { return goals.Values; } }
		public IEnumerable<ILimitState> Limits { get { return limits.Values; } }

		// The connected board's game starts again after a purchase at the point of loss.
		public void ResetFromPOLPurchase()
		{
			// The check against this keeps the call from coming back into this same method.
			if (connectedGame != null && connectedGame != this)
			{
				connectedGame.ResetFromPOLPurchase();
			}
		}

		public void TriggerOnGameplayEnter(LevelDescription level)
		{
			Level = level;
			GameWon = GameLost = false;
			CurrentScore = FinalScore = 0;
			goals.Clear();
			limits.Clear();
			OnGameplayEnter?.Invoke(level);
		}

		public void TriggerOnGameplayExit()
		{
			// Raised before Level is cleared, so listeners can still read the level being left.
			// The score, goals and limits stay until the next enter.
			OnGameplayExit?.Invoke();
			Level = null;
		}

		public void TriggerOnAboutToLoadIntoLevelScene() { OnAboutToLoadIntoLevelScene?.Invoke(); }
		public void TriggerOnAboutToLoadIntoMapScene() { OnAboutToLoadIntoMapScene?.Invoke(); }

		public void TriggerOnGameplayConnect(ViewBoard board, IGameState gameState)
		{
			// A new connection replaces any earlier one.
			connectedGame = gameState;
			connectedBoard = board;
			OnGameplayConnect?.Invoke(board);
		}

		public void TriggerOnGameplayDisconnect(ViewBoard board)
		{
			// Both fields are cleared whatever board is passed; ViewBoard only calls this while it
			// is the current Instance.
			connectedGame = null;
			connectedBoard = null;
			OnGameplayDisconnect?.Invoke(board);
		}

		public void TriggerOnScoreUpdated(int score)
		{
			CurrentScore = score;
			OnScoreChanged?.Invoke(score);
		}

		public void TriggerOnGameplayGoalUpdated(IGoalState newState)
		{
			goals[newState.Index] = newState;
			OnGameplayGoalUpdated?.Invoke(newState);
		}

		public void TriggerOnGameplayLimitUpdated(ILimitState newState)
		{
			limits[newState.Index] = newState;
			OnGameplayLimitUpdated?.Invoke(newState);
			// A moves limit is also sent on the event bus, with its Target as MaxMoves and
			// Remaining as MovesRemaining. For example, 20 and 7 report 7 of 20 moves left.
			if (newState.IsMovesLimit)
			{
				App.Instance.EventManager.SendEvent(new Events.MovesRemainingChanged { MaxMoves = newState.Target, MovesRemaining = newState.Remaining });
			}
		}

		public void NotifyBoardBeginGame() { OnBoardBeginGame?.Invoke(); }

		public void NotifyGameWon()
		{
			GameWon = true;
			OnGameWon?.Invoke();
		}

		public void NotifyGameWinPending() { OnGameWinPending?.Invoke(); }
		public void NotifyLastHurrahExplosionComplete() { OnLastHurrahExplosionComplete?.Invoke(); }

		public void NotifyGameLost(LossDescription lossDescription)
		{
			GameLost = true;
			OnGameLost?.Invoke(lossDescription);
		}

		/// <summary>
		/// Only raises the event; FinalScore changes later, in NotifyGameScoringFinalized.
		/// </summary>
		public void NotifyGameScoreFinalizing(bool win, int finalScore, int stars) { OnScoreWillBecomeFinal?.Invoke(win, finalScore, stars); }

		public void NotifyGameScoringFinalized(bool win, int finalScore, int stars)
		{
			// CurrentScore is left as it is, so the two can differ after the result.
			FinalScore = finalScore;
			OnScoreFinalized?.Invoke(win, finalScore, stars);
		}

		public void NotifyScoreRunupInProgress(List<ChainEvent> runupChain) { OnScoreRunupInProgress?.Invoke(runupChain); }
		public void NotifyMoveComplete(int playerMove) { OnMoveComplete?.Invoke(playerMove); }
		public void NotifySwapSuccessful(Model.ModelCell a, Model.ModelCell b) { OnSwapSuccessful?.Invoke(CellView(a), CellView(b)); }
		public void NotifySwapFailed(Model.ModelCell a, Model.ModelCell b) { OnSwapFailed?.Invoke(CellView(a), CellView(b)); }

		private ViewCell CellView(Model.ModelCell cell)
		{
			// With no board connected, or a cell that has no bound view, the swap events carry
			// null.
			return connectedBoard != null ? connectedBoard.FromHandle(cell) as ViewCell : null;
		}
		public void NotifyScrambleBegin() { OnScrambleBegin?.Invoke(); }
		public void NotifyScrambleFailed() { OnScrambleFailed?.Invoke(); }

		public void NotifyGameResetFromLoss()
		{
			// GameWon is left untouched; only the loss is undone.
			GameLost = false;
			OnGameResetFromLoss?.Invoke();
		}

		public void NotifyActionsActive(bool active) { OnActionsActive?.Invoke(active); }
		public void NotifyLastHurrabhHoldRefIncrement(int increment) { OnLastHurrahHoldRef?.Invoke(increment); }
		public void NotifyControlDisabled(bool isDisabled) { OnControlDisabled?.Invoke(isDisabled); }
	}
}
