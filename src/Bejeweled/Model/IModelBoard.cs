/*
 * Contract for the board model. It takes commands on three queues, hands out match, swap, scoring
 * and view-action helpers, and accepts reports of dirty, cleared, filled and destroyed cells. It
 * raises events for destruction, descriptor changes, scoring, updates and idling. Some methods
 * share parameter lists with the delegates above, such as DestroyPieceDescriptors with
 * OnDestroyPieceDescriptorsDelegate and NotifyScrambleFailed with OnScrambleFailedDelegate. The
 * census methods and the destruction and descriptor events reappear on IModelGame, and the
 * censuses also appear on ICellCollection.
 */
using System.Collections.Generic;

namespace Bejeweled.Model
{
    /// <summary>
    /// Tags points in OnScoreGameplayPointsDelegate. None is 0, so a default-initialised ScoreStyle
    /// reads as None.
    /// </summary>
    public enum ScoreStyle
    {
        None = 0,
        Match = 1,
        Bonus = 2,
    }

    /// <summary>
    /// The fence and contributing cells mirror ScoreGameplayPoints, which itself takes no style
    /// argument.
    /// </summary>
    public delegate void OnScoreGameplayPointsDelegate(IBoardEvent fence, ModelCell[] contributingCells, int points, ScoreStyle style);
	public delegate void OnFixtureDescriptorDirtyDelegate(IModelFixture fixture, IBoardEvent why);
	public delegate void OnPieceDescriptorDirtyDelegate(IModelPiece fixture, IBoardEvent why);
	public delegate void OnPieceDestroyedDelegate(IModelPiece piece, ModelCell where, IBoardEvent why);
	public delegate void OnFixtureDestroyedDelegate(IModelFixture fixture, ModelCell where, IBoardEvent why);
	public delegate void OnUpdateDelegate(int frame);
	public delegate void OnPostPlayerMoveDelegate();
	public delegate void OnIdleDelegate(bool idled, int cascadeCounter);
    public delegate void OnDestroyPieceDescriptorsDelegate(ModelCell location, DescriptorSet descriptors, ModelPiece piece, IBoardEvent why);
    public delegate void OnScrambleFailedDelegate(IBoardEvent why);

    public interface IModelBoard
	{
		/// <summary>
		/// All three Add methods take the same ICommand type; ICommand's Submit, SubmitToIdleQueue
		/// and SubmitToImmediateQueue line up with them by name.
		/// </summary>
		void AddCommand(ICommand command);
		void AddIdleCommand(ICommand command);
		void AddImmediateCommand(ICommand command);
		/* Boards often want to react to how a piece was created and to do any custom setup. Normally this is done inside the creation command.
         * However, sometimes it is also useful to do it at a later time when a command just wants the spawner to have knowledge of the board. 
         * Thus we provide a separate function that immediately creates the piece when you ask. */
		ModelPiece CreatePiece( ref ISpawnablePiece piece );
		int GetLockCount();

		bool CellIsBusy( ModelCell cell );

		IViewActionFactory GetActionFactory();
        IViewBlingActionFactory BlingActionFactory { get; }
		IMatchMaker GetMatchMaker();
		IMatchCheckerFactory GetMatchCheckerFactory();
        ISwapEvaluator GetSwapEvaluator();
        IFixturePostMoveProcessors GetFixturePostMoveProcessors();
        IMatchScorer GetMatchScorer();

        /// <summary>
        /// SubmitDirtyCell and SubmitDirtyCells are the single-cell and batch forms of the same
        /// report.
        /// </summary>
        void SubmitDirtyCell(ModelCell cell);
		void SubmitDirtyCells(IEnumerable<ModelCell> cells);
		void SubmitClearedCells(IEnumerable<ModelCell> cells);
		void SubmitFilledCells(IEnumerable<ModelCell> cells);
		void NotifyMoveComplete();
        void DestroyPieceDescriptors(ModelCell location, DescriptorSet descriptors, ModelPiece piece, IBoardEvent why);
		void DestroyPieceInCell(ModelCell cell, IBoardEvent why);
        void DestroyFixtureInCell(ModelCell cell, IBoardEvent why);
        void FixtureHasDirtyDescriptors(ModelCell cell, IBoardEvent why);
        void PieceHasDirtyDescriptors(ModelCell cell, IBoardEvent why);
        void NotifyScrambleFailed(IBoardEvent why);

        /// <summary>
        /// Pairs with SetFrameNumber; OnUpdate's delegate also carries an int frame.
        /// </summary>
        int GetFrameNumber();
		void SetFrameNumber(int frame);

        List<IModelFixture> TakeFixtureCensus(Descriptor withDescriptor);
        List<IModelPiece> TakePieceCensus(Descriptor withDescriptor);

        int MoveStamp();

        void MarkHavingDisabledPortals();

        ICellCollection CellCollection();

        /// <summary>
        /// onSwapResultHandler defaults to null, so a caller can queue a swap without a result
        /// callback; the other arguments match ICommandFactory.Swap.
        /// </summary>
        bool SwapCommandQueued(ModelCell cellA, ModelCell cellB, bool rejectIfNoMatch, OnSwapResultDelegate onSwapResultHandler = null);

        void PauseCascadeImmediate();
        void DetachCell(ModelCell cell);
        void DirtyConnectivity(IBoardEvent why);
        void UpdateConnectivity();
        void AdvanceTime();
        void UpdateSwap(ModelCell a, ModelCell b);

        /// <summary>
        /// Shuffle groups are fetched per int movement layer, the same key ShuffleTransition takes
        /// and GetAllShuffleMovementLayers enumerates.
        /// </summary>
        IEnumerable<ShuffleNodeCollection> GetShuffleGroups(int movementLayer);

        IBoardEvent GetEntireBoardFence(IBoardEvent gate);

        List<ModelCell> GetShuffleGroupsCells(int movementLayer);
        IEnumerable<int> GetAllShuffleMovementLayers();

        event OnFixtureDestroyedDelegate OnFixtureDestroyed;
        event OnFixtureDescriptorDirtyDelegate OnFixtureDescriptorDirty;
        event OnPieceDestroyedDelegate OnPieceDestroyed;
        event OnPieceDescriptorDirtyDelegate OnPieceDescriptorDirty;
        event OnUpdateDelegate OnUpdate;
		event OnNoMovesRemainingDelegate OnNoMovesRemaining;
		event OnScrambleFailedDelegate OnScrambleFailed;
		event OnPostPlayerMoveDelegate OnPostPlayerMove;
        event OnIdleDelegate OnIdle;
        event OnDestroyPieceDescriptorsDelegate OnDestroyPieceDescriptors;
        event OnScoreGameplayPointsDelegate OnScoreGameplayPoints;

        void ScoreGameplayPoints(IBoardEvent fence, ModelCell[] contributingCells, int points);

		void DoASlamDunk(IBoardEvent gate);
        void GameOverSoNoMoreDestructionBonuses();

        Dictionary<Descriptor, Descriptor> DropAppendDescriptors { get; }

        IRandoms Randoms { get; }

        /// <summary>
        /// Takes an IBoardEvent, while CascadeBlocker reads back an IFenceAction.
        /// </summary>
        void BlockCascadeProgression(IBoardEvent blocker);
        IFenceAction CascadeBlocker { get; }

        /// <summary>
        /// LastHurrahStarted is read-only here, while the completed, executed-at-least-once and
        /// want-more flags can also be set from outside.
        /// </summary>
        bool LastHurrahStarted { get; }
        bool LastHurrahCompleted { get; set; }
        bool LastHurrahExecutedAtLeastOnce { get; set; }
        bool WeWantMoreLastHurrahs { get; set; }

        IDamagePostProcessor DamagePostProcessor { get; }

        bool ButterfliesCanEscape { get; }

        int LastMoveSubmitted { get; }

        IGameplayFeatures Features { get; }
    }
}
