/*
 * Joins the game and game-state contracts with a hub of gameplay events, so views, scenes and
 * services can react to game flow without calling one another. Game code reports what happened
 * through the Trigger and Notify methods, and listeners subscribe to the events that share their
 * names, such as TriggerOnGameplayEnter and OnGameplayEnter. Several events share one delegate
 * type, which lets a single handler method serve a win, a pending win and the last-hurrah
 * completion alike.
 */
using System.Collections.Generic;
using Bejeweled.Content;
using Bejeweled.Content.Imports;
using Bejeweled.Model;
using Bejeweled.View;

namespace Bejeweled
{
    /// <summary>
    /// Because we want to keep our bridging thin, we'll dictate the 
    /// interface game systems are expected to fulfill in
    /// order to keep things generic and easily replacable.
    /// </summary>
    public interface IGameStateProvider : IGame, IGameState
    {
        // Gameplay events
        event OnWinGameDelegate OnGameWon;
        event OnWinGameDelegate OnGameWinPending;
        event OnLoseGameDelegate OnGameLost;
        event OnScoreFinalizedDelegate OnScoreFinalized;
        event OnWinGameDelegate OnLastHurrahExplosionComplete;
        /// <summary>
        /// Shares OnScoreFinalizedDelegate with OnScoreFinalized, and NotifyGameScoreFinalizing and
        /// NotifyGameScoringFinalized take identical win, finalScore and stars arguments, matching
        /// these two events.
        /// </summary>
        event OnScoreFinalizedDelegate OnScoreWillBecomeFinal;
        
        // Notifiers for higher-level game flow events
        // to broadcast to arbitrary things that want to
        // react to them in a decoupled manner
        event OnGameplayEnterDelegate OnGameplayEnter;
        event OnAboutToLoadIntoMapSceneDelegate OnAboutToLoadIntoMapScene;
        event OnAboutToLoadIntoLevelSceneDelegate OnAboutToLoadIntoLevelScene;
        event OnGameplayExitDelegate OnGameplayExit;
        event OnGameplayConnectDelegate OnGameplayConnect;
        /// <summary>
        /// Connect and disconnect share one delegate type, yet TriggerOnGameplayDisconnect takes
        /// only the board and no game state.
        /// </summary>
        event OnGameplayConnectDelegate OnGameplayDisconnect;
        event OnScoreUpdatedDelegate OnScoreChanged;
        event OnBoardBeginGameDelegate OnBoardBeginGame;
        event OnGameplayGoalUpdatedDelegate OnGameplayGoalUpdated;
        event OnGameplayLimitUpdatedDelegate OnGameplayLimitUpdated;
        event OnMoveCompleteDelegate OnMoveComplete;
        event OnSwapDelegate OnSwapSuccessful;
        event OnSwapDelegate OnSwapFailed;
        event OnScrambleBeginDelegate OnScrambleBegin;
        event OnScrambleFailedDelegate OnScrambleFailed;
        event OnScoreRunupInProgressDelegate OnScoreRunupInProgress;
        event OnGameResetFromLossDelegate OnGameResetFromLoss;
        event OnActionsActiveDelegate OnActionsActive;
        event OnLastHurrahHoldRefDelegate OnLastHurrahHoldRef;
        event OnControlDelegate OnControlDisabled;

        // broadcasting calls
        void TriggerOnGameplayEnter(LevelDescription level);
        void TriggerOnGameplayExit();
        void TriggerOnAboutToLoadIntoLevelScene();
        void TriggerOnAboutToLoadIntoMapScene();
        /// <summary>
        /// Any IGameStateProvider may itself be passed as gameState, since this interface extends
        /// IGameState.
        /// </summary>
        void TriggerOnGameplayConnect(ViewBoard board, IGameState gameState);
        void TriggerOnGameplayDisconnect(ViewBoard board);
        void TriggerOnScoreUpdated(int score);
        void TriggerOnGameplayGoalUpdated(IGoalState newState);
        void TriggerOnGameplayLimitUpdated(ILimitState newState);
        void NotifyBoardBeginGame();
        void NotifyGameWon();
        void NotifyGameWinPending();
        void NotifyLastHurrahExplosionComplete();
        void NotifyGameLost(LossDescription lossDescription);
        void NotifyGameScoreFinalizing(bool win, int finalScore, int stars);
        void NotifyGameScoringFinalized(bool win, int finalScore, int stars);
        void NotifyScoreRunupInProgress(List<ChainEvent> runupChain);
        void NotifyMoveComplete(int playerMove);
        /// <summary>
        /// Success and failure both carry the two swapped cells and both raise listeners of the one
        /// OnSwapDelegate type.
        /// </summary>
        void NotifySwapSuccessful(ModelCell a, ModelCell b);
        void NotifySwapFailed(ModelCell a, ModelCell b);
        void NotifyScrambleBegin();
        void NotifyScrambleFailed();
        void NotifyGameResetFromLoss();
        /// <summary>
        /// The bool argument lets one method report both turning on and turning off, instead of
        /// separate calls for each.
        /// </summary>
        void NotifyActionsActive(bool active);
        /// <summary>
        /// Takes an int increment and pairs by name with the OnLastHurrahHoldRef event.
        /// </summary>
        void NotifyLastHurrabhHoldRefIncrement(int increment);
        void NotifyControlDisabled(bool isDisabled);
    }
}
