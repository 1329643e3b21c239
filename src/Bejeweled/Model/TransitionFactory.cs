/*
 * Turns each request for a board change into a new transition object: every method passes its
 * input fence and arguments, along with a board, to the constructor of the transition of the same
 * name and returns that transition. The board is the one given at construction for all but the
 * explosion and meteor-strike transitions, which use the board handed to the call. The factory
 * keeps no other state, so each call builds a fresh transition and one instance can serve any
 * number of calls.
 */
using System;
using System.Collections.Generic;
using Bejeweled.Autopilot;
using Bejeweled.Boost;
using Bejeweled.Model.GameElementParameters;
using Bejeweled.Model.Transitions;
using Bejeweled.Model.Ye.Olde.Transitions;
using Bejeweled.View;

namespace Bejeweled.Model
{
	/// <summary>
	/// Makes the board's transitions. The transitions of a plain move (swap, delete, drop and fill,
	/// scramble), of the special gems, the placed pieces and fixtures, fixture damage, rockets, goal
	/// toggles, the board's hold, swapped cells, the meteor, the snake, the conveyors, the Time Machine, the
	/// Mystery Gem, the Starwhal and the explosion are written; asking for one that is not yet
	/// written throws.
	/// </summary>
	public class TransitionFactory : ITransitionFactory
	{
		/// <summary>
		/// Set only by the constructor, so every transition made from it acts on the same board;
		/// DamageFixturesTransition casts it to ModelBoard, so the board given here must be a
		/// ModelBoard for that transition to work.
		/// </summary>
		private readonly IModelBoard Board;

		public TransitionFactory(IModelBoard board)
		{
			Board = board;
		}

		private static T NotYet<T>(string transition)
		{
			throw new NotSupportedException(transition + " is not written yet");
		}

		/// <summary>
		/// rejectIfNoMatch, onSwapResult, invisibleSwap and pieceEffects reach SwapTransition in
		/// that order; pieceEffects defaults to null and is passed on as it is.
		/// </summary>
		public IModelTransition SwapTransition(IBoardEvent inputFence, IEffectFactory effectFactory, List<ModelCell> inputCells, bool rejectIfNoMatch, OnSwapResultDelegate onSwapResult, bool invisibleSwap, bool immediate, List<UnityEngine.GameObject> pieceEffects = null)
		{
			return new SwapTransition(inputFence, Board, effectFactory, inputCells, rejectIfNoMatch, onSwapResult, invisibleSwap, pieceEffects);
		}

		/// <summary>
		/// DeleteGroupTransition scores only when score is above zero, so a score of 0 deletes and
		/// clears the group without adding points.
		/// </summary>
		public IDamageTransition DeleteGroupTransition(IBoardEvent inputFence, List<ModelCell> inputCells, int cascadeNumber, int score, IEffectPrefab effectPrefab)
		{
			return new DeleteGroupTransition(inputFence, Board, inputCells, cascadeNumber, score, effectPrefab);
		}

		/// <summary>
		/// The cascade context comes first here but goes third to the constructor, after the fence
		/// and the board.
		/// </summary>
		public IModelTransition DropGroupTransition(CascadeContext context, IBoardEvent inputFence, List<ModelCell> inputCells)
		{
			return new DropGroupTransition(inputFence, Board, context, inputCells);
		}

		public IModelTransition FillTransition(IBoardEvent inputFence, List<ModelCell> inputCells)
		{
			return new FillTransition(inputFence, Board, inputCells);
		}

		/// <summary>
		/// noScrambleDescriptors, playerInvoked, the effect and centerCell go through unchanged,
		/// with the randoms source the caller gives rather than one held here.
		/// </summary>
		public IModelTransition ScrambleTransition(IBoardEvent inputFence, List<ModelCell> inputCells, IRandoms randoms, List<Descriptor> noScrambleDescriptors, bool playerInvoked, IEffectPrefab effectPrefab, ModelCell centerCell)
		{
			return new ScrambleTransition(inputFence, Board, inputCells, randoms, noScrambleDescriptors, playerInvoked, effectPrefab, centerCell);
		}

		/// <summary>
		/// Uses the board parameter rather than the stored Board, so the explosion acts on
		/// whichever board the caller names.
		/// </summary>
		public IModelTransition ExplosionTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> inputCells, IEffectPrefab effectPrefab)
		{
			return new ExplosionTransition(inputFence, board, inputCells, effectPrefab);
		}

		/// <summary>
		/// CombineIntoTransition deletes every input cell's piece except the one at atLocation,
		/// lets modifyPiece change that piece, adds a descriptor update only when modifyPiece
		/// returns true, and scores only above zero.
		/// </summary>
		public IDamageTransition CombineIntoTransition(IBoardEvent inputFence, List<ModelCell> inputCells, ModelCell atLocation, ModifyPieceDelegate modifyPiece, IEffectPrefab creationEffect, int score)
		{
			return new CombineIntoTransition(inputFence, Board, inputCells, atLocation, modifyPiece, creationEffect, score);
		}

		/// <summary>
		/// childDetonationCells defaults to null and is stored as given; the transition destroys
		/// the piece in every input cell and submits them all as cleared.
		/// </summary>
		public IDamageTransition GemDetonationTransition(IBoardEvent inputFence, ModelCell initiator, ModelPiece detonatorPiece, List<ModelCell> inputCells, IEffectPrefab effectPrefab, IEffectPrefab causeEffectPrefab, Descriptor initiatorColor, int sequenceNumber, int score, List<ModelPiece> childDetonationCells = null)
		{
			return new GemDetonationTransition(inputFence, Board, initiator, detonatorPiece, inputCells, effectPrefab, causeEffectPrefab, initiatorColor, sequenceNumber, score, childDetonationCells);
		}

		/// <summary>
		/// The destroyed cells and the indestructible blocker cells arrive as separate lists;
		/// childDetonationsModel defaults to null and is passed on unchanged.
		/// </summary>
		public IDamageTransition SwapDetonationTransition(IBoardEvent inputFence, IAutoSwapMatch autoSwapMatch, List<ModelCell> destroyedCells, List<ModelCell> inDestructibleDamageBlockerCells, int score, List<ModelPiece> childDetonationsModel = null)
		{
			return new SwapDetonationTransition(inputFence, Board, autoSwapMatch, destroyedCells, inDestructibleDamageBlockerCells, score, childDetonationsModel);
		}

		public IModelTransition DestroyAllPiecesTransition(IBoardEvent inputFence, List<ModelCell> destroyCells) { return NotYet<IModelTransition>("DestroyAllPiecesTransition"); }
		/// <summary>
		/// Each fixture in the cells takes one point of damage, and only those whose damage
		/// callback reports them destroyed are removed from their cells.
		/// </summary>
		public IModelTransition DamageFixturesTransition(IBoardEvent inputFence, List<ModelCell> damagedCells)
		{
			return new DamageFixturesTransition(inputFence, Board, damagedCells);
		}

		/// <summary>
		/// Unlike DamageFixturesTransition, no damage is dealt first: every fixture found in the
		/// cells is listed as destroyed and removed.
		/// </summary>
		public IModelTransition DestroyAllFixturesTransition(IBoardEvent inputFence, List<ModelCell> destroyCells)
		{
			return new DestroyAllFixturesTransition(inputFence, Board, destroyCells);
		}

		/// <summary>
		/// The transition's only input cell is rocketCell; verticals and explosionCells are read
		/// for their pieces, and explosionCells for their fixtures, when its action is made.
		/// </summary>
		public IModelTransition LightRocketTransition(IBoardEvent inputFence, ModelCell rocketCell, ModelFixture rocketFixture, ModelCell explosionCell, List<ModelCell> verticals, List<ModelCell> explosionCells)
		{
			return new LightRocketTransition(inputFence, Board, rocketCell, rocketFixture, explosionCell, verticals, explosionCells);
		}

		/// <summary>
		/// The one spawnable piece goes with all the input cells to a single PlaceTransition.
		/// </summary>
		public IModelTransition PlaceTransition(IBoardEvent inputFence, List<ModelCell> inputCells, ISpawnablePiece piece)
		{
			return new PlaceTransition(inputFence, Board, inputCells, piece);
		}

		public IModelTransition PlaceFixtureTransition(IBoardEvent inputFence, List<ModelCell> inputCells, ISpawnableFixture fixture)
		{
			return new PlaceFixtureTransition(inputFence, Board, inputCells, fixture);
		}

		public IModelTransition TurnOffGoalTogglesTransition(IBoardEvent inputFence, List<ModelCell> cells)
		{
			return new TurnOffGoalTogglesTransition(inputFence, Board, cells);
		}

		/// <summary>
		/// The transition's input cells are all the stored board's active cells, read when it is
		/// built, not the targets.
		/// </summary>
		public IModelTransition GetBoardTransition(IBoardEvent inputFence, IEnumerable<IViewActionTarget> targets, GetBoardStartDelegate onStartAction)
		{
			return new GetBoardTransition(inputFence, Board, targets, onStartAction);
		}

		public IModelTransition SwapCellsTransition(IBoardEvent inputFence, List<ModelCell> inputCells)
		{
			return new SwapCellsTransition(inputFence, Board, inputCells);
		}

		/// <summary>
		/// Uses the board parameter, and each input cell's strike is chained to meteoChain, which
		/// the strike action is also given.
		/// </summary>
		public IModelTransition DetonatorTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> inputCells, ChainEvent meteoChain)
		{
			return new DetonatorTransition(inputFence, board, inputCells, meteoChain);
		}

		/// <summary>
		/// The snake and proposedPosition, a list of integer pairs, go through unchanged.
		/// </summary>
		public IModelTransition SnakeAnchorTransition(IBoardEvent inputFence, SnakeNodeCollection snake, List<KeyValuePair<int, int>> proposedPosition)
		{
			return new SnakeAnchorTransition(inputFence, Board, snake, proposedPosition);
		}

		public IModelTransition MysteryGemTransition(IBoardEvent inputFence, List<ModelCell> inputCells, List<Descriptor> noScrambleDescriptors, List<PowerUpRatio> PowerUpList, IEffectPrefab effectPrefab)
		{
			return new MysteryGemTransition(inputFence, Board, inputCells, noScrambleDescriptors, PowerUpList, effectPrefab);
		}

		public IModelTransition StarwhalTransition(IBoardEvent inputFence, List<ModelCell> inputCells, StarwhalParameters data, IEffectPrefab effectPrefab)
		{
			return new StarwhalTransition(inputFence, Board, inputCells, data, effectPrefab);
		}

		/// <summary>
		/// movementLayer is the only argument beside the fence and the board.
		/// </summary>
		public IModelTransition ShuffleTransition(IBoardEvent inputFence, int movementLayer)
		{
			return new ShuffleTransition(inputFence, Board, movementLayer);
		}

		/// <summary>
		/// Takes one conveyor; ShuffleNodeCollection.Shuffle reads ShuffleDirection again at every
		/// step, so a change to it steers the next shuffle.
		/// </summary>
		public IModelTransition ReverseShuffleDirectionTransition(IBoardEvent inputFence, ShuffleNodeCollection shuffleGroup)
		{
			return new ReverseShuffleDirectionTransition(inputFence, Board, shuffleGroup);
		}

		public IModelTransition TimeMachineTransition(IBoardEvent inputFence, List<ModelCell> inputCells, IEffectPrefab effectPrefab)
		{
			return new TimeMachineTransition(inputFence, Board, inputCells, effectPrefab);
		}

		public IModelTransition AnchorGroupTransition(IBoardEvent inputFence, CloudNodeCollection dragCollection, CloudNodeAnchor anchor) { return NotYet<IModelTransition>("AnchorGroupTransition"); }
		public ICannonTransition FireCannonTransition(IBoardEvent inputFence, ModelCell cannonCell, IEffectFactory effectFactory) { return NotYet<ICannonTransition>("FireCannonTransition"); }
		public IModelTransition SetAccordionTransition(IBoardEvent inputFence, IEffectFactory effectFactory, ModelCell atLocation) { return NotYet<IModelTransition>("SetAccordionTransition"); }
		public IModelTransition ButtercupCaptureCheckTransition(IBoardEvent inputFence, IEffectFactory effectFactory, ModelCell buttercupLocation, IEnumerable<ModelCell> boardCells) { return NotYet<IModelTransition>("ButtercupCaptureCheckTransition"); }
		public IModelTransition ButtercupCapturePiecesTransition(IBoardEvent inputFence, IEffectFactory effectFactory, ModelCell buttercupLocation, IEnumerable<ModelCell> boardCells, IEnumerable<ButtercupFixture.CaptureDirection> directions) { return NotYet<IModelTransition>("ButtercupCapturePiecesTransition"); }
		public IModelTransition AppendDescriptorTransition(IBoardEvent inputFence, List<ModelCell> inputCells, Descriptor addedDescriptor) { return NotYet<IModelTransition>("AppendDescriptorTransition"); }
		public IModelTransition BlazingSteedTransition(IBoardEvent inputFence, List<ModelCell> inputCells, List<Descriptor> noScrambleDescriptors, bool playerInvoked, IEffectPrefab effectPrefab) { return NotYet<IModelTransition>("BlazingSteedTransition"); }
		public IModelTransition ButterflyMagnetTransition(IBoardEvent inputFence, IEffectFactory effectFactory, List<ModelCell> inputCells, float time) { return NotYet<IModelTransition>("ButterflyMagnetTransition"); }
		public IModelTransition RainDeerTransition(IBoardEvent inputFence, List<ModelCell> inputCells, bool playerInvoked, IEffectPrefab effectPrefab, List<Descriptor> noRainDescriptors) { return NotYet<IModelTransition>("RainDeerTransition"); }
		public IModelTransition WildBullTransition(IBoardEvent inputFence, List<ModelCell> inputCells, bool playerInvoked, IEffectPrefab effectPrefab, IEffectFactory effectFactory, ITransitionFactory transitionFactory) { return NotYet<IModelTransition>("WildBullTransition"); }
		public IModelTransition PhoenixGemTransition(IBoardEvent inputFence, List<ModelCell> inputCells, IEffectPrefab effectPrefab, int gemsToPromote) { return NotYet<IModelTransition>("PhoenixGemTransition"); }
	}
}
