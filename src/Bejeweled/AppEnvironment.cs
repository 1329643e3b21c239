namespace Bejeweled
{
	// The server environment the app runs against, as the plug-ins report it.
	public static class AppEnvironment
	{
		public enum EnvironmentType
		{
			Stage,
			Live,
		}

		public static EnvironmentType GetEnvironmentType()
		{
			return impl.PlugIns.Instance.GetEnvironmentType();
		}
	}
}
