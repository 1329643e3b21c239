using System.Collections;

namespace LanroNix.DraperClient
{
	// The provider of canvas interstitials: the ad tells it of a click through this action.
	public class DraperNativeCanvasAdProvider
	{
		public delegate void ProviderHandleActionDelegate(Hashtable payload, bool clicked, IAppStoreView appStoreView);
	}
}
