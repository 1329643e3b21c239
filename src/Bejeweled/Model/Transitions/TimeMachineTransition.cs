/*
 * Steps every conveyor group on every movement layer one step backward. It then queues the Time
 * Machine effect and marks the connectivity and the moved cells dirty.
 */
using System.Collections.Generic;
using Bejeweled.Model.Actions;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// The Time Machine turns the board's clock back a move: every conveyor takes its last step back.
	/// </summary>
	public class TimeMachineTransition : ModelTransition
	{
		private readonly IEffectPrefab EffectPrefab;

		public TimeMachineTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> inputCells, IEffectPrefab effectPrefab)
			: base(inputFence, board, inputCells)
		{
			EffectPrefab = effectPrefab;
		}

		protected override void OnApply()
		{
			var moved = new List<ModelCell>();
			foreach (int layer in Board.GetAllShuffleMovementLayers()) {
				foreach (ShuffleNodeCollection group in Board.GetShuffleGroups(layer)) {
					EShufflingDirection direction = group.ShuffleDirection;
					// The direction is flipped, one step is taken, and then the direction is
					// restored. A Forward group therefore takes one Reverse step and is still
					// Forward afterwards.
					group.ShuffleDirection = direction == EShufflingDirection.Forward ? EShufflingDirection.Reverse : EShufflingDirection.Forward;
					group.Shuffle();
					group.ShuffleDirection = direction;
				}
				// All conveyor cells of each layer go into moved and are submitted as dirty, while
				// the effect action gets only InputCells.
				moved.AddRange(Board.GetShuffleGroupsCells(layer));
			}
			AddAction(ActionFactory.CreateTimeMachineAction(InputFence, EffectPrefab, InputCells));
			Board.DirtyConnectivity(this);
			Board.SubmitDirtyCells(moved);
		}
	}
}
