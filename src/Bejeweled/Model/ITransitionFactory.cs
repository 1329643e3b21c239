/*
 * Creates model transitions for deletions, detonations, drops, fills, swaps, shuffles, fixture
 * changes and the special-gem effects. Nearly every method takes an IBoardEvent inputFence first;
 * DropGroupTransition puts a CascadeContext before it, and most methods then take the cells
 * involved. Four methods return IDamageTransition, whose result exposes the event that began the
 * damage, and FireCannonTransition returns an ICannonTransition with a destination. The file also
 * declares callbacks for swap results, matches, intercepting created pieces and finished craft
 * goals.
 */
using System.Collections.Generic;
using YM.FastMath;
using UnityEngine;
using Bejeweled.Autopilot;
using Bejeweled.Model.GameElementParameters;
using Bejeweled.Event;
using Bejeweled.Graphics;
using Bejeweled.View;
using Bejeweled.Boost;

namespace Bejeweled.Model
{
    /// <summary>
    /// Shared by ICommandFactory.Swap, IModelBoard.SwapCommandQueued and SwapTransition.
    /// </summary>
    public delegate void OnSwapResultDelegate(bool successful, bool moveConsumed, ModelCell a, ModelCell b, IBoardEvent why);
    public delegate void OnMatchDelegate(IModelBoard board, List<BoardMatch> matchList, int cascadeCount, bool isHyperswap);
    /// <summary>
    /// Receives an ISpawnablePiece and returns one, so a handler can hand back the same piece or a
    /// different one.
    /// </summary>
    public delegate ISpawnablePiece InterceptCreatedPieceDelegate(ISpawnablePiece piece);
    public delegate void OnCraftGoalsComplete();

	public interface ITransitionFactory
	{
        // NOTE: If null is specified for the effect prefab, NO effect will be displayed for pieces that are created as a result of this transition.

        IDamageTransition CombineIntoTransition(IBoardEvent inputFence, List<ModelCell> inputCells, ModelCell atLocation, ModifyPieceDelegate modifyPiece, IEffectPrefab creationEffect, int score );

		IModelTransition DamageFixturesTransition( IBoardEvent inputFence, List<ModelCell> damagedCells );

        IDamageTransition DeleteGroupTransition(IBoardEvent inputFence, List<ModelCell> inputCells, int cascadeNumber, int score, IEffectPrefab effectPrefab);

        IModelTransition DestroyAllFixturesTransition(IBoardEvent inputFence, List<ModelCell> destroyCells);


        IModelTransition DestroyAllPiecesTransition(IBoardEvent inputFence, List<ModelCell> destroyCells);

        IModelTransition AnchorGroupTransition(IBoardEvent inputFence, CloudNodeCollection dragCollection, CloudNodeAnchor anchor);

		/// <summary>
		/// The only method here whose first parameter is a CascadeContext rather than the fence.
		/// </summary>
		IModelTransition DropGroupTransition(CascadeContext context, IBoardEvent inputFence, List<ModelCell> inputCells);

		IModelTransition FillTransition(IBoardEvent inputFence, List<ModelCell> inputCells);

        /// <summary>
        /// childDetonationCells defaults to null and can be omitted.
        /// </summary>
        IDamageTransition GemDetonationTransition(IBoardEvent inputFence, 
            ModelCell initiator, ModelPiece detonatorPiece, List<ModelCell> inputCells,
            IEffectPrefab effectPrefab, IEffectPrefab causeEffectPrefab, 
            Descriptor initiatorColor, int sequenceNumber, int score, List<ModelPiece> childDetonationCells = null);

        IModelTransition LightRocketTransition(IBoardEvent inputFence, ModelCell rocketCell, ModelFixture rocketFixture, ModelCell explosionCell, List<ModelCell> verticals, List<ModelCell> explosionCells);
        /// <summary>
        /// Takes the effect factory directly and returns an ICannonTransition rather than a plain
        /// IModelTransition.
        /// </summary>
        ICannonTransition FireCannonTransition(IBoardEvent inputFence, ModelCell cannonCell, IEffectFactory effectFactory);

		IModelTransition PlaceTransition(IBoardEvent inputFence, List<ModelCell> inputCells, ISpawnablePiece piece);

        /// <summary>
        /// Needs an IRandoms, which ICommandFactory.Scramble does not take; IModelBoard.Randoms
        /// exposes one.
        /// </summary>
        IModelTransition ScrambleTransition(IBoardEvent inputFence, List<ModelCell> inputCells, IRandoms randoms, List<Descriptor> noScrambleDescriptors, bool playerInvoked, IEffectPrefab effectPrefab, ModelCell centerCell);

        /// <summary>
        /// movementLayer is the same int key used by IModelBoard.GetShuffleGroups and
        /// GetAllShuffleMovementLayers.
        /// </summary>
        IModelTransition ShuffleTransition(IBoardEvent inputFence, int movementLayer);

        /// <summary>
        /// Builds damage from an IAutoSwapMatch, as returned by ISwapEvaluator.Evaluate, plus the
        /// destroyed cells and the indestructible blocker cells; childDetonationsModel defaults to
        /// null.
        /// </summary>
        IDamageTransition SwapDetonationTransition(IBoardEvent inputFence,
            IAutoSwapMatch autoSwapMatch,
            List<ModelCell> destroyedCells, List<ModelCell> inDestructibleDamageBlockerCells, 
            int score, List<ModelPiece> childDetonationsModel = null);

        /// <summary>
        /// inputCells is a list here, where ICommandFactory.Swap takes two cells; pieceEffects
        /// defaults to null and holds Unity GameObjects.
        /// </summary>
        IModelTransition SwapTransition(IBoardEvent inputFence, IEffectFactory effectFactory, List<ModelCell> inputCells, bool rejectIfNoMatch, OnSwapResultDelegate onSwapResult, bool invisibleSwap, bool immediate, List<UnityEngine.GameObject> pieceEffects=null);

	    IModelTransition TurnOffGoalTogglesTransition(IBoardEvent inputFence, List<ModelCell> cells);

	    IModelTransition SetAccordionTransition(IBoardEvent inputFence, IEffectFactory effectFactory, ModelCell atLocation);

        IModelTransition ButtercupCaptureCheckTransition(IBoardEvent inputFence, IEffectFactory effectFactory, ModelCell buttercupLocation, IEnumerable<ModelCell> boardCells);
        /// <summary>
        /// Adds capture directions, typed from the view-side ButtercupFixture, to the arguments of
        /// the check variant.
        /// </summary>
        IModelTransition ButtercupCapturePiecesTransition(IBoardEvent inputFence, IEffectFactory effectFactory, ModelCell buttercupLocation, IEnumerable<ModelCell> boardCells, IEnumerable<Bejeweled.View.ButtercupFixture.CaptureDirection> directions);

        IModelTransition AppendDescriptorTransition(IBoardEvent inputFence, List<ModelCell> inputCells, Descriptor addedDescriptor);

        IModelTransition PlaceFixtureTransition(IBoardEvent inputFence, List<ModelCell> inputCells, ISpawnableFixture fixture);

        IModelTransition GetBoardTransition(IBoardEvent inputFence, IEnumerable<IViewActionTarget> targets, GetBoardStartDelegate onStartAction);

	    /// <summary>
	    /// Acts on one ShuffleNodeCollection, the element type that IModelBoard.GetShuffleGroups
	    /// yields.
	    /// </summary>
	    IModelTransition ReverseShuffleDirectionTransition(IBoardEvent inputFence, ShuffleNodeCollection shuffleGroup);

        IModelTransition SwapCellsTransition(IBoardEvent inputFence, List<ModelCell> inputCells);

        IModelTransition SnakeAnchorTransition(IBoardEvent inputFence, SnakeNodeCollection snake, List<KeyValuePair<int, int>> proposedPosition);

        IModelTransition TimeMachineTransition(IBoardEvent inputFence, List<ModelCell> inputCells, IEffectPrefab effectPrefab);

        IModelTransition BlazingSteedTransition(IBoardEvent inputFence, List<ModelCell> inputCells, List<Descriptor> noScrambleDescriptors, bool playerInvoked, IEffectPrefab effectPrefab);

        IModelTransition StarwhalTransition(IBoardEvent inputFence,List<ModelCell> inputCells, StarwhalParameters data, IEffectPrefab effectPrefab);

        /// <summary>
        /// time is a float, the same type as the animationDelay that ButterflyMagnetCommand takes.
        /// </summary>
        IModelTransition ButterflyMagnetTransition(IBoardEvent inputFence, IEffectFactory effectFactory, List<ModelCell> inputCells, float time);

        IModelTransition MysteryGemTransition(IBoardEvent inputFence, List<ModelCell> inputCells, List<Descriptor> noScrambleDescriptors, List<PowerUpRatio> PowerUpList, IEffectPrefab effectPrefab);

        
        IModelTransition RainDeerTransition(IBoardEvent inputFence, List<ModelCell> inputCells, bool playerInvoked, IEffectPrefab effectPrefab, List<Descriptor> noRainDescriptors);

        /// <summary>
        /// Takes the board itself and a ChainEvent, where ICommandFactory.Detonator takes
        /// descriptors instead.
        /// </summary>
        IModelTransition DetonatorTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> inputCells, ChainEvent meteoChain);

        /// <summary>
        /// Receives an ITransitionFactory as an argument, as well as the effect factory.
        /// </summary>
        IModelTransition WildBullTransition(IBoardEvent inputFence, List<ModelCell> inputCells, bool playerInvoked, IEffectPrefab effectPrefab, IEffectFactory effectFactory, ITransitionFactory transitionFactory);

        /// <summary>
        /// Like DetonatorTransition, takes the board directly.
        /// </summary>
        IModelTransition ExplosionTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> inputCells, IEffectPrefab effectPrefab);

        IModelTransition PhoenixGemTransition(IBoardEvent inputFence, List<ModelCell> inputCells, IEffectPrefab effectPrefab, int gemsToPromote);
    }
}
