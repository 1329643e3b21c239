namespace Bejeweled.View
{
	/// <summary>
	/// The base of a view action: it waits for its fence, then shows its part of a change on the
	/// board's view. Its smallest form: with nothing to show yet, it is finished once its fence is.
	/// </summary>
	public class ViewAction : IViewAction
	{
		protected ViewBoard Board;
		protected IBoardEvent Fence;
		private bool Finished;

		public ViewAction(ViewBoard board, IBoardEvent fence)
		{
			Board = board;
			Fence = fence;
		}

		public bool IsReady()
		{
			return Fence == null || Fence.IsFinished();
		}

		public virtual bool IsFinished()
		{
			Finished = Finished || IsReady();
			return Finished;
		}
	}
}
