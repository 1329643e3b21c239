// Stand-in for the Facebook SDK for Unity: the access token of the logged-in user. Nobody logs in
// here, so there is never a current one.
using System.Collections.Generic;

namespace Facebook.Unity
{
	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; private set; }

		public string TokenString { get; private set; }
		public string UserId { get; private set; }
		public IEnumerable<string> Permissions { get; private set; }
	}
}
