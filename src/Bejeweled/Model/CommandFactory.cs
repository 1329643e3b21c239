/*
 * Builds the board's commands without applying them. Each method wraps its arguments in a new
 * command, together with the board, transition factory and effect factory given to the
 * constructor. Commands driven by the game, such as Starwhal, MysteryGem, RainDeer, Detonator,
 * WildBull and PhoenixGem, also get the game as their first argument. Several methods call NotYet
 * instead, so asking for those commands throws NotSupportedException with the command's name
 * rather than returning a command.
 */
using System;
using System.Collections.Generic;
using Bejeweled.Autopilot;
using Bejeweled.Boost;
using Bejeweled.Model.Commands;
using Bejeweled.Model.GameElementParameters;

namespace Bejeweled.Model
{
	/// <summary>
	/// Makes the board's commands, each with the board, its transition factory and the effects. Asking
	/// for a command that is not yet written throws.
	/// </summary>
	public class CommandFactory : ICommandFactory
	{
		/// <summary>
		/// These three are set once in the constructor and shared by every command this factory
		/// creates.
		/// </summary>
		private readonly IModelBoard Board;
		private readonly ITransitionFactory Transitions;
		private readonly IEffectFactory Effects;

		public CommandFactory(IModelBoard board, ITransitionFactory transitions, IEffectFactory effects)
		{
			Board = board;
			Transitions = transitions;
			Effects = effects;
		}

		/// <summary>
		/// Declared to return ICommand so that stub methods can write return NotYet(...); it never
		/// returns, because it always throws.
		/// </summary>
		private static ICommand NotYet(string command)
		{
			throw new NotSupportedException(command + " is not written yet");
		}

		public ICommand Fill(List<ModelCell> inputCells) { return new FillCommand(Board, Transitions, Effects, inputCells); }
		public ICommand LastHurrah(List<ModelCell> inputCells) { return new LastHurrahCommand(Board, Transitions, Effects, inputCells); }
		/// <summary>
		/// Scramble is given the board's Randoms, so the order of its shuffle follows the board's
		/// random source.
		/// </summary>
		public ICommand Scramble(List<ModelCell> inputCells, List<Descriptor> noScrambleDescriptors, bool playerInvoked, IEffectPrefab effectPrefab, ModelCell centerCell) { return new ScrambleCommand(Board, Transitions, Effects, inputCells, noScrambleDescriptors, Board.Randoms, playerInvoked, effectPrefab, centerCell); }
		/// <summary>
		/// Swap only forwards its flags and callback; SwapCommand decides what rejectIfNoMatch,
		/// invisibleSwap and immediate mean.
		/// </summary>
		public ICommand Swap(ModelCell inputCellA, ModelCell inputCellB, bool rejectIfNoMatch, OnSwapResultDelegate onSwapResult, bool invisibleSwap, bool immediate) { return new SwapCommand(Board, Transitions, Effects, inputCellA, inputCellB, rejectIfNoMatch, onSwapResult, invisibleSwap, immediate); }

		public ICommand DeleteGroup(List<ModelCell> inputCells, IEnumerable<ModelCell> boardCells, bool hammerEffect) { return NotYet("DeleteGroup"); }
		/// <summary>
		/// The boardCells argument is not passed on. The command gets only the input cell and the
		/// hammer flag.
		/// </summary>
		public ICommand DeleteOne(ModelCell inputCell, IEnumerable<ModelCell> boardCells, bool hammerEffect) { return new DeleteOneCommand(Board, Transitions, Effects, inputCell, hammerEffect); }
		public ICommand DestroyPiece(ModelCell inputCell, IEnumerable<ModelCell> boardCells) { return NotYet("DestroyPiece"); }
		public ICommand DetonateBomb(ModelCell inputCell, ModelPiece daBomb, IEnumerable<ModelCell> boardCells) { return NotYet("DetonateBomb"); }
		public ICommand AnchorDragGroup(CloudNodeCollection groupCellCollection, CloudNodeAnchor anchor) { return NotYet("AnchorDragGroup"); }
		public ICommand FireCannon(ModelCell inputCell) { return new FireCannonCommand(Board, Transitions, Effects, inputCell); }
		public ICommand LightRocket(ModelCell inputCell) { return new LightRocketCommand(Board, Transitions, Effects, inputCell); }
		public ICommand Place(List<ModelCell> inputCells, ISpawnablePiece piece) { return new PlaceCommand(Board, Transitions, Effects, inputCells, piece); }
		public ICommand TurnOffGoalToggles(IEnumerable<ModelCell> inputCells) { return new TurnOffGoalTogglesCommand(Board, Transitions, Effects, inputCells); }
		public ICommand SetAccordionState(ModelCell accordionFixtureCell, ChainEvent chain) { return new SetAccordionStateCommand(Board, Transitions, Effects, accordionFixtureCell, chain); }
		public ICommand ButtercupCaptureCheck(ModelCell buttercupFixtureCell, IEnumerable<ModelCell> boardCells) { return NotYet("ButtercupCaptureCheck"); }
		public ICommand AppendDescriptor(ModelCell inputCell, Descriptor addedDescriptor) { return NotYet("AppendDescriptor"); }
		public ICommand PlaceFixture(List<ModelCell> inputCells, ISpawnableFixture fixture) { return new PlaceFixtureCommand(Board, Transitions, Effects, inputCells, fixture); }
		public ICommand DestroyFixturesByDescriptor(Descriptor descriptor) { return NotYet("DestroyFixturesByDescriptor"); }
		public ICommand SetPausedState() { return new SetPausedStateCommand(Board, Transitions, Effects); }
		public ICommand ReverseShuffleDirection() { return new ReverseShuffleDirectionCommand(Board, Transitions, Effects); }
		public ICommand GetBoard(IEnumerable<IViewActionTarget> targets, GetBoardStartDelegate onStartAction) { return new GetBoardCommand(Board, Transitions, Effects, targets, onStartAction); }
		public ICommand TimeMachine(List<ModelCell> inputCells) { return new TimeMachineCommand(Board, Transitions, Effects, inputCells); }
		/// <summary>
		/// The method has the same name as the command class it creates.
		/// </summary>
		public ICommand SwapCellsCommand(List<ModelCell> cells) { return new SwapCellsCommand(Board, Transitions, Effects, cells); }
		public ICommand BlazingSteed(IModelGame Game, List<ModelCell> inputCells, List<Descriptor> noScrambleDescriptors, bool playerInvoked) { return NotYet("BlazingSteed"); }
		public ICommand Starwhal(IModelGame Game, List<ModelCell> inputCells, StarwhalParameters data) { return new StarwhalCommand(Game, Board, Transitions, Effects, inputCells, data); }
		public ICommand ButterflyMagnetCommand(float animationDelay) { return NotYet("ButterflyMagnetCommand"); }
		public ICommand MysteryGem(IModelGame Game, List<ModelCell> inputCells, List<Descriptor> noScrambleDescriptors, List<PowerUpRatio> PowerUpList) { return new MysteryGemCommand(Game, Board, Transitions, Effects, inputCells, noScrambleDescriptors, PowerUpList); }
		public ICommand RotateRocket(ModelFixture rocket) { return new RotateRocketCommand(Board, Transitions, Effects, rocket); }
		public ICommand RainDeer(IModelGame Game, List<ModelCell> inputCells, bool playerInvoked, List<Descriptor> noRainDescriptors) { return new RainDeerCommand(Game, Board, Transitions, Effects, inputCells, playerInvoked, noRainDescriptors); }
		public ICommand Detonator(IModelGame Game, List<Descriptor> meteoDescriptors, List<ModelCell> inputCells) { return new DetonatorCommand(Game, Board, Transitions, Effects, meteoDescriptors, inputCells); }
		/// <summary>
		/// The boardCells argument is ignored here, and the command's last argument is always true.
		/// </summary>
		public ICommand WildBull(IModelGame Game, ModelCell inputCell, IEnumerable<ModelCell> boardCells) { return new WildBullCommand(Game, Board, Transitions, Effects, inputCell, true); }
		public ICommand PhoenixGem(IModelGame Game, List<ModelCell> inputCells, int gemsToPromote) { return new PhoenixGemCommand(Game, Board, Transitions, Effects, inputCells, gemsToPromote); }
	}
}
