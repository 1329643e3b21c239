// Stand-in for the Google Mobile Ads Unity plug-in's request and event types that the plug-in's own
// files in src/GoogleMobileAds name (no member of them is used); nothing here loads an ad.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }
}
