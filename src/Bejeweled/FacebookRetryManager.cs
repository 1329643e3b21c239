using System.Collections.Generic;
using Facebook.Unity;

namespace Bejeweled
{
	/// <summary>
	/// Graph API queries that are asked again when they fail, up to a few attempts; the last
	/// answer goes to the caller.
	/// </summary>
	public class FacebookRetryManager
	{
		const int Attempts = 3;

		public static readonly FacebookRetryManager instance = new FacebookRetryManager();

		public void QueryUntilSuccess(string path, HttpMethod method, FacebookDelegate<IGraphResult> callback, Dictionary<string, string> formData)
		{
			Query(path, method, callback, formData, Attempts);
		}

		void Query(string path, HttpMethod method, FacebookDelegate<IGraphResult> callback, Dictionary<string, string> formData, int attemptsLeft)
		{
			FB.API(path, method, result => {
				if (!string.IsNullOrEmpty(result.Error) && attemptsLeft > 1)
				{
					Query(path, method, callback, formData, attemptsLeft - 1);
				}
				else if (callback != null)
				{
					callback(result);
				}
			}, formData);
		}
	}
}
