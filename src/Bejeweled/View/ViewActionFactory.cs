/*
 * Turns each model transition into a view action bound to the factory's ViewBoard, or into a
 * GenericAction when no board is set or the transition has no view of its own. ViewAction's
 * constructor registers an action with the board whenever one is set, so creating an action queues
 * it, and the board pumps it once its fence is finished. Many parameters (effect prefabs, cascade
 * numbers, callbacks, delays) are accepted for the interface and dropped here. Random pieces for
 * the initial fill come from the spawner, drawing on the given IRandoms.
 */
using System.Collections.Generic;
using Bejeweled.Model;
using Bejeweled.Model.GameElementParameters;
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// Makes the view actions that show the model's transitions on the board's view, and the random
	/// pieces of the initial fill (from the board's spawner). Fences and falls are their own kinds; so
	/// are the fill, spawn, swap, scramble, conveyor shuffle, special swap, piece update, fixture fill
	/// and fixture damage actions on a board with a view (a rocket lit leaves its cell as a fixture
	/// destroyed),
	/// and pieces combined or detonated are deleted as a group. Every other
	/// action (and every one with no view: a model driven alone) is a GenericAction.
	/// </summary>
	public class ViewActionFactory : IViewActionFactory
	{
		/// <summary>
		/// May be null for a model driven without a view; every creator with a dedicated action
		/// checks this first, except the fence and fall creators.
		/// </summary>
		private readonly ViewBoard Board;
		/// <summary>
		/// Used only by GenerateRandomSpawn, which hands Randoms to it.
		/// </summary>
		private readonly IPieceSpawner Spawner;
		private readonly IRandoms Randoms;

		public ViewActionFactory(ViewBoard board, IPieceSpawner spawner, IRandoms randoms)
		{
			Board = board;
			Spawner = spawner;
			Randoms = randoms;
		}

		/// <summary>
		/// Passes Board even when it is null; ViewAction then skips registration and counts as
		/// finished as soon as its fence is.
		/// </summary>
		private GenericAction Generic(IBoardEvent fence)
		{
			return new GenericAction(Board, fence);
		}

		/// <summary>
		/// Does not touch Board, so it works for a model with no view.
		/// </summary>
		public ISpawnablePiece GenerateRandomSpawn() { return Spawner.GeneratePiece(Randoms); }
		/// <summary>
		/// Made even with no board: the FenceAction still finishes when its fence and gates do,
		/// because ViewAction treats a missing board as done once ready.
		/// </summary>
		public IFenceAction CreateFenceAction(IBoardEvent fence, IEnumerable<IBoardEvent> gates) { return new FenceAction(Board, fence, gates); }
		/// <summary>
		/// Not gated on Board either; with a null board, Prepare queues nothing and the action is
		/// never pumped, so it only records its route and delay.
		/// </summary>
		public IFallAction CreateFallAction(IBoardEvent fence, FallParameters parameters) { return new FallAction(Board, fence, parameters); }
		/// <summary>
		/// The move map is ignored; this action reparents no piece views.
		/// </summary>
		public IViewAction CreateReparentAction(IBoardEvent fence, Dictionary<ModelCell, ModelPiece> modelMoveMap) { return Generic(fence); }
		public IViewAction CreateFillPieceAction(IBoardEvent fence, ISpawnablePiece spawn, ModelPiece piece, ModelCell at) { return Board != null ? new FillPieceAction(Board, fence, spawn, piece, at) : (IViewAction)Generic(fence); }
		/// <summary>
		/// SpawnStack goes to SpawnPieceAction unchanged.
		/// </summary>
		public ISpawnAction CreateSpawnPieceAction(IBoardEvent fence, ISpawnablePiece spawn, ModelPiece piece, ModelCell at, int SpawnStack) { return Board != null ? new SpawnPieceAction(Board, fence, spawn, piece, at, SpawnStack) : (ISpawnAction)Generic(fence); }
		/// <summary>
		/// cascadeNumber and effectPrefab are dropped; the group becomes a plain DeleteGroupAction
		/// over its cells and pieces.
		/// </summary>
		public IDamageAction CreateDeleteGroupAction(IBoardEvent fence, IEnumerable<ModelCell> modelCells, IEnumerable<ModelPiece> pieces, int cascadeNumber, IEffectPrefab effectPrefab) { return Board != null ? new DeleteGroupAction(Board, fence, modelCells, pieces) : (IDamageAction)Generic(fence); }
		public IViewAction CreateDamageFixturesAction(IBoardEvent fence, IEnumerable<ModelFixture> damagedFixtures, IEnumerable<ModelFixture> destroyedFixtures) { return Board != null ? new DamageFixturesAction(Board, fence, damagedFixtures, destroyedFixtures) : (IViewAction)Generic(fence); }
		/// <summary>
		/// invisibleSwap and the two optional effect objects go straight to SwapAction.
		/// </summary>
		public IViewAction CreateSwapAction(IBoardEvent fence, ModelCell swapeeA, ModelCell swapeeB, ModelPiece pieceA, ModelPiece pieceB, bool invisibleSwap, GameObject pieceAEffect = null, GameObject pieceBEffect = null) { return Board != null ? new SwapAction(Board, fence, swapeeA, swapeeB, pieceA, pieceB, invisibleSwap, pieceAEffect, pieceBEffect) : (IViewAction)Generic(fence); }
		/// <summary>
		/// The new descriptors, the effect and releaseCellEarly are not passed on;
		/// UpdatePieceAction only renames the piece's view.
		/// </summary>
		public IViewAction CreateUpdatePieceDescriptorsAction(IBoardEvent fence, ModelPiece piece, IEnumerable<Descriptor> newMatchDescriptors, IEnumerable<Descriptor> newDescriptors, IEffectPrefab effectPrefab, bool releaseCellEarly = true) { return Board != null ? new UpdatePieceAction(Board, fence, piece) : (IViewAction)Generic(fence); }
		public IViewAction CreateUpdateFixtureDescriptorsAction(IBoardEvent fence, ModelFixture fixture, DescriptorSet newDescriptors, IEffectPrefab effectPrefab) { return Generic(fence); }
		/// <summary>
		/// Detonation reuses DeleteGroupAction with the spokes as its pieces; center, detonator,
		/// the effects, colour, sequence number and child detonations are not passed on.
		/// </summary>
		public IDamageAction CreateGemDetonationAction(IBoardEvent fence, ModelCell center, ModelPiece detonator, List<ModelCell> modelCells, List<ModelPiece> spokes, IEffectPrefab effectPrefab, IEffectPrefab causeEffectPrefab, Descriptor initiatorColor, int sequenceNumber, List<ModelPiece> childDetonations = null) { return Board != null ? new DeleteGroupAction(Board, fence, modelCells, spokes) : (IDamageAction)Generic(fence); }
		/// <summary>
		/// playerInvoked, the effect and the centre cell are dropped; ScrambleAction reads each
		/// cell's current piece itself.
		/// </summary>
		public IViewAction CreateScrambleAction(IBoardEvent fence, IEnumerable<ModelCell> modelCells, bool playerInvoked, IEffectPrefab effectPrefab, ModelCell centerCell) { return Board != null ? new ScrambleAction(Board, fence, modelCells) : (IViewAction)Generic(fence); }
		/// <summary>
		/// Combining is shown as deleting the group; toCellHandle is not passed on.
		/// </summary>
		public IDamageAction CreateCombineGroupAction(IBoardEvent fence, IEnumerable<ModelCell> modelCells, IEnumerable<ModelPiece> pieces, ModelCell toCellHandle) { return Board != null ? new DeleteGroupAction(Board, fence, modelCells, pieces) : (IDamageAction)Generic(fence); }
		/// <summary>
		/// A lit rocket becomes a DamageFixturesAction with an empty damaged list and the rocket as
		/// its only destroyed fixture; the explosion cell, pieces and fixtures are not passed on.
		/// </summary>
		public IViewAction CreateLightRocketAction(IBoardEvent fence, ModelFixture rocketModelFixture, ModelCell explosionModelCell, List<ModelPiece> verticalModelPieces, List<ModelPiece> explosionModelPieces, List<ModelFixture> explosionFixtures) { return Board != null ? new DamageFixturesAction(Board, fence, new ModelFixture[0], new[] { rocketModelFixture }) : (IViewAction)Generic(fence); }
		public IViewAction CreateFireCannonAction(IBoardEvent fence, ModelCell cannonModelCell, ModelFixture cannonModelFixture, ModelPiece pieceToFire, CannonRecord[] cannonRecords, GameObject projectileEffect) { return Generic(fence); }
		/// <summary>
		/// The shuffle collections go whole to ShuffleAction.
		/// </summary>
		public IViewAction CreateShuffleAction(IBoardEvent fence, IEnumerable<ShuffleNodeCollection> shuffleCollections) { return Board != null ? new ShuffleAction(Board, fence, shuffleCollections) : (IViewAction)Generic(fence); }
		public IViewAction CreateReverseShuffleDirectionAction(IBoardEvent fence, ShuffleNodeCollection shuffleGroup) { return Generic(fence); }
		public IViewAction CreateAnchorGroupAction(IBoardEvent fence, AnchorGroupParameters parameters) { return Generic(fence); }
		/// <summary>
		/// The auto-match and all three piece lists go to SwapDetonationAction;
		/// childDetonationsModel may arrive as null.
		/// </summary>
		public IDamageAction CreateSwapDetonationAction(IBoardEvent fence, IAutoSwapMatch swapAutoMatch, List<ModelPiece> destroyedPieces, List<ModelPiece> inDesctructiblePieces, List<ModelPiece> childDetonationsModel = null) { return Board != null ? new SwapDetonationAction(Board, fence, swapAutoMatch, destroyedPieces, inDesctructiblePieces, childDetonationsModel) : (IDamageAction)Generic(fence); }
		public IViewAction CreateCellsAction(IBoardEvent fence, IEnumerable<CellAndPosition> cells, ModelCell parentModel) { return Generic(fence); }
		public IViewAction DestroyCellsAction(IBoardEvent fence, IEnumerable<CellAndPieceAndFixture> cells, ModelCell parentModel) { return Generic(fence); }
		public IViewAction SetAccordionState(IBoardEvent fence, ModelFixture accordion, bool stateExpanded) { return Generic(fence); }
		/// <summary>
		/// The spawn, fixture and cell go to FillFixtureAction, which builds the fixture's view in
		/// the cell.
		/// </summary>
		public IViewAction FillFixtureAction(IBoardEvent fence, ISpawnableFixture spawn, ModelFixture fixture, ModelCell at) { return Board != null ? new FillFixtureAction(Board, fence, spawn, fixture, at) : (IViewAction)Generic(fence); }
		public IViewAction GetBoardAction(IBoardEvent fence, IEnumerable<IViewActionTarget> targets, GetBoardStartDelegate onStartAction) { return Generic(fence); }
		/// <summary>
		/// The cell-to-cell map is handed to SwapCellsAction.
		/// </summary>
		public IViewAction SwapCellsAction(IBoardEvent fence, Dictionary<ModelCell, ModelCell> targets) { return Board != null ? new SwapCellsAction(Board, fence, targets) : (IViewAction)Generic(fence); }
		public IViewAction CreateSnakeAnchorAction(IBoardEvent fence, SnakeNodeCollection snake) { return Generic(fence); }
		public IViewAction CreateButtercupCapturePieceAction(IBoardEvent fence, ModelCell buttercupLocation, ButtercupFixture.CaptureDirection captureDirection) { return Generic(fence); }
		public IViewAction CreateCloseButtercupAction(IBoardEvent fence, ModelCell ButtercupLocation) { return Generic(fence); }
		public IViewAction CreateTimeMachineAction(IBoardEvent fence, IEffectPrefab effectPrefab, List<ModelCell> inputCells) { return Generic(fence); }
		/// <summary>
		/// onArrived and onFinish are neither stored nor called here, and neither are spawnPos or
		/// the highlight cells.
		/// </summary>
		public IViewAction CreateBlazingSteedAction(IBoardEvent fence, IEnumerable<ModelCell> blockingCells, IEffectPrefab effectPrefab, bool playerInvoked, Vector3 spawnPos, List<ModelCell> highlightCells, OnArrivedDelegate onArrived, OnFinishDelegate onFinish, bool UberGem) { return Generic(fence); }
		public IViewAction CreateStarwhalAction(IBoardEvent fence, IEnumerable<ModelCell> blockingCells, IEffectPrefab effectPrefab, bool playerInvoked, Vector3 spawnPos, List<ModelCell> highlightCells, OnArrivedDelegate onArrived, OnFinishDelegate onFinish, bool UberGem) { return Generic(fence); }
		public IViewAction CreateButterflyMagnetAction(IBoardEvent fence, float time) { return Generic(fence); }
		/// <summary>
		/// delay is ignored; with a board, the GenericAction finishes in the same pump that starts
		/// it, since ViewAction's default OnStart calls FinishAction.
		/// </summary>
		public IViewAction CreateApplyEffectAction(IBoardEvent fence, ModelCell blockingCell, IEffectPrefab effectPrefab, ChainEvent chain, float delay = 0) { return Generic(fence); }
		public IViewAction CreateRainDeerAction(IBoardEvent fence, IEnumerable<ModelCell> blockingCells, IEffectPrefab effectPrefab, bool playerInvoked, Vector3 spawnPos, List<ModelCell> highlightCells, OnArrivedDelegate onArrived, OnFinishDelegate onFinish, bool UberGem) { return Generic(fence); }
		public IViewAction CreateWildBullAction(IBoardEvent fence, IEnumerable<ModelCell> blockingCells, IEffectPrefab effectPrefab, bool playerInvoked, Vector3 spawnPos, List<ModelCell> highlightCells, OnArrivedDelegate onArrived, OnFinishDelegate onFinish, bool UberGem) { return Generic(fence); }
		public IViewAction CreateExplosionAction(IBoardEvent fence, List<ModelCell> inputCells, IEffectPrefab effectPrefab, float delay = 0) { return Generic(fence); }
		/// <summary>
		/// As with the other boost creators, every argument but the fence is dropped.
		/// </summary>
		public IViewAction CreatePhoenixAction(IBoardEvent fence, IEnumerable<ModelCell> blockingCells, IEffectPrefab effectPrefab, bool playerInvoked, Vector3 spawnPos, List<ModelCell> highlightCells, OnArrivedDelegate onArrived, OnFinishDelegate onFinish, bool UberGem) { return Generic(fence); }
	}
}
