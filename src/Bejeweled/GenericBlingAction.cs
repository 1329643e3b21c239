namespace Bejeweled
{
	/// <summary>
	/// A bling action that tells someone when its turn comes: once, when its fence is finished.
	/// </summary>
	public class GenericBlingAction : ViewBlingAction
	{
		public delegate void WhoTheHellToNotifyDelegate();

		private WhoTheHellToNotifyDelegate WhoToNotify;

		public GenericBlingAction(IBoardEvent fence, WhoTheHellToNotifyDelegate whoToNotify = null) : base(fence)
		{
			WhoToNotify = whoToNotify;
		}

		public override bool IsFinished()
		{
			if (IsReady() && WhoToNotify != null) {
				WhoTheHellToNotifyDelegate notify = WhoToNotify;
				WhoToNotify = null;
				notify();
			}
			return IsReady();
		}
	}
}
