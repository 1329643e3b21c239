// Stand-in for the Facebook SDK for Unity: the results its calls answer with (an error, or whether
// the user cancelled, and the raw JSON answer).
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

	internal class Result : ILoginResult, IGraphResult, IAppRequestResult
	{
		public string Error { get; private set; }
		public string RawResult { get; private set; }
		public bool Cancelled { get; private set; }

		public Result(string error, bool cancelled)
		{
			Error = error;
			Cancelled = cancelled;
			RawResult = error != null ? "{\"error\":{\"message\":\"" + error + "\"}}" : "{\"cancelled\":true}";
		}
	}
}
