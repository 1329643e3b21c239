// Stand-in for the Facebook SDK for Unity (Facebook.Unity.FB): there is no Facebook here. It
// initializes, but nobody is ever logged in: a login attempt is cancelled, the Graph API answers
// that an access token is needed (so no profile and no friends), and a request dialog is cancelled.
// Callbacks come on the next frame, as the SDK's would.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod
	{
		GET,
		POST,
		DELETE
	}

	public enum OGActionType
	{
		SEND,
		ASKFOR,
		TURN
	}

	public static class FB
	{
		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		public static void Init(string appId, bool cookie, bool logging, bool status, bool xfbml, bool frictionlessRequests, InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse)
		{
			IsInitialized = true;
			if (onInitComplete != null) Engine.Post(() => onInitComplete());
		}

		public static void ActivateApp()
		{
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			Answer(callback, new Result(null, true));
		}

		public static void LogOut()
		{
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData)
		{
			Answer(callback, new Result("An active access token must be used to query information about the current user.", false));
		}

		public static void AppRequest(string message, OGActionType actionType, string objectId, IEnumerable<string> to, string data, string title, FacebookDelegate<IAppRequestResult> callback)
		{
			Answer(callback, new Result(null, true));
		}

		public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds, int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback)
		{
			Answer(callback, new Result(null, true));
		}

		public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
		{
			Answer(callback, new Result(null, false));
		}

		private static void Answer<T>(FacebookDelegate<T> callback, T result) where T : IResult
		{
			if (callback != null) Engine.Post(() => callback(result));
		}
	}
}
