namespace Bejeweled
{
	/// <summary>
	/// A view action that only dresses the board (score, goals, limits, win, loss...): it waits for its
	/// fence, and with no view to show it on it is finished then.
	/// </summary>
	public class ViewBlingAction : IViewAction
	{
		protected readonly IBoardEvent Fence;

		public ViewBlingAction(IBoardEvent fence)
		{
			Fence = fence;
		}

		public bool IsReady()
		{
			return Fence == null || Fence.IsFinished();
		}

		public virtual bool IsFinished()
		{
			return IsReady();
		}
	}
}
