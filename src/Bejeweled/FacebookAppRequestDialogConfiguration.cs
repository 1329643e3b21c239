namespace Bejeweled
{
	/// <summary>
	/// A Facebook request dialog (an ask or a send to friends, or the friend selector): its kind and
	/// texts, the recipients or suggested friends, and the call that gets its outcome.
	/// </summary>
	public class FacebookAppRequestDialogConfiguration : SocialDialogConfiguration
	{
		public SocialDialogBuilder.Configurations config;
		public string message;
		public bool isRequest;
		public string objectID;
		public string[] recipients;
		public string data;
		public string title;
		public SocialDialogCallback callback;
		public string[] suggests;
	}
}
