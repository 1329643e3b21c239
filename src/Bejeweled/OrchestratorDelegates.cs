/*
 * Callback signatures for game flow events: scene loads, board and level start, moves, swaps,
 * scrambles, score, goal and limit updates, lives, timers, stats, wins and losses.
 */
namespace Bejeweled
{
	public delegate void OnAboutToLoadIntoLevelSceneDelegate();
	public delegate void OnAboutToLoadIntoMapSceneDelegate();
	public delegate void OnActionsActiveDelegate(bool active);
	/// <summary>
	/// Receives integer board coordinates; the creature-style factory methods such as
	/// CreateBlazingSteedAction take it as onArrived.
	/// </summary>
	public delegate void OnArrivedDelegate(int x, int y);
	public delegate void OnBoardBeginGameDelegate();
	public delegate void OnControlDelegate(bool isDisabled);
	/// <summary>
	/// Carries one counter's value at each of the three Scope lifetimes: profile, app session and
	/// game session.
	/// </summary>
	public delegate void OnCounterChangeDelegate(int profileValue, int appSessionValue, int gameSessionValue);
	/// <summary>
	/// Serves as the onFinish callback of those same factory methods.
	/// </summary>
	public delegate void OnFinishDelegate();
	public delegate void OnGameResetFromLossDelegate();
	public delegate void OnGameTimeChangedDelegate(int newGameTime);
	public delegate void OnGameplayConnectDelegate(View.ViewBoard board);
	public delegate void OnGameplayEnterDelegate(Content.LevelDescription level);
	public delegate void OnGameplayExitDelegate();
	public delegate void OnGameplayGoalUpdatedDelegate(IGoalState newState);
	public delegate void OnGameplayLimitUpdatedDelegate(ILimitState newState);
	public delegate void OnHeartbeatPerSecondDelegate();
	public delegate void OnLastHurrahHoldRefDelegate(int newRefs);
	public delegate void OnLevelLoadDelegate(Content.LevelDescription description);
	public delegate void OnLevelLoadFailedDelegate();
	public delegate void OnLivesUpdatedDelegate(int newLifeCount);
	public delegate void OnLoseGameDelegate(LossDescription lossDescription);
	public delegate void OnMoveCompleteDelegate(int playerMove);
	/// <summary>
	/// Carries the same values as the winner, finalScore and stars of
	/// CreateScoreFinalizedBlingAction.
	/// </summary>
	public delegate void OnScoreFinalizedDelegate(bool win, int score, int stars);
	/// <summary>
	/// Uses the fully qualified List type because this file has no using directive for
	/// System.Collections.Generic.
	/// </summary>
	public delegate void OnScoreRunupInProgressDelegate(System.Collections.Generic.List<ChainEvent> runupChain);
	public delegate void OnScoreUpdatedDelegate(int score);
	public delegate void OnScrambleBeginDelegate();
	public delegate void OnScrambleFailedDelegate();
	public delegate void OnStatChangedDelegate(Content.IStatistic stat, int value);
	public delegate void OnSwapDelegate(View.ViewCell a, View.ViewCell b);
	public delegate void OnWinGameDelegate();
	public delegate void TemporalActivationDelegate(Content.ITemporalItem item);
}
