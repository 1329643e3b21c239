namespace Bejeweled
{
	/// <summary>
	/// A bling action that tells someone when its turn comes.
	/// </summary>
	public class GenericBlingAction : ViewBlingAction
	{
		public delegate void WhoTheHellToNotifyDelegate();

		public GenericBlingAction(IBoardEvent fence) : base(fence)
		{
		}
	}
}
