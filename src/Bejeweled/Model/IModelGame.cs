/*
 * Game-level model contract on top of IGame. It raises time, move, score, win, lose and swap
 * events, carries the board-style destruction and descriptor events, tracks limits and goals, and
 * scores leftover moves and seconds. Limits and goals are set up with BeginLimit or BeginGoal from
 * current and target values, and are changed by int deltas.
 */
using System.Collections.Generic;
using Bejeweled.Content;

namespace Bejeweled.Model
{
	public delegate void OnTimeChangedDelegate( int gameTime );
	public delegate void OnMovesChangedDelegate( int playerMove, IBoardEvent why );
    public delegate void OnScoreChangedDelegate(int newScore, IBoardEvent why, IEnumerable<ModelCell> participants);
    /// <summary>
    /// Win and lose both carry the score, the level, and the goal and limit items; a win adds the
    /// participating cells, and a loss adds a LossDescription.
    /// </summary>
    public delegate void OnWinGameDelegate(IBoardEvent whyEvent, IEnumerable<ModelCell> participants, int score, LevelDescription level, IEnumerable<GoalItem> goalInstances, IEnumerable<LimitItem> limitInstances);
    public delegate void OnLoseGameDelegate(IBoardEvent whyEvent, LossDescription lossDescription, int score, LevelDescription level, IEnumerable<GoalItem> goalInstances, IEnumerable<LimitItem> limitInstances);
    public delegate void OnNoMovesRemainingDelegate();

	/// <summary>
	/// Unlike OnSwapResultDelegate, this carries no moveConsumed flag and no cause event.
	/// </summary>
	public delegate void OnSwapDelegate( bool successful, ModelCell a, ModelCell b );

	public interface IModelGame: IGame
	{
		event OnTimeChangedDelegate OnTimeChanged;

		event OnMovesChangedDelegate OnMovesChanged;

		event OnPieceDestroyedDelegate OnPieceDestroyed;
        event OnDestroyPieceDescriptorsDelegate OnDestroyPieceDescriptors;
        event OnFixtureDestroyedDelegate OnFixtureDestroyed;

		event OnScoreChangedDelegate OnModelScoreChanged;
		event OnWinGameDelegate OnWinGame;
		event OnLoseGameDelegate OnLoseGame;
		event OnNoMovesRemainingDelegate OnNoMovesRemaining;
		event OnFixtureDescriptorDirtyDelegate OnFixtureDescriptorDirty;
		event OnPieceDescriptorDirtyDelegate OnPieceDescriptorDirty;

		event OnSwapDelegate OnSwap;

        List<IModelFixture> TakeFixtureCensus(Descriptor withDescriptor);
        List<IModelPiece> TakePieceCensus(Descriptor withDescriptor);
        List<ModelCell> TakeAlchemyCensus(IEnumerable<AlchemyStateDescription> states);

        void UpdateLimit(LimitDescription limit, int delta, IBoardEvent why, bool shouldWarn);
        void UpdateLimitTarget(LimitDescription limit, int delta, IBoardEvent why, bool shouldWarn);

        void UpdateGoal(GoalDescription goal, int delta, IBoardEvent why, bool isComplete);
		void BeginLimit(LimitDescription limit, int currentValue, int targetValue );
		void BeginGoal(GoalDescription goal, int currentValue, int targetValue );

		void WinGame(GoalDescription goal, IBoardEvent why, IEnumerable<ModelCell> participants);
		void LoseGame(LossDescription lossDescription, bool triggerLastHurrah, IBoardEvent why );
		void IncrementScore(int additionalScore, IBoardEvent why, IEnumerable<ModelCell> participants);

		int GetLimitRemaining();

		/// <summary>
		/// PendingWinGame takes the same arguments as WinGame, while HoldForWin takes none.
		/// </summary>
		void HoldForWin();
		void PendingWinGame(GoalDescription goal, IBoardEvent why, IEnumerable<ModelCell> participants);

		/// <summary>
		/// Both return an int score for what is left over, as moves or as seconds.
		/// </summary>
		int ScoreForMovesLeft();
		int ScoreForSecondsLeft();
    }
}
