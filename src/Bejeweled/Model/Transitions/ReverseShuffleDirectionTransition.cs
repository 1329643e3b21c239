/*
 * Flips one conveyor group between Forward and Reverse and queues a view action for the flip; no
 * piece moves.
 */
using Bejeweled.Model.Actions;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// A conveyor turns to run the other way.
	/// </summary>
	public class ReverseShuffleDirectionTransition : ModelTransition
	{
		private readonly ShuffleNodeCollection Group;

		public ReverseShuffleDirectionTransition(IBoardEvent inputFence, IModelBoard board, ShuffleNodeCollection shuffleGroup)
			: base(inputFence, board, null)
		{
			Group = shuffleGroup;
		}

		protected override void OnApply()
		{
			Group.ShuffleDirection = Group.ShuffleDirection == EShufflingDirection.Forward ? EShufflingDirection.Reverse : EShufflingDirection.Forward;
			AddAction(ActionFactory.CreateReverseShuffleDirectionAction(InputFence, Group));
		}
	}
}
