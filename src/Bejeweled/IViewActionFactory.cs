/*
 * Builds the view actions that animate board model changes: falls, spawns, swaps, matches,
 * detonations, shuffles, fixture and cell updates, and creature-style board effects. Every
 * creation method takes an IBoardEvent fence first, followed by the model cells, pieces or
 * fixtures the action works on. Some return narrower interfaces (IFenceAction, IFallAction,
 * ISpawnAction, IDamageAction), the rest plain IViewAction. GenerateRandomSpawn is the one member
 * with no fence and no model input.
 */
using System.Collections;
using System.Collections.Generic;
using Bejeweled.Model;
using Bejeweled.Model.GameElementParameters;
using UnityEngine;

namespace Bejeweled
{
	public interface IViewActionFactory
	{
		/// <summary>
		/// Returns a randomly chosen spawnable piece, the type that CreateFillPieceAction and
		/// CreateSpawnPieceAction accept.
		/// </summary>
		ISpawnablePiece GenerateRandomSpawn();

		/// <summary>
		/// gates defaults to null, so a fence action can be built from the fence event alone.
		/// </summary>
		IFenceAction CreateFenceAction(
			IBoardEvent fence,
			IEnumerable<IBoardEvent> gates = null);

		IFallAction CreateFallAction(
			IBoardEvent fence, 
			FallParameters parameters);
	
		/// <summary>
		/// modelMoveMap is keyed by ModelCell, so each cell maps to at most one piece.
		/// </summary>
		IViewAction CreateReparentAction(
			IBoardEvent fence,
			Dictionary<ModelCell, ModelPiece> modelMoveMap);

		IViewAction CreateFillPieceAction(
			IBoardEvent fence,
			ISpawnablePiece spawn,
			ModelPiece piece,
			ModelCell at);
	
    	/// <summary>
    	/// Takes the same spawn, piece and cell as CreateFillPieceAction plus a SpawnStack count,
    	/// and returns ISpawnAction rather than IViewAction.
    	/// </summary>
    	ISpawnAction CreateSpawnPieceAction(
			IBoardEvent fence,
			ISpawnablePiece spawn,
            ModelPiece piece,
            ModelCell at,
    		int SpawnStack);

		/// <summary>
		/// Takes a cascadeNumber alongside the cells and pieces of the group and an effect prefab.
		/// </summary>
		IDamageAction CreateDeleteGroupAction(
			IBoardEvent fence, 
			IEnumerable<ModelCell> modelCells,
			IEnumerable<ModelPiece> pieces,
			int cascadeNumber,
			IEffectPrefab effectPrefab);
	
		/// <summary>
		/// Damaged and destroyed fixtures are passed as separate sequences.
		/// </summary>
		IViewAction CreateDamageFixturesAction(
			IBoardEvent fence,
			IEnumerable<ModelFixture> damagedFixtures,
			IEnumerable<ModelFixture> destroyedFixtures);

        /// <summary>
        /// invisibleSwap is required, while both per-piece effect GameObjects default to null.
        /// </summary>
        IViewAction CreateSwapAction(
            IBoardEvent fence,
            ModelCell swapeeA, ModelCell swapeeB,
            ModelPiece pieceA, ModelPiece pieceB,
            bool invisibleSwap,
            GameObject pieceAEffect = null, GameObject pieceBEffect = null);

		/// <summary>
		/// Match descriptors and other descriptors are passed separately; releaseCellEarly is true
		/// unless a caller passes false.
		/// </summary>
		IViewAction CreateUpdatePieceDescriptorsAction(
			IBoardEvent fence,
			ModelPiece piece,
			IEnumerable<Descriptor> newMatchDescriptors, 
			IEnumerable<Descriptor> newDescriptors,
			IEffectPrefab effectPrefab, 
			bool releaseCellEarly = true);

		IViewAction CreateUpdateFixtureDescriptorsAction(
			IBoardEvent fence,
			ModelFixture fixture,
			DescriptorSet newDescriptors,
			IEffectPrefab effectPrefab);
	
		/// <summary>
		/// Takes the centre cell, affected cells, spokes, an effect prefab and a cause effect
		/// prefab, the initiating colour descriptor and a sequence number; childDetonations
		/// defaults to null.
		/// </summary>
		IDamageAction CreateGemDetonationAction(
			IBoardEvent fence, 
			ModelCell center,
			ModelPiece detonator, // necessary to cauterize the explosion earlier than child DetonateActions. 
			List<ModelCell> modelCells,
			List<ModelPiece> spokes,
			IEffectPrefab effectPrefab, 
			IEffectPrefab causeEffectPrefab, 
			Descriptor initiatorColor, 
			int sequenceNumber,
			List<ModelPiece> childDetonations = null);

		/// <summary>
		/// The centre cell is passed separately from the scrambled cells, along with a
		/// playerInvoked flag.
		/// </summary>
		IViewAction CreateScrambleAction(
			IBoardEvent fence, 
			IEnumerable<ModelCell> modelCells,
			bool playerInvoked, 
			IEffectPrefab effectPrefab,
			ModelCell centerCell);

		/// <summary>
		/// Takes the grouped cells and pieces plus a single destination cell, toCellHandle.
		/// </summary>
		IDamageAction CreateCombineGroupAction(
			IBoardEvent fence, 
			IEnumerable<ModelCell> modelCells,
			IEnumerable<ModelPiece> pieces,
			ModelCell toCellHandle);
		
		/// <summary>
		/// Keeps the vertical pieces apart from the pieces and fixtures around explosionModelCell.
		/// </summary>
		IViewAction CreateLightRocketAction(
			IBoardEvent fence, 
			ModelFixture rocketModelFixture,
			ModelCell explosionModelCell,
			List<ModelPiece> verticalModelPieces,
			List<ModelPiece> explosionModelPieces,
			List<ModelFixture> explosionFixtures);

		/// <summary>
		/// cannonRecords is an array, while the cannon cell, cannon fixture and fired piece are
		/// single values.
		/// </summary>
		IViewAction CreateFireCannonAction(
			IBoardEvent fence, 
			ModelCell cannonModelCell,
			ModelFixture cannonModelFixture, 
            ModelPiece pieceToFire,
			CannonRecord[] cannonRecords,
			GameObject projectileEffect);

		IViewAction CreateShuffleAction(
			IBoardEvent fence, 
			IEnumerable<ShuffleNodeCollection> shuffleCollections);

		/// <summary>
		/// Works on one shuffle group, where CreateShuffleAction takes several collections.
		/// </summary>
		IViewAction CreateReverseShuffleDirectionAction(
			IBoardEvent fence,
			ShuffleNodeCollection shuffleGroup);

		IViewAction CreateAnchorGroupAction(
			IBoardEvent fence,
			AnchorGroupParameters parameters);
	
		/// <summary>
		/// childDetonationsModel defaults to null, as childDetonations does in
		/// CreateGemDetonationAction; destroyed and indestructible pieces come as separate lists.
		/// </summary>
		IDamageAction CreateSwapDetonationAction(
			IBoardEvent fence, 
			IAutoSwapMatch swapAutoMatch,
			List<ModelPiece> destroyedPieces, 
			List<ModelPiece> inDesctructiblePieces,
			List<ModelPiece> childDetonationsModel = null);

		/// <summary>
		/// Creates cells under parentModel from cell and position pairs.
		/// </summary>
		IViewAction CreateCellsAction(IBoardEvent fence, IEnumerable<CellAndPosition> cells, ModelCell parentModel);

		/// <summary>
		/// Takes cell, piece and fixture triples under parentModel, the counterpart of
		/// CreateCellsAction.
		/// </summary>
		IViewAction DestroyCellsAction(IBoardEvent fence, IEnumerable<CellAndPieceAndFixture> cells, ModelCell parentModel);

		IViewAction SetAccordionState(IBoardEvent fence, ModelFixture accordion, bool stateExpanded);

		IViewAction FillFixtureAction(
			IBoardEvent fence,
			ISpawnableFixture spawn,
			ModelFixture fixture,
			ModelCell at);

		/// <summary>
		/// onStartAction is a GetBoardStartDelegate: it receives the acting view action and a
		/// finish callback and returns a bool.
		/// </summary>
		IViewAction GetBoardAction(IBoardEvent fence, IEnumerable<IViewActionTarget> targets, GetBoardStartDelegate onStartAction);

		/// <summary>
		/// targets is keyed by ModelCell, so each source cell has one target cell.
		/// </summary>
		IViewAction SwapCellsAction(
			IBoardEvent fence,
			Dictionary<ModelCell, ModelCell> targets);

		IViewAction CreateSnakeAnchorAction(
			IBoardEvent fence,
			SnakeNodeCollection snake);

		/// <summary>
		/// The capture direction uses the view type ButtercupFixture.CaptureDirection rather than a
		/// model type.
		/// </summary>
		IViewAction CreateButtercupCapturePieceAction(IBoardEvent fence, ModelCell buttercupLocation, View.ButtercupFixture.CaptureDirection captureDirection);
		
		IViewAction CreateCloseButtercupAction(
			IBoardEvent fence,
			ModelCell ButtercupLocation);

		IViewAction CreateTimeMachineAction(
			IBoardEvent fence,
			IEffectPrefab effectPrefab,
			List<ModelCell> inputCells
			);
		
		/// <summary>
		/// Shares its parameter list with CreateStarwhalAction, CreateRainDeerAction,
		/// CreateWildBullAction and CreatePhoenixAction: blocking cells, an effect, a playerInvoked
		/// flag, a world spawn position, highlight cells, an onArrived callback taking integer x
		/// and y, an onFinish callback and an UberGem flag.
		/// </summary>
		IViewAction CreateBlazingSteedAction(
			IBoardEvent fence,
			IEnumerable<ModelCell> blockingCells,
			IEffectPrefab effectPrefab,
			bool playerInvoked,
			Vector3 spawnPos,
			List<ModelCell> highlightCells,
			OnArrivedDelegate onArrived,
			OnFinishDelegate onFinish,
			bool UberGem
			);
		
		IViewAction CreateStarwhalAction(
			IBoardEvent fence,
			IEnumerable<ModelCell> blockingCells,
			IEffectPrefab effectPrefab,
			bool playerInvoked,
			Vector3 spawnPos, 
			List<ModelCell> highlightCells,
			OnArrivedDelegate onArrived,
			OnFinishDelegate onFinish,
			bool UberGem
			);

		/// <summary>
		/// Takes only a float time besides the fence.
		/// </summary>
		IViewAction CreateButterflyMagnetAction(
			IBoardEvent fence,
			float time
			);

		/// <summary>
		/// Applies to a single blocking cell with a chain event; delay defaults to 0.
		/// </summary>
		IViewAction CreateApplyEffectAction(
			IBoardEvent fence,
			ModelCell blockingCell,
			IEffectPrefab effectPrefab,
			ChainEvent chain,
			float delay = 0);

		IViewAction CreateRainDeerAction(
			IBoardEvent fence, 
			IEnumerable<ModelCell> blockingCells,
			IEffectPrefab effectPrefab,
			bool playerInvoked,
			Vector3 spawnPos,
			List<ModelCell> highlightCells,
			OnArrivedDelegate onArrived,
			OnFinishDelegate onFinish,
			bool UberGem);

		IViewAction CreateWildBullAction(
			IBoardEvent fence,
			IEnumerable<ModelCell> blockingCells,
			IEffectPrefab effectPrefab,
			bool playerInvoked,
			Vector3 spawnPos,
			List<ModelCell> highlightCells,
			OnArrivedDelegate onArrived,
			OnFinishDelegate onFinish,
			bool UberGem);

		/// <summary>
		/// delay defaults to 0, as in CreateApplyEffectAction.
		/// </summary>
		IViewAction CreateExplosionAction(
			IBoardEvent fence, 
			List<ModelCell> inputCells,
			IEffectPrefab effectPrefab,
			float delay = 0);

		IViewAction CreatePhoenixAction(
			IBoardEvent fence, 
			IEnumerable<ModelCell> blockingCells,
			IEffectPrefab effectPrefab,
			bool playerInvoked, 
			Vector3 spawnPos, 
			List<ModelCell> highlightCells,
			OnArrivedDelegate onArrived,
			OnFinishDelegate onFinish,
			bool UberGem);
	}
}
