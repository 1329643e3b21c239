using System.Collections.Generic;
using Bejeweled.Model.Actions;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// Holds the whole board for the view's targets while they act (a drag of the snake).
	/// </summary>
	public class GetBoardTransition : ModelTransition
	{
		private readonly IEnumerable<IViewActionTarget> Targets;
		private readonly GetBoardStartDelegate OnStartAction;

		public GetBoardTransition(IBoardEvent inputFence, IModelBoard board, IEnumerable<IViewActionTarget> targets, GetBoardStartDelegate onStartAction)
			: base(inputFence, board, board.CellCollection().ActiveCells())
		{
			Targets = targets;
			OnStartAction = onStartAction;
		}

		protected override void OnApply()
		{
			AddAction(ActionFactory.GetBoardAction(InputFence, Targets, OnStartAction));
		}
	}
}
