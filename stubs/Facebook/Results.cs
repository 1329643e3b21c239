// Stand-in for the Facebook SDK for Unity: the results its calls answer with (an error, or whether
// the user cancelled, and the raw JSON answer; no app link).
namespace Facebook.Unity
{
	public interface IResult
	{
		string Error { get; }
		string RawResult { get; }
		bool Cancelled { get; }
	}

	public interface ILoginResult : IResult
	{
	}

	public interface IGraphResult : IResult
	{
	}

	public interface IAppRequestResult : IResult
	{
	}

	public interface IAppLinkResult : IResult
	{
		string Url { get; }
		string TargetUrl { get; }
		string Ref { get; }
		System.Collections.Generic.IDictionary<string, object> Extras { get; }
	}

	internal class Result : ILoginResult, IGraphResult, IAppRequestResult, IAppLinkResult
	{
		public string Error { get; private set; }
		public string RawResult { get; private set; }
		public bool Cancelled { get; private set; }
		// No app link opened the game.
		public string Url { get { return string.Empty; } }
		public string TargetUrl { get { return string.Empty; } }
		public string Ref { get { return string.Empty; } }
		public System.Collections.Generic.IDictionary<string, object> Extras { get { return null; } }

		public Result(string error, bool cancelled)
		{
			Error = error;
			Cancelled = cancelled;
			RawResult = error != null ? "{\"error\":{\"message\":\"" + error + "\"}}" : "{\"cancelled\":true}";
		}
	}
}
