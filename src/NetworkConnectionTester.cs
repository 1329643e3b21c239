using Bejeweled;

/// <summary>
/// Whether the internet can be reached, as the device's plug-ins report it. A quality-of-service
/// test and an error dialog on failure, which callers may ask for, are not made.
/// </summary>
public static class NetworkConnectionTester
{
	public static bool IsConnectedToInternet(bool doQualityOfServiceTest = false, bool showErrorDialog = false)
	{
		return App.Instance.PlugIns.IsNetworkReachable();
	}
}
