/*
 * The board: its cells (built from the level: a Width x Height grid, with a row of spawner cells
 * above it that spawn from the level's palette, and the level's portals and conveyors; the level's
 * fixtures and pieces are placed in them by the first commands), the queues of commands, and the
 * cascade. Each AdvanceTime is one step: immediate commands first; then, while cells are cleared,
 * the pieces above drop into them; while cells are dirty, their matches are damaged; once the board
 * is still, the conveyors take a step after a move, then the next command; when nothing is left, the
 * board is idle (a board with no move left is scrambled) and the idle commands run. Transitions
 * change the model at once; their view actions follow the board's gate, so the view shows the
 * changes in order.
 */
using System.Collections.Generic;
using Bejeweled.Content;

namespace Bejeweled.Model
{
	/// <summary>
	/// ModelBoard is also its own ICellCollection: every query method at the end passes straight to
	/// Collection, so anything that searches the board through it only sees the playable cells.
	/// </summary>
	public class ModelBoard : IModelBoard, ICellCollection
	{
		/// <summary>
		/// Collection holds only the playable cells (y &gt;= 0). Connectivity also holds the
		/// spawner row at y = -1, so neighbours resolved through it link the top row to its
		/// spawners.
		/// </summary>
		private readonly ModelCellCollection Collection, Connectivity;
		private readonly IViewActionFactory ActionFactory;
		private readonly IEffectFactory Effects;
		private readonly IMatchMaker MatchMaker = new MatchMaker();
		private readonly IMatchScorer MatchScorer = new MatchScorer();
		private readonly ISwapEvaluator SwapEvaluator;
		/// <summary>
		/// Commands run one per step once the board is still; IdleCommands only after the board has
		/// gone idle; ImmediateCommands are all drained at the start of every step, even while
		/// paused or blocked.
		/// </summary>
		private readonly Queue<ICommand> Commands = new Queue<ICommand>();
		private readonly Queue<ICommand> IdleCommands = new Queue<ICommand>();
		private readonly Queue<ICommand> ImmediateCommands = new Queue<ICommand>();
		/// <summary>
		/// Cells waiting to be checked for matches. They are only looked at in a step with no
		/// cleared cells, so pieces have fallen before their matches are found.
		/// </summary>
		private readonly HashSet<ModelCell> Dirty = new HashSet<ModelCell>();
		/// <summary>
		/// Cells emptied by damage that pieces above must drop into. This takes priority over Dirty
		/// in AdvanceTime.
		/// </summary>
		private readonly HashSet<ModelCell> Cleared = new HashSet<ModelCell>();
		/// <summary>
		/// Conveyor paths grouped by their movement layer. One ShuffleTransition runs per key after
		/// each move.
		/// </summary>
		private readonly Dictionary<int, List<ShuffleNodeCollection>> Shuffles = new Dictionary<int, List<ShuffleNodeCollection>>();
		/// <summary>
		/// The fence over the view actions of the last batch of transitions. New transitions get it
		/// as their gate so their view actions wait for it, and AdvanceTime drops it once it has
		/// finished.
		/// </summary>
		private IBoardEvent Gate;
		/// <summary>
		/// Frame counts AdvanceTime calls. Cascade counts the rounds of matches since the board was
		/// last idle and is reset to 0 when it goes idle.
		/// </summary>
		private int Frame, Cascade;
		private bool Idle, Paused, ConnectivityDirty, ShufflePending;

		/// <summary>
		/// The factories are built before the cells because each ModelCell is given this board.
		/// Fixtures and pieces are only submitted as commands at the end, after neighbours are
		/// resolved and the MoveFinder exists.
		/// </summary>
		public ModelBoard(LevelDescription level, IRandoms randoms, IViewActionFactory actionFactory, IViewBlingActionFactory blingActionFactory, IEffectFactory effects)
		{
			Randoms = randoms;
			ActionFactory = actionFactory;
			BlingActionFactory = blingActionFactory;
			Effects = effects;
			SwapEvaluator = new SwapEvaluator(effects);
			Features = new GameplayFeatures();
			TransitionFactory = new TransitionFactory(this);
			CommandFactory = new CommandFactory(this, TransitionFactory, effects);
			Cells = new List<ModelCell>();
			var all = new List<ModelCell>();
			// Starting at y = -1 adds the spawner row. For an 8 x 8 level this builds 72 cells, 64
			// of them in Cells, with names such as "0,-1" for the spawners.
			for (int y = -1; y < level.Height; y++) {
				for (int x = 0; x < level.Width; x++) {
					var cell = new ModelCell(new ModelCellParameters { CellName = x + "," + y, X = x, Y = y, Board = this, RandomSource = randoms, Spawner = y < 0 ? level.Palette : null });
					cell.OffScreen = y < 0;
					all.Add(cell);
					if (y >= 0) {
						Cells.Add(cell);
					}
				}
			}
			Connectivity = new ModelCellCollection(all);
			Collection = new ModelCellCollection(Cells);
			(level.Portals ?? new List<LevelDescription.PortalPlacement>()).ForEach(p => QueryXY(p.X, p.Y).ConnectModelCell(p.X, p.Y, p));
			foreach (LevelDescription.ConveyorPlacement conveyor in level.Conveyors ?? new List<LevelDescription.ConveyorPlacement>()) {
				if (!Shuffles.ContainsKey(conveyor.Layer)) {
					Shuffles[conveyor.Layer] = new List<ShuffleNodeCollection>();
				}
				// Conveyor positions are cast to int, which truncates any fractional part.
				Shuffles[conveyor.Layer].Add(new ShuffleNodeCollection(conveyor.Cells.ConvertAll(p => new ShuffleNode(QueryXY((int)p.x, (int)p.y), (int)p.x, (int)p.y))));
			}
			// Neighbours are resolved after the portals are connected and before the MoveFinder is
			// built and any placement is submitted.
			UpdateConnectivity();
			MoveFinder = new MoveFinder(this, MatchMaker);
			(level.Fixtures ?? new List<LevelDescription.FixturePlacement>()).ForEach(f => CommandFactory.PlaceFixture(new List<ModelCell> { QueryXY(f.X, f.Y) }, f).Submit());
			(level.Pieces ?? new List<LevelDescription.PiecePlacement>()).ForEach(p => CommandFactory.Place(new List<ModelCell> { QueryXY(p.X, p.Y) }, p).Submit());
		}

		public List<ModelCell> Cells { get; private set; }
		public ICommandFactory CommandFactory { get; private set; }
		public ITransitionFactory TransitionFactory { get; private set; }
		public IMoveFinder MoveFinder { get; private set; }
		public IViewBlingActionFactory BlingActionFactory { get; private set; }
		public IRandoms Randoms { get; private set; }
		public IGameplayFeatures Features { get; private set; }
		public void UseFeature(GameplayFeature feature) { Features.UseFeature(feature); }
		public IFenceAction CascadeBlocker { get; private set; }
		public Dictionary<Descriptor, Descriptor> DropAppendDescriptors { get; private set; }
		public IDamagePostProcessor DamagePostProcessor { get; private set; }
		public bool ButterfliesCanEscape { get; private set; }
		public int LastMoveSubmitted { get; private set; }
		public bool IsIdle { get { return Idle; } }
		public bool LastHurrahStarted { get; set; }
		public bool LastHurrahCompleted { get; set; }
		public bool LastHurrahExecutedAtLeastOnce { get; set; }
		public bool WeWantMoreLastHurrahs { get; set; }

		public event OnFixtureDestroyedDelegate OnFixtureDestroyed;
		public event OnFixtureDescriptorDirtyDelegate OnFixtureDescriptorDirty;
		public event OnPieceDestroyedDelegate OnPieceDestroyed;
		public event OnPieceDescriptorDirtyDelegate OnPieceDescriptorDirty;
		public event OnUpdateDelegate OnUpdate;
		public event OnNoMovesRemainingDelegate OnNoMovesRemaining;
		public event OnScrambleFailedDelegate OnScrambleFailed;
		public event OnPostPlayerMoveDelegate OnPostPlayerMove;
		public event OnIdleDelegate OnIdle;
		public event OnDestroyPieceDescriptorsDelegate OnDestroyPieceDescriptors;
		public event OnScoreGameplayPointsDelegate OnScoreGameplayPoints;

		/// <summary>
		/// After the immediate commands, each call does at most one of the branches below. For
		/// example, a swap marks two cells dirty. The next step finds a match and Cascade becomes
		/// 1. If the damage clears cells, the step after drops pieces into them before any further
		/// dirty cells are matched.
		/// </summary>
		public void AdvanceTime()
		{
			Frame++;
			if (OnUpdate != null) {
				OnUpdate(Frame);
			}
			if (Gate != null && Gate.IsFinished()) {
				Gate = null;
			}
			// Each Apply clears Idle. A scramble queued here from the idle branch therefore runs
			// at the very next step and takes the board out of idle again.
			while (ImmediateCommands.Count > 0) {
				Apply(ImmediateCommands.Dequeue());
			}
			// && binds tighter than ||, so this stops when paused, or when a blocker exists that
			// has not finished.
			if (Paused || CascadeBlocker != null && !CascadeBlocker.IsFinished()) {
				return;
			}
			// Rebuilt at most once per step, before any drop or match. Matching walks cells
			// through GetNeighborInDirection, so it needs the current neighbours.
			if (ConnectivityDirty) {
				UpdateConnectivity();
			}
			if (Cleared.Count > 0) {
				// The set is copied and cleared before the transitions are applied. Any cells they
				// submit as cleared or dirty are then handled in a later step rather than lost.
				var cleared = new List<ModelCell>(Cleared);
				Cleared.Clear();
				ApplyAll(new List<IModelTransition> { TransitionFactory.DropGroupTransition(null, Gate, cleared) });
			} else if (Dirty.Count > 0) {
				var dirty = new HashSet<ModelCell>(Dirty);
				Dirty.Clear();
				List<BoardMatch> matches;
				// Cascade only rises when a match is found. The count is given to DamageComputer,
				// and MatchScorer multiplies match points by the cascade number.
				if (MatchMaker.GetMatches(dirty, out matches)) {
					Cascade++;
					ApplyAll(new DamageComputer(this, TransitionFactory, Effects, Gate, null, matches, Cascade, DamagePostProcessor).ResolveDamage());
				}
			} else if (ShufflePending) {
				ShufflePending = false;
				// All layers shuffle in one ApplyAll, so their view actions share a single gate.
				var shuffles = new List<IModelTransition>();
				foreach (int layer in Shuffles.Keys) {
					shuffles.Add(TransitionFactory.ShuffleTransition(Gate, layer));
				}
				ApplyAll(shuffles);
			} else if (Commands.Count > 0) {
				Apply(Commands.Dequeue());
			} else if (!Idle) {
				Idle = true;
				if (MoveFinder.NoMovesRemaining(this)) {
					if (OnNoMovesRemaining != null) {
						OnNoMovesRemaining();
					}
					CommandFactory.Scramble(Cells, null, false, null, null).SubmitToImmediateQueue();
				}
				if (OnIdle != null) {
					OnIdle(true, Cascade);
				}
				Cascade = 0;
			} else if (IdleCommands.Count > 0) {
				Apply(IdleCommands.Dequeue());
			}
		}

		private void Apply(ICommand command)
		{
			Idle = false;
			ApplyAll(command.ApplyCommand(Gate));
		}

		/// <summary>
		/// Each transition changes the model at once and hands back its output fence. Gate becomes
		/// one fence over all of them. An empty list leaves Gate as it was.
		/// </summary>
		private void ApplyAll(List<IModelTransition> transitions)
		{
			var outputs = new List<IBoardEvent>();
			foreach (IModelTransition transition in transitions) {
				transition.Apply();
				outputs.Add(transition.OutputFence());
			}
			if (outputs.Count > 0) {
				Gate = ActionFactory.CreateFenceAction(null, outputs);
			}
		}

		/// <summary>
		/// Only AddCommand clears Idle. The idle and immediate queues are picked up without it.
		/// </summary>
		public void AddCommand(ICommand command) { Idle = false; Commands.Enqueue(command); }
		public void AddIdleCommand(ICommand command) { IdleCommands.Enqueue(command); }
		public void AddImmediateCommand(ICommand command) { ImmediateCommands.Enqueue(command); }

		public ModelPiece CreatePiece(ref ISpawnablePiece piece)
		{
			return new ModelPiece(piece.MatchDescriptors(), piece.BehaviorDescriptors());
		}

		/// <summary>
		/// Not a count: 1 while any cell waits to be matched or dropped, else 0.
		/// </summary>
		public int GetLockCount()
		{
			return Dirty.Count > 0 || Cleared.Count > 0 ? 1 : 0;
		}

		public bool CellIsBusy(ModelCell cell)
		{
			return Dirty.Contains(cell) || Cleared.Contains(cell);
		}

		public IViewActionFactory GetActionFactory() { return ActionFactory; }
		public IMatchMaker GetMatchMaker() { return MatchMaker; }
		public IMatchScorer GetMatchScorer() { return MatchScorer; }
		// Match checkers and fixtures' post-move processors come with fixtures.
		public IMatchCheckerFactory GetMatchCheckerFactory() { return null; }
		public ISwapEvaluator GetSwapEvaluator() { return SwapEvaluator; }
		public IFixturePostMoveProcessors GetFixturePostMoveProcessors() { return null; }

		public void SubmitDirtyCell(ModelCell cell) { SubmitDirtyCells(new[] { cell }); }

		/// <summary>
		/// Dirty cells are also passed to the MoveFinder, in the same call that takes the board out
		/// of idle.
		/// </summary>
		public void SubmitDirtyCells(IEnumerable<ModelCell> cells)
		{
			Idle = false;
			Dirty.UnionWith(cells);
			MoveFinder.AddDirtyCells(cells);
		}

		public void SubmitClearedCells(IEnumerable<ModelCell> cells)
		{
			Idle = false;
			Cleared.UnionWith(cells);
		}

		/// <summary>
		/// Filled cells only reach the MoveFinder. They are not checked for matches and do not
		/// clear Idle.
		/// </summary>
		public void SubmitFilledCells(IEnumerable<ModelCell> cells)
		{
			MoveFinder.AddDirtyCells(cells);
		}

		/// <summary>
		/// ShufflePending is only set when the level has conveyors. ModelGame listens to
		/// OnPostPlayerMove to run its move limits down.
		/// </summary>
		public void NotifyMoveComplete()
		{
			LastMoveSubmitted++;
			ShufflePending = Shuffles.Count > 0;
			if (OnPostPlayerMove != null) {
				OnPostPlayerMove();
			}
		}

		/// <summary>
		/// The descriptors are removed from the piece before listeners hear of it, so they see the
		/// piece without them.
		/// </summary>
		public void DestroyPieceDescriptors(ModelCell location, DescriptorSet descriptors, ModelPiece piece, IBoardEvent why)
		{
			piece.BehaviorDescriptors.ExceptWith(descriptors);
			if (OnDestroyPieceDescriptors != null) {
				OnDestroyPieceDescriptors(location, descriptors, piece, why);
			}
		}

		/// <summary>
		/// An empty cell raises no event. The piece is detached first, so listeners get a cell that
		/// no longer holds it.
		/// </summary>
		public void DestroyPieceInCell(ModelCell cell, IBoardEvent why)
		{
			ModelPiece piece = cell.Piece;
			if (piece == null) {
				return;
			}
			cell.DetachPiece();
			if (OnPieceDestroyed != null) {
				OnPieceDestroyed(piece, cell, why);
			}
		}

		public void DestroyFixtureInCell(ModelCell cell, IBoardEvent why)
		{
			ModelFixture fixture = cell.Fixture;
			if (fixture == null) {
				return;
			}
			cell.DetachFixture();
			if (OnFixtureDestroyed != null) {
				OnFixtureDestroyed(fixture, cell, why);
			}
		}

		public void FixtureHasDirtyDescriptors(ModelCell cell, IBoardEvent why)
		{
			if (OnFixtureDescriptorDirty != null) {
				OnFixtureDescriptorDirty(cell.Fixture, why);
			}
		}

		public void PieceHasDirtyDescriptors(ModelCell cell, IBoardEvent why)
		{
			if (OnPieceDescriptorDirty != null) {
				OnPieceDescriptorDirty(cell.Piece, why);
			}
		}

		public void NotifyScrambleFailed(IBoardEvent why)
		{
			if (OnScrambleFailed != null) {
				OnScrambleFailed(why);
			}
		}

		public int GetFrameNumber() { return Frame; }
		public void SetFrameNumber(int frame) { Frame = frame; }
		public int MoveStamp() { return LastMoveSubmitted; }
		public void MarkHavingDisabledPortals() { }
		public ICellCollection CellCollection() { return this; }

		/// <summary>
		/// Returns whatever Submit reports for the swap command.
		/// </summary>
		public bool SwapCommandQueued(ModelCell cellA, ModelCell cellB, bool rejectIfNoMatch, OnSwapResultDelegate onSwapResultHandler = null)
		{
			return CommandFactory.Swap(cellA, cellB, rejectIfNoMatch, onSwapResultHandler, false, false).Submit();
		}

		/// <summary>
		/// Each call flips the pause; two calls resume the cascade.
		/// </summary>
		public void PauseCascadeImmediate() { Paused = !Paused; }
		/// <summary>
		/// Neighbours are not resolved again here; that happens in UpdateConnectivity.
		/// </summary>
		public void DetachCell(ModelCell cell) { Cells.Remove(cell); Connectivity.Cells.Remove(cell); }
		/// <summary>
		/// Only sets the flag. Neighbours are rebuilt at the start of the next step that is not
		/// paused or blocked.
		/// </summary>
		public void DirtyConnectivity(IBoardEvent why) { ConnectivityDirty = true; }

		/// <summary>
		/// Resolves neighbours for every cell in Connectivity, the spawner row included.
		/// </summary>
		public void UpdateConnectivity()
		{
			ConnectivityDirty = false;
			Connectivity.Cells.ForEach(c => c.ResolveNeighbors(Connectivity));
		}

		/// <summary>
		/// Both swapped cells are marked dirty, so the next free step checks them for matches.
		/// </summary>
		public void UpdateSwap(ModelCell a, ModelCell b) { SubmitDirtyCells(new[] { a, b }); }

		public IEnumerable<ShuffleNodeCollection> GetShuffleGroups(int movementLayer)
		{
			List<ShuffleNodeCollection> groups;
			// A layer with no conveyors yields a new empty list rather than null.
			return Shuffles.TryGetValue(movementLayer, out groups) ? groups : new List<ShuffleNodeCollection>();
		}

		public List<ModelCell> GetShuffleGroupsCells(int movementLayer)
		{
			var cells = new List<ModelCell>();
			foreach (ShuffleNodeCollection group in GetShuffleGroups(movementLayer)) {
				// Nodes with no attached cell are skipped.
				cells.AddRange(group.Nodes.ConvertAll(n => n.AttachedCell).FindAll(c => c != null));
			}
			return cells;
		}

		public IEnumerable<int> GetAllShuffleMovementLayers() { return Shuffles.Keys; }

		public IBoardEvent GetEntireBoardFence(IBoardEvent gate)
		{
			// The fence covers the board's current Gate and the outstanding bling actions.
			return ActionFactory.CreateFenceAction(gate, new[] { Gate, BlingActionFactory.OutstandingViewActions });
		}

		/// <summary>
		/// The bling is created before the event. ModelGame adds the points to its score through
		/// OnScoreGameplayPoints.
		/// </summary>
		public void ScoreGameplayPoints(IBoardEvent fence, ModelCell[] contributingCells, int points)
		{
			BlingActionFactory.CreateScoreBlingAction(fence, contributingCells, points);
			if (OnScoreGameplayPoints != null) {
				OnScoreGameplayPoints(fence, contributingCells, points, ScoreStyle.Match);
			}
		}

		public void DoASlamDunk(IBoardEvent gate) { }
		public void GameOverSoNoMoreDestructionBonuses() { }

		/// <summary>
		/// A new blocker fence is made only when there is none or the old one has finished.
		/// Otherwise each blocker is added to the same fence, and AdvanceTime waits for all of
		/// them.
		/// </summary>
		public void BlockCascadeProgression(IBoardEvent blocker)
		{
			if (CascadeBlocker == null || CascadeBlocker.IsFinished()) {
				CascadeBlocker = ActionFactory.CreateFenceAction(null, null);
			}
			CascadeBlocker.AddGate(blocker);
		}

		public void AttachPortalDestination(ModelCell cell) { }

		public List<ModelCell> QueryRect(bool ConstrainX, int minX, int maxX, bool ConstrainY, int minY, int maxY) { return Collection.QueryRect(ConstrainX, minX, maxX, ConstrainY, minY, maxY); }
		public List<ModelCell> QueryDiagonals(int centerX, int centerY) { return Collection.QueryDiagonals(centerX, centerY); }
		public List<ModelCell> QueryMatches(ModelPiece piece) { return Collection.QueryMatches(piece); }
		public List<ModelCell> ActiveCells() { return Collection.ActiveCells(); }
		public List<IModelFixture> TakeFixtureCensus(Descriptor withDescriptor) { return Collection.TakeFixtureCensus(withDescriptor); }
		public List<IModelPiece> TakePieceCensus(Descriptor withDescriptor) { return Collection.TakePieceCensus(withDescriptor); }
		public ModelCell QueryXY(int x, int y) { return Collection.QueryXY(x, y); }
	}
}
