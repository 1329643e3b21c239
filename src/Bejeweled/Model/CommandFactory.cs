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
		private readonly IModelBoard Board;
		private readonly ITransitionFactory Transitions;
		private readonly IEffectFactory Effects;

		public CommandFactory(IModelBoard board, ITransitionFactory transitions, IEffectFactory effects)
		{
			Board = board;
			Transitions = transitions;
			Effects = effects;
		}

		private static ICommand NotYet(string command)
		{
			throw new NotSupportedException(command + " is not written yet");
		}

		public ICommand Fill(List<ModelCell> inputCells) { return new FillCommand(Board, Transitions, Effects, inputCells); }
		public ICommand LastHurrah(List<ModelCell> inputCells) { return new LastHurrahCommand(Board, Transitions, Effects, inputCells); }
		public ICommand Scramble(List<ModelCell> inputCells, List<Descriptor> noScrambleDescriptors, bool playerInvoked, IEffectPrefab effectPrefab, ModelCell centerCell) { return new ScrambleCommand(Board, Transitions, Effects, inputCells, noScrambleDescriptors, Board.Randoms, playerInvoked, effectPrefab, centerCell); }
		public ICommand Swap(ModelCell inputCellA, ModelCell inputCellB, bool rejectIfNoMatch, OnSwapResultDelegate onSwapResult, bool invisibleSwap, bool immediate) { return new SwapCommand(Board, Transitions, Effects, inputCellA, inputCellB, rejectIfNoMatch, onSwapResult, invisibleSwap, immediate); }

		public ICommand DeleteGroup(List<ModelCell> inputCells, IEnumerable<ModelCell> boardCells, bool hammerEffect) { return NotYet("DeleteGroup"); }
		public ICommand DeleteOne(ModelCell inputCell, IEnumerable<ModelCell> boardCells, bool hammerEffect) { return NotYet("DeleteOne"); }
		public ICommand DestroyPiece(ModelCell inputCell, IEnumerable<ModelCell> boardCells) { return NotYet("DestroyPiece"); }
		public ICommand DetonateBomb(ModelCell inputCell, ModelPiece daBomb, IEnumerable<ModelCell> boardCells) { return NotYet("DetonateBomb"); }
		public ICommand AnchorDragGroup(CloudNodeCollection groupCellCollection, CloudNodeAnchor anchor) { return NotYet("AnchorDragGroup"); }
		public ICommand FireCannon(ModelCell inputCell) { return NotYet("FireCannon"); }
		public ICommand LightRocket(ModelCell inputCell) { return NotYet("LightRocket"); }
		public ICommand Place(List<ModelCell> inputCells, ISpawnablePiece piece) { return NotYet("Place"); }
		public ICommand TurnOffGoalToggles(IEnumerable<ModelCell> inputCells) { return NotYet("TurnOffGoalToggles"); }
		public ICommand SetAccordionState(ModelCell accordionFixtureCell, ChainEvent chain) { return NotYet("SetAccordionState"); }
		public ICommand ButtercupCaptureCheck(ModelCell buttercupFixtureCell, IEnumerable<ModelCell> boardCells) { return NotYet("ButtercupCaptureCheck"); }
		public ICommand AppendDescriptor(ModelCell inputCell, Descriptor addedDescriptor) { return NotYet("AppendDescriptor"); }
		public ICommand PlaceFixture(List<ModelCell> inputCells, ISpawnableFixture fixture) { return NotYet("PlaceFixture"); }
		public ICommand DestroyFixturesByDescriptor(Descriptor descriptor) { return NotYet("DestroyFixturesByDescriptor"); }
		public ICommand SetPausedState() { return NotYet("SetPausedState"); }
		public ICommand ReverseShuffleDirection() { return NotYet("ReverseShuffleDirection"); }
		public ICommand GetBoard(IEnumerable<IViewActionTarget> targets, GetBoardStartDelegate onStartAction) { return NotYet("GetBoard"); }
		public ICommand TimeMachine(List<ModelCell> inputCells) { return NotYet("TimeMachine"); }
		public ICommand SwapCellsCommand(List<ModelCell> cells) { return NotYet("SwapCellsCommand"); }
		public ICommand BlazingSteed(IModelGame Game, List<ModelCell> inputCells, List<Descriptor> noScrambleDescriptors, bool playerInvoked) { return NotYet("BlazingSteed"); }
		public ICommand Starwhal(IModelGame Game, List<ModelCell> inputCells, StarwhalParameters data) { return NotYet("Starwhal"); }
		public ICommand ButterflyMagnetCommand(float animationDelay) { return NotYet("ButterflyMagnetCommand"); }
		public ICommand MysteryGem(IModelGame Game, List<ModelCell> inputCells, List<Descriptor> noScrambleDescriptors, List<PowerUpRatio> PowerUpList) { return NotYet("MysteryGem"); }
		public ICommand RotateRocket(ModelFixture rocket) { return NotYet("RotateRocket"); }
		public ICommand RainDeer(IModelGame Game, List<ModelCell> inputCells, bool playerInvoked, List<Descriptor> noRainDescriptors) { return NotYet("RainDeer"); }
		public ICommand Detonator(IModelGame Game, List<Descriptor> meteoDescriptors, List<ModelCell> inputCells) { return NotYet("Detonator"); }
		public ICommand WildBull(IModelGame Game, ModelCell inputCell, IEnumerable<ModelCell> boardCells) { return NotYet("WildBull"); }
		public ICommand PhoenixGem(IModelGame Game, List<ModelCell> inputCells, int gemsToPromote) { return NotYet("PhoenixGem"); }
	}
}
