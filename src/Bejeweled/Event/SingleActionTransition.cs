using System.Collections.Generic;
using Bejeweled.Model;
using Bejeweled.Model.Actions;

namespace Bejeweled.Event
{
	/// <summary>
	/// A transition shown by one view action, which it sets when it applies.
	/// </summary>
	public abstract class SingleActionTransition : ModelTransition
	{
		protected SingleActionTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> inputCells)
			: base(inputFence, board, inputCells)
		{
		}

		protected void SetAction(IViewAction action)
		{
			AddAction(action);
		}
	}
}
