/*
 * Creates ICommand objects for board actions, from swaps, fills and group deletes to fixture
 * placement, board reads and the special-gem powers. Most methods take the cells the command acts
 * on, and several also take the whole board's cells as an IEnumerable. Many names pair with an
 * ITransitionFactory method, such as DeleteGroup with DeleteGroupTransition and Fill with
 * FillTransition.
 */
using System.Collections.Generic;
using Bejeweled.Model;
using Bejeweled.Autopilot;
using Bejeweled.Model.GameElementParameters;
using YM.FastMath;
using Bejeweled.Boost;

namespace Bejeweled.Model
{
    public interface ICommandFactory
    {
        /// <summary>
        /// DeleteGroup takes a list of cells and DeleteOne a single cell; both take the board's
        /// cells and a hammerEffect flag.
        /// </summary>
        ICommand DeleteGroup(List<ModelCell> inputCells, IEnumerable<ModelCell> boardCells, bool hammerEffect);
        ICommand DeleteOne(ModelCell inputCell, IEnumerable<ModelCell> boardCells, bool hammerEffect);
        ICommand DestroyPiece(ModelCell inputCell, IEnumerable<ModelCell> boardCells);
        ICommand DetonateBomb(ModelCell inputCell, ModelPiece daBomb, IEnumerable<ModelCell> boardCells);
        ICommand AnchorDragGroup(CloudNodeCollection groupCellCollection, CloudNodeAnchor anchor);
        ICommand Fill(List<ModelCell> inputCells);
        ICommand LastHurrah(List<ModelCell> inputCells);
        ICommand FireCannon(ModelCell inputCell);
        ICommand LightRocket(ModelCell inputCell);
        ICommand Place(List<ModelCell> inputCells, ISpawnablePiece piece);
        /// <summary>
        /// Unlike ScrambleTransition, this takes no IRandoms; IModelBoard.Randoms exposes one.
        /// </summary>
        ICommand Scramble(List<ModelCell> inputCells, List<Descriptor> noScrambleDescriptors, bool playerInvoked, IEffectPrefab effectPrefab, ModelCell centerCell);
        /// <summary>
        /// Takes two cells where SwapTransition takes a list, and shares the rejectIfNoMatch,
        /// onSwapResult, invisibleSwap and immediate arguments with it. OnSwapResultDelegate
        /// reports success, whether a move was consumed, both cells and the cause.
        /// </summary>
        ICommand Swap(ModelCell inputCellA, ModelCell inputCellB, bool rejectIfNoMatch, OnSwapResultDelegate onSwapResult, bool invisibleSwap, bool immediate);
        ICommand TurnOffGoalToggles(IEnumerable<ModelCell> inputCells);
        ICommand SetAccordionState(ModelCell accordionFixtureCell, ChainEvent chain);

        ICommand ButtercupCaptureCheck(ModelCell buttercupFixtureCell, IEnumerable<ModelCell> boardCells);

        ICommand AppendDescriptor(ModelCell inputCell, Descriptor addedDescriptor);
        ICommand PlaceFixture(List<ModelCell> inputCells, ISpawnableFixture fixture);
        ICommand DestroyFixturesByDescriptor(Descriptor descriptor);
        ICommand SetPausedState();
        ICommand ReverseShuffleDirection();

        ICommand GetBoard(IEnumerable<IViewActionTarget> targets, GetBoardStartDelegate onStartAction);

        ICommand TimeMachine(List<ModelCell> inputCells);
        ICommand SwapCellsCommand(List<ModelCell> cells);

        /// <summary>
        /// The special-gem commands from here down take the game itself, except
        /// ButterflyMagnetCommand and RotateRocket, which take only a float delay or a rocket
        /// fixture.
        /// </summary>
        ICommand BlazingSteed(IModelGame Game, List<ModelCell> inputCells, List<Descriptor> noScrambleDescriptors, bool playerInvoked);
        ICommand Starwhal(IModelGame Game,List<ModelCell> inputCells, GameElementParameters.StarwhalParameters data);
        ICommand ButterflyMagnetCommand(float animationDelay);
        ICommand MysteryGem(IModelGame Game, List<ModelCell> inputCells, List<Descriptor> noScrambleDescriptors, List<PowerUpRatio> PowerUpList);
        ICommand RotateRocket(ModelFixture rocket);
        ICommand RainDeer(IModelGame Game, List<ModelCell> inputCells, bool playerInvoked, List<Descriptor> noRainDescriptors);
        ICommand Detonator(IModelGame Game, List<Descriptor> meteoDescriptors, List<ModelCell> inputCells);
        ICommand WildBull(IModelGame Game, ModelCell inputCell, IEnumerable<ModelCell> boardCells);
        /// <summary>
        /// gemsToPromote has the same int type and name as the PhoenixGemTransition parameter.
        /// </summary>
        ICommand PhoenixGem(IModelGame Game, List<ModelCell> inputCells, int gemsToPromote);
    }


}
