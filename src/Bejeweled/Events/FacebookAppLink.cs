using System.Collections.Generic;

namespace Bejeweled.Events
{
	// A Facebook app link with requests opened the game.
	public class FacebookAppLink
	{
		public string url;
		public string targetUrl;
		public string reference;
		public IDictionary<string, object> extras;
	}
}
