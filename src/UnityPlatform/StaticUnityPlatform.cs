namespace UnityPlatform
{
	// The platform the game runs on, one for the whole run.
	public static class StaticUnityPlatform
	{
		private static readonly SyneRenUnityPlatform Platform = new StandaloneUnityPlatform();

		public static SyneRenUnityPlatform Get()
		{
			return Platform;
		}
	}
}
