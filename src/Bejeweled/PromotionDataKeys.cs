/*
 * Internal constant keys for promotion data fields: icon, interstitial, app store and
 * click-through URLs, a URI scheme, a grant link, an untimed flag and offer length.
 */
namespace Bejeweled
{
	using UnityEngine;
	
	internal static class PromotionDataKeys
	{
		public const string IconURLKey = "iconURL";
		public const string InterstitialURLKey = "adURL";
		public const string AppStoreURLKey = "appStoreURL";
		public const string UriSchemeKey = "appURIScheme";
		public const string GrantLinkKey = "grantLink";
		public const string ClickThroughKey = "clickThroughURL";
		public const string UntimedOffer = "untimed";
		public const string OfferLength ="offerLength";
		
		//These are for Ads MiniTicker
		public const string OfferKey ="key";
		/// <summary>
		/// Belongs with OfferKey under the Ads MiniTicker heading above.
		/// </summary>
		public const string AdID = "id"; 

	}
}
