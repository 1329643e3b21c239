/*
 * Holds a queue of view actions and a current action, and finds the action target for a view
 * board.
 */
using System.Collections.Generic;

namespace Bejeweled
{
	public interface IViewActionSource
	{
		List<IViewAction> ActionQueue { get; }

		void PrepareForAction(IViewAction action);

		IViewAction CurrentAction { get; set; }
		IViewActionTarget FindTarget(View.ViewBoard board);
	}
}
