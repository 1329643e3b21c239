/*
 * The game played on a board: the score, the level's goals and limits. Points scored on the board
 * count for the score and score goals; destroyed pieces for collect goals; each move made and each
 * second of play run the limits down. When the board is idle the game looks at them: with every goal
 * complete the win is pending, Last Hurrah commands run while the board wants more, the moves and
 * seconds left are scored, and the level is won; with a limit run out, it is lost.
 */
using System.Collections.Generic;
using Bejeweled.Content;
using UnityEngine;

namespace Bejeweled.Model
{
	/// <summary>
	/// ModelGame is driven entirely by the board's events, wired up in the constructor. It writes
	/// to the board only through its bling factory, its Last Hurrah flags and the commands it
	/// submits.
	/// </summary>
	public class ModelGame : IModelGame
	{
		/// <summary>
		/// With 3 moves and 20 seconds left, the bonus is 3 * 100 + 20 * 10 = 500 points.
		/// </summary>
		public const int PointsPerMoveLeft = 100;
		public const int PointsPerSecondLeft = 10;

		private readonly ModelBoard Board;
		/// <summary>
		/// Non-null once every goal is complete. It stops the clock and makes each idle either run
		/// another Last Hurrah or finish the win.
		/// </summary>
		private GoalDescription PendingGoal;
		/// <summary>
		/// Fractions of a second carried between frames.
		/// </summary>
		private float Seconds;

		public ModelGame(LevelDescription level, ModelBoard board)
		{
			Level = level;
			Board = board;
			// Each goal and limit is wrapped with the position IndexOf finds for it in the level's
			// list.
			Goals = level.Goals.ConvertAll(g => new GoalItem(g, level.Goals.IndexOf(g)));
			Limits = level.Limits.ConvertAll(l => new LimitItem(l, level.Limits.IndexOf(l)));
			// The style the board passes is ignored; all points count alike.
			board.OnScoreGameplayPoints += (fence, cells, points, style) => IncrementScore(points, fence, cells);
			board.OnPieceDestroyed += CountCollected;
			// Each completed move runs every moves limit down by one.
			board.OnPostPlayerMove += () => RunDown(true, null);
			board.OnUpdate += CountSeconds;
			// The arguments are ignored; every idle re-checks win and loss.
			board.OnIdle += (idled, cascades) => HoldForWin();
		}

		public LevelDescription Level { get; private set; }
		public List<GoalItem> Goals { get; private set; }
		public List<LimitItem> Limits { get; private set; }
		public int Score { get; private set; }
		public bool GameOver { get; private set; }
		public bool GameWon { get; private set; }
		public bool GameLost { get; private set; }
		public LossDescription Loss { get; private set; }

		public event OnTimeChangedDelegate OnTimeChanged;
		public event OnMovesChangedDelegate OnMovesChanged;
		public event OnScoreChangedDelegate OnModelScoreChanged;
		public event OnWinGameDelegate OnWinGame;
		public event OnLoseGameDelegate OnLoseGame;
		public event OnSwapDelegate OnSwap;
		/// <summary>
		/// These events are not stored here: each subscription is passed straight to the board's
		/// event.
		/// </summary>
		public event OnPieceDestroyedDelegate OnPieceDestroyed { add { Board.OnPieceDestroyed += value; } remove { Board.OnPieceDestroyed -= value; } }
		public event OnDestroyPieceDescriptorsDelegate OnDestroyPieceDescriptors { add { Board.OnDestroyPieceDescriptors += value; } remove { Board.OnDestroyPieceDescriptors -= value; } }
		public event OnFixtureDestroyedDelegate OnFixtureDestroyed { add { Board.OnFixtureDestroyed += value; } remove { Board.OnFixtureDestroyed -= value; } }
		public event OnNoMovesRemainingDelegate OnNoMovesRemaining { add { Board.OnNoMovesRemaining += value; } remove { Board.OnNoMovesRemaining -= value; } }
		public event OnFixtureDescriptorDirtyDelegate OnFixtureDescriptorDirty { add { Board.OnFixtureDescriptorDirty += value; } remove { Board.OnFixtureDescriptorDirty -= value; } }
		public event OnPieceDescriptorDirtyDelegate OnPieceDescriptorDirty { add { Board.OnPieceDescriptorDirty += value; } remove { Board.OnPieceDescriptorDirty -= value; } }

		public List<IModelFixture> TakeFixtureCensus(Descriptor withDescriptor) { return Board.TakeFixtureCensus(withDescriptor); }
		public List<IModelPiece> TakePieceCensus(Descriptor withDescriptor) { return Board.TakePieceCensus(withDescriptor); }

		public List<ModelCell> TakeAlchemyCensus(IEnumerable<AlchemyStateDescription> states)
		{
			var wanted = new List<AlchemyStateDescription>(states);
			return Board.ActiveCells().FindAll(c => wanted.Contains(c.AlchemyState));
		}

		/// <summary>
		/// These find by ==. A goal or limit that is not the level's gives null, and the methods
		/// below would then throw.
		/// </summary>
		private GoalItem Goal(GoalDescription goal) { return Goals.Find(g => g.GoalDescription == goal); }
		private LimitItem Limit(LimitDescription limit) { return Limits.Find(l => l.Description == limit); }

		public void BeginGoal(GoalDescription goal, int currentValue, int targetValue)
		{
			Goal(goal).Completed = currentValue;
			Goal(goal).InitialTarget = targetValue;
		}

		public void BeginLimit(LimitDescription limit, int currentValue, int targetValue)
		{
			Limit(limit).Used = currentValue;
			Limit(limit).Target = targetValue;
		}

		/// <summary>
		/// isComplete is passed on to the bling as given, not worked out here.
		/// </summary>
		public void UpdateGoal(GoalDescription goal, int delta, IBoardEvent why, bool isComplete)
		{
			Goal(goal).Completed += delta;
			Board.BlingActionFactory.CreateUpdateGoalBlingAction(why, goal, delta, isComplete);
		}

		// delta < 0 runs the limit down.
		public void UpdateLimit(LimitDescription limit, int delta, IBoardEvent why, bool shouldWarn)
		{
			// Used -= delta, so the -1 sent by RunDown raises Used by one. Moves limits report
			// through OnMovesChanged, the others through OnTimeChanged.
			LimitItem item = Limit(limit);
			item.Used -= delta;
			Board.BlingActionFactory.CreateUpdateLimitBlingAction(why, limit, delta, shouldWarn);
			if (limit.IsMoves && OnMovesChanged != null) {
				OnMovesChanged(item.Remaining, why);
			} else if (!limit.IsMoves && OnTimeChanged != null) {
				OnTimeChanged(item.Remaining);
			}
		}

		public void UpdateLimitTarget(LimitDescription limit, int delta, IBoardEvent why, bool shouldWarn)
		{
			Limit(limit).Target += delta;
			Board.BlingActionFactory.CreateUpdateLimitTargetBlingAction(why, limit, delta, shouldWarn);
		}

		/// <summary>
		/// Every score goal receives the same points. Completion is judged before UpdateGoal adds
		/// them. For example, 900 done toward 1000 plus 150 gives 1050 &gt;= 1000, so the goal is
		/// reported complete.
		/// </summary>
		public void IncrementScore(int additionalScore, IBoardEvent why, IEnumerable<ModelCell> participants)
		{
			Score += additionalScore;
			Board.BlingActionFactory.CreateUpdateScoreBlingAction(why, additionalScore);
			if (OnModelScoreChanged != null) {
				OnModelScoreChanged(Score, why, participants);
			}
			foreach (GoalItem goal in Goals.FindAll(g => g.IsScoreGoal)) {
				UpdateGoal(goal.GoalDescription, additionalScore, why, goal.Completed + additionalScore >= goal.InitialTarget);
			}
		}

		private void CountCollected(IModelPiece piece, ModelCell where, IBoardEvent why)
		{
			// Each destroyed piece counts 1 toward every collect goal whose Collect key it has a
			// descriptor for.
			foreach (GoalItem goal in Goals.FindAll(g => !g.IsScoreGoal && piece.HasDescriptor(Descriptors.FromKey(g.GoalDescription.Collect)))) {
				UpdateGoal(goal.GoalDescription, 1, why, goal.Completed + 1 >= goal.InitialTarget);
			}
		}

		private void CountSeconds(int frame)
		{
			if (GameOver || PendingGoal != null) {
				return;
			}
			// Time.deltaTime is added each board frame, and each whole second runs the time limits
			// down once. For example, 0.7 carried plus 0.5 makes 1.2: one tick, with 0.2 kept. An
			// idle board is re-checked each second because OnIdle only fires when it goes idle.
			for (Seconds += Time.deltaTime; Seconds >= 1f; Seconds -= 1f) {
				RunDown(false, null);
				if (Board.IsIdle) {
					HoldForWin();
				}
			}
		}

		private void RunDown(bool moves, IBoardEvent why)
		{
			// Only limits with time or moves left are touched, so none goes below zero here. The
			// warning is raised once the remaining count after the step is at or below
			// WarningRemaining.
			foreach (LimitItem limit in Limits.FindAll(l => l.IsMovesLimit == moves && l.Remaining > 0)) {
				UpdateLimit(limit.Description, -1, why, limit.Remaining - 1 <= LimitItem.WarningRemaining);
			}
		}

		public int GetLimitRemaining()
		{
			// Reads the first limit only; a level with no limits gives 0.
			return Limits.Count > 0 ? Limits[0].Remaining : 0;
		}

		// Called when the board is idle: with every goal complete, the win waits for the Last Hurrah;
		// with a limit run out, the level is lost.
		public void HoldForWin()
		{
			if (GameOver) {
				return;
			}
			if (PendingGoal != null) {
				// While the board wants more, each idle submits another Last Hurrah over the
				// active cells. The win is only finished once WeWantMoreLastHurrahs is false.
				if (Board.WeWantMoreLastHurrahs) {
					Board.CommandFactory.LastHurrah(Board.ActiveCells()).Submit();
				} else {
					Board.LastHurrahCompleted = true;
					// The leftover moves and seconds go through IncrementScore, so they also count
					// toward score goals before WinGame.
					IncrementScore(ScoreForMovesLeft() + ScoreForSecondsLeft(), null, null);
					WinGame(PendingGoal, null, null);
				}
			} else if (Goals.Count > 0 && Goals.TrueForAll(g => g.IsComplete)) {
				PendingWinGame(Goals[Goals.Count - 1].GoalDescription, null, null);
			} else {
				// The first limit found at exactly zero decides the loss.
				LimitItem spent = Limits.Find(l => l.Remaining == 0);
				if (spent != null) {
					LoseGame(spent.Description.Loss, false, null);
				}
			}
		}

		public void PendingWinGame(GoalDescription goal, IBoardEvent why, IEnumerable<ModelCell> participants)
		{
			PendingGoal = goal;
			Board.BlingActionFactory.CreateGamePendingWinBlingAction(why);
			Board.LastHurrahStarted = true;
			Board.WeWantMoreLastHurrahs = true;
			// PendingWinGame sets WeWantMoreLastHurrahs and then calls HoldForWin at once, which
			// submits the first Last Hurrah.
			HoldForWin();
		}

		public void WinGame(GoalDescription goal, IBoardEvent why, IEnumerable<ModelCell> participants)
		{
			// Once GameOver is set, HoldForWin and CountSeconds return at once.
			GameOver = GameWon = true;
			Board.GameOverSoNoMoreDestructionBonuses();
			Board.BlingActionFactory.CreateGameWonBlingAction(why, Level);
			if (OnWinGame != null) {
				OnWinGame(why, participants, Score, Level, Goals, Limits);
			}
		}

		public void LoseGame(LossDescription lossDescription, bool triggerLastHurrah, IBoardEvent why)
		{
			GameOver = GameLost = true;
			Loss = lossDescription;
			// The Last Hurrah is only submitted when the caller asks for one; the loss itself is
			// already recorded.
			if (triggerLastHurrah) {
				Board.CommandFactory.LastHurrah(Board.ActiveCells()).Submit();
			}
			Board.GameOverSoNoMoreDestructionBonuses();
			Board.BlingActionFactory.CreateGameLostBlingAction(why, Level, lossDescription);
			if (OnLoseGame != null) {
				OnLoseGame(why, lossDescription, Score, Level, Goals, Limits);
			}
		}

		public int ScoreForMovesLeft()
		{
			int moves = 0;
			// Sums the remaining count across every moves limit, and across every time limit in
			// ScoreForSecondsLeft.
			Limits.FindAll(l => l.IsMovesLimit).ForEach(l => moves += l.Remaining);
			return moves * PointsPerMoveLeft;
		}

		public int ScoreForSecondsLeft()
		{
			int seconds = 0;
			Limits.FindAll(l => !l.IsMovesLimit).ForEach(l => seconds += l.Remaining);
			return seconds * PointsPerSecondLeft;
		}

		// A super boost's gems go off as in the Last Hurrah once it has made them.
		public void EnqueueLastHurrahCommand(ICommand boost)
		{
			Board.CommandFactory.LastHurrah(Board.ActiveCells()).Submit();
		}

		// A loss bought back: play goes on.
		public void ResetFromPOLPurchase()
		{
			// Clearing GameOver lets CountSeconds and HoldForWin act again. The limits themselves
			// are not changed here.
			GameOver = GameLost = false;
			Loss = null;
		}
	}
}
