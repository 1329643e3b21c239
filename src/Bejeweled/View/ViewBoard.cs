using System.Collections.Generic;
using Bejeweled.Boost;
using Bejeweled.Content;
using Bejeweled.Model;
using Bejeweled.Model.GameElementParameters;
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The board's view, the object a level's scene holds. At Start it builds the model board and its
	/// game from the level in play (as the navigator entered it), a view cell for each of its cells,
	/// and fills it. Each frame the model advances, then the view actions are pumped in the order they
	/// were made. The handles tie the model's cells and pieces to the views that show them. The game's
	/// score, goals and limits reach the game state as the view shows them; when the game is over and
	/// the view has caught up, the result is reported and the game-over dialog opens.
	/// </summary>
	public class ViewBoard : MonoBehaviour
	{
		// The board in play, and its level.
		public static ViewBoard Instance { get; private set; }
		public LevelDescription TheLevelDescription;
		// The dialogs a won and a lost level end with.
		public GameObject WonDialogPrefab;
		public GameObject LostDialogPrefab;
		// Whether a boost is at work on the board (the boost wheel locks its icons meanwhile).
		public static event System.Action<bool> BoostActiveEvent;

		public ModelBoard Model { get; private set; }
		public ModelGame Game { get; private set; }

		private readonly Dictionary<object, IViewActionTarget> Targets = new Dictionary<object, IViewActionTarget>();
		private readonly List<ViewAction> Actions = new List<ViewAction>();
		private readonly List<ViewAction> NewActions = new List<ViewAction>();
		private readonly Dictionary<ShuffleNodeCollection, ShuffleGroup> ShuffleGroups = new Dictionary<ShuffleNodeCollection, ShuffleGroup>();
		private ViewBlingActionFactory Bling;
		private EffectFactory Effects;
		private bool GameOverShown;
		private HintEffect Hint;

		void Awake()
		{
			Instance = this;
		}

		void OnDestroy()
		{
			if (Instance == this) {
				Instance = null;
				App.GameState.TriggerOnGameplayDisconnect(this);
			}
		}

		void Start()
		{
			if (App.SceneNavigator.CurrentLevel != null) {
				TheLevelDescription = App.SceneNavigator.CurrentLevel;
			}
			LevelDescription level = TheLevelDescription;
			// The board in the middle of the screen, row 0 at the top.
			transform.position = new Vector3((Screen.width - (level.Width - 1) * ViewCell.CellSize) / 2f, (Screen.height + (level.Height - 1) * ViewCell.CellSize) / 2f, 0);
			var randoms = new Randoms(Random.Range(0, int.MaxValue));
			Bling = new ViewBlingActionFactory(this);
			Effects = new EffectFactory(BoardProperties.Instance);
			Model = new ModelBoard(level, randoms, new ViewActionFactory(this, level.Palette, randoms), Bling, Effects);
			Game = new ModelGame(level, Model);
			Model.OnIdle += OnIdle;
			foreach (ModelCell cell in Model.ActiveCells()) {
				CreateCell(cell);
				if (cell.Up != null && cell.Up.IsSpawner) {
					CreateCell(cell.Up);
				}
			}
			foreach (int layer in Model.GetAllShuffleMovementLayers()) {
				foreach (ShuffleNodeCollection conveyor in Model.GetShuffleGroups(layer)) {
					ShuffleGroup group = new GameObject("Conveyor_" + layer).AddComponent<ShuffleGroup>();
					group.transform.SetParent(transform, false);
					group.Nodes = conveyor;
					group.Visualization = BoardProperties.Instance.CurrentVisualization;
					ShuffleGroups[conveyor] = group;
				}
			}
			App.GameState.TriggerOnGameplayConnect(this, null);
			App.GameState.TriggerOnScoreUpdated(0);
			Game.Goals.ForEach(App.GameState.TriggerOnGameplayGoalUpdated);
			Game.Limits.ForEach(App.GameState.TriggerOnGameplayLimitUpdated);
			Model.CommandFactory.Fill(Model.ActiveCells()).Submit();
			App.GameState.NotifyBoardBeginGame();
		}

		private void CreateCell(ModelCell cell)
		{
			var view = new GameObject().AddComponent<ViewCell>();
			view.transform.SetParent(transform, false);
			view.Bind(cell);
			Targets[cell] = view;
		}

		void Update()
		{
			Model.AdvanceTime();
			Pump(Time.deltaTime);
			Bling.OutstandingViewActions.IsFinished();
			if (BoostActive && IsStill) {
				BoostActive = false;
				if (BoostActiveEvent != null) {
					BoostActiveEvent(false);
				}
			}
			if (Game.GameOver && !GameOverShown && IsStill) {
				GameOverShown = true;
				ShowGameOver();
			}
		}

		// The model is idle and its view has shown all it did.
		public bool IsStill
		{
			get { return Model.IsIdle && Actions.Count == 0 && NewActions.Count == 0; }
		}

		// Each action made so far takes its frame; those made meanwhile take theirs next frame.
		private void Pump(float deltaTime)
		{
			Actions.AddRange(NewActions);
			NewActions.Clear();
			Actions.RemoveAll(a => !a.Pump(deltaTime));
		}

		public void AddAction(ViewAction action)
		{
			NewActions.Add(action);
		}

		// The level's result goes to the game state (which records it for the player) and the won or lost
		// dialog opens.
		private void ShowGameOver()
		{
			bool won = Game.GameWon;
			int stars = won ? TheLevelDescription.GetStarsEarned(Game.Score) : 0;
			if (won) {
				App.GameState.NotifyGameWon();
			} else {
				App.GameState.NotifyGameLost(Game.Loss);
			}
			App.GameState.NotifyGameScoringFinalized(won, Game.Score, stars);
			string title = won ? "Level Complete" : Game.Loss != null ? Game.Loss.name : "Level Failed";
			GameOverDialog.Create(won ? WonDialogPrefab : LostDialogPrefab, title, Game.Score, new Dictionary<IInventoryItem, int>(), Game.Loss);
		}

		// On an idle board, a move left is hinted (after the hint's delay) until the player's next swap.
		private void OnIdle(bool idled, int cascades)
		{
			IEnumerable<ModelPiece> match;
			IPossibleMove move = Model.MoveFinder.ChooseAvailableMove(out match, new MoveChooser());
			if (move != null && !Game.GameOver) {
				Bling.CreateHintBlingAction(null, move, match);
			}
		}

		public void ShowHint(IPossibleMove move, IEnumerable<ModelPiece> match)
		{
			if (Hint == null) {
				Hint = Instantiate(BoardProperties.Instance.HintPrefab, transform).GetComponent<HintEffect>();
				Hint.name = "Hint";
			}
			Hint.Reset(FromHandle(move.A()), FromHandle(move.B()), FromHandles(new List<ModelPiece>(match)));
		}

		public void DisableControl() { BoardTouchControl.Instance.DisableControl(); }
		public void EnableControl() { BoardTouchControl.Instance.EnableControl(); }

		// A swap asked for by the player's touch, while the game is on.
		public bool SwapCommand(ViewCell a, ViewCell b)
		{
			if (Game.GameOver || a == null || b == null) {
				return false;
			}
			if (Hint != null) {
				Hint.Hide();
			}
			return Model.CommandFactory.Swap(a.Cell, b.Cell, true, OnSwapResult, false, false).Submit();
		}

		private void OnSwapResult(bool success, bool consumed, ModelCell a, ModelCell b, IBoardEvent why)
		{
			if (success) {
				App.GameState.NotifySwapSuccessful(a, b);
				App.GameState.NotifyMoveComplete(Model.LastMoveSubmitted);
			} else {
				App.GameState.NotifySwapFailed(a, b);
			}
		}

		// The boosts' commands on this board, as the effects of the boosts played call them, and what they read.
		public List<Descriptor> NoScrambleList { get { return BoardProperties.Instance.DefaultNoScrambleList; } }
		public bool UberGemUsed { get; set; }
		private bool BoostActive;

		// A boost plays: it is at work until the board is still again.
		public void BeginBoost()
		{
			BoostActive = true;
			if (BoostActiveEvent != null) {
				BoostActiveEvent(true);
			}
		}

		public void BoardScrambleCommand() { Model.CommandFactory.Scramble(Model.ActiveCells(), NoScrambleList, true, Effects.GetScramblerViewEffectPrefab(), null).Submit(); }
		public void TimeMachineCommand() { Model.CommandFactory.TimeMachine(Model.ActiveCells()).Submit(); }
		public void ReverseShuffleDirectionCommand() { Model.CommandFactory.ReverseShuffleDirection().Submit(); }
		public void SwapCellsCommand(ViewCell[] cells) { Model.CommandFactory.SwapCellsCommand(new List<ModelCell>(GetHandles(cells))).Submit(); }
		public void PlaceFixturesCommand(ViewCell[] cells, ISpawnableFixture fixture) { Model.CommandFactory.PlaceFixture(new List<ModelCell>(GetHandles(cells)), fixture).Submit(); }
		public void BoardDeleteOneCommand(ViewCell cell, bool hammerEffect = false) { Model.CommandFactory.DeleteOne(cell.Cell, Model.ActiveCells(), hammerEffect).Submit(); }
		public void BoardStarwhalCommand(int cellsToConvert, Descriptor newDescriptor, float timeDelay) { Model.CommandFactory.Starwhal(Game, Model.ActiveCells(), new StarwhalParameters { CellsToConvert = cellsToConvert, NewDescriptor = newDescriptor, TimeDelay = timeDelay }).Submit(); }
		public void BoardMysteryGemCommand(List<PowerUpRatio> powerUps) { Model.CommandFactory.MysteryGem(Game, Model.ActiveCells(), NoScrambleList, powerUps).Submit(); }
		public void BoardPhoenixCommand(int gemsToPromote) { Model.CommandFactory.PhoenixGem(Game, Model.ActiveCells(), gemsToPromote).Submit(); }
		public void BoardRainDeerCommand() { Model.CommandFactory.RainDeer(Game, Model.ActiveCells(), true, NoScrambleList).Submit(); }
		public void BoardWildBullCommand(ViewCell cell) { Model.CommandFactory.WildBull(Game, cell.Cell, Model.ActiveCells()).Submit(); }

		public IEnumerable<ViewCell> ActiveCells
		{
			get { return FromHandles(Model.ActiveCells()); }
		}

		public ViewCell FindCell(int x, int y)
		{
			return FromHandle(Model.QueryXY(x, y));
		}

		public void Bind(object handle, IViewActionTarget view)
		{
			Targets[handle] = view;
		}

		public void Unbind(object handle)
		{
			Targets.Remove(handle);
		}

		public bool IsBound(ModelPiece piece)
		{
			return piece != null && Targets.ContainsKey(piece);
		}

		public ViewCell FromHandle(ModelCell cell)
		{
			return Target(cell) as ViewCell;
		}

		public ViewPiece FromHandle(ModelPiece piece)
		{
			return Target(piece) as ViewPiece;
		}

		public IViewActionTarget FromHandle(ModelFixture fixture)
		{
			return Target(fixture);
		}

		public List<ViewCell> FromHandles(IEnumerable<ModelCell> cells)
		{
			var views = new List<ViewCell>();
			foreach (ModelCell cell in cells) {
				views.Add(FromHandle(cell));
			}
			return views;
		}

		public IEnumerable<ViewPiece> FromHandles(List<ModelPiece> pieces)
		{
			return pieces.ConvertAll(FromHandle);
		}

		public ShuffleGroup ShuffleGroupFromHandle(ShuffleNodeCollection conveyor)
		{
			return ShuffleGroups[conveyor];
		}

		public IEnumerable<ModelCell> GetHandles(IEnumerable<ViewCell> cells)
		{
			var handles = new List<ModelCell>();
			foreach (ViewCell cell in cells) {
				handles.Add(cell.Cell);
			}
			return handles;
		}

		private IViewActionTarget Target(object handle)
		{
			IViewActionTarget target = null;
			if (handle != null) {
				Targets.TryGetValue(handle, out target);
			}
			return target;
		}
	}
}
