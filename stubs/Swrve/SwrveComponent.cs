// Stand-in for the Swrve Unity SDK's SwrveComponent and SDK object (analytics and A/B tests): there is
// no Swrve server here, so its resource manager never gets the user's resources.
using Swrve.ResourceManager;

namespace Swrve
{
	public class SwrveComponent
	{
		private static readonly SwrveComponent s_Instance = new SwrveComponent();

		public static SwrveComponent Instance { get { return s_Instance; } }

		public SwrveSDK SDK { get; private set; }

		private SwrveComponent() { SDK = new SwrveSDK(); }
	}

	public class SwrveSDK
	{
		public SwrveResourceManager ResourceManager { get; private set; }

		public SwrveSDK() { ResourceManager = new SwrveResourceManager(); }
	}
}
