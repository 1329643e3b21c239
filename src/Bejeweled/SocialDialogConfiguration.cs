namespace Bejeweled
{
	/// <summary>
	/// What a social network's dialog is to show: the network it is for.
	/// </summary>
	public class SocialDialogConfiguration
	{
		public SocialNetwork network;
	}
}
