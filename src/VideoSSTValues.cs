/// <summary>
/// The keys of the server-side tunables for rewarded videos, which differ for players who have
/// spent money.
/// </summary>
public static class VideoSSTValues
{
	public static string CreateSSTKey(bool isSpender, string key)
	{
		return (isSpender ? "spender_" : "nonspender_") + key;
	}
}
