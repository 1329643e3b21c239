/*
 * Shows a cross-promotion in the UI, driven by an ad description loaded as a hashtable.
 * OnAdJSONLoaded pulls the asset and link fields from that hashtable and starts the asset load.
 * The stored scheme and store link are then used to label metrics events and to pick where a
 * click-through goes.
 */
using UnityEngine;
using System.Collections;
using Endure;

namespace Bejeweled
{	
	/// <summary>
	/// UI component that will display associated cross-promotional material
	/// </summary>
	public sealed class CrossPromotion : Promotion 
	{
		private string promoAppURL;
		private string promoURIScheme;
		
		public CrossPromotion () {}
		
		
		public override void OnAdJSONLoaded(Hashtable result)
		{
			if(result != null)
			{
				string iconURL = TryGetString("iconURL", result);
				string adURL = TryGetString("adURL", result);
				promoAppURL = TryGetString("appStoreURL", result);
				promoURIScheme = TryGetString("appURIScheme", result);
				adID = TryGetString("id", result);

				// Assets load only when all four fields are non-empty; any missing field, or a
				// null result, loads with null URLs instead, while adID is still taken from the
				// hashtable.
				if (!string.IsNullOrEmpty(iconURL) && !string.IsNullOrEmpty(adURL) && !string.IsNullOrEmpty(promoAppURL) && !string.IsNullOrEmpty(promoURIScheme))
				{
					StartCoroutine(LoadPromoAssetsCoroutine(iconURL, adURL));
				}
				else
				{
					StartCoroutine(LoadPromoAssetsCoroutine(null, null));
				}
			}
			else
			{
				StartCoroutine(LoadPromoAssetsCoroutine(null, null));
			}
		}

		public override void ReportEventToMetrics(string eventType)
		{
			// promoURIScheme stays null here until OnAdJSONLoaded has run with a non-null result.
			CopernicusObject.instance.ReportUIBehavior("Map", "xPromoButton", promoURIScheme, eventType);
		}
		
		public override void HandleInterstitialClickThrough()
		{	
			var unityPlatform = UnityPlatform.StaticUnityPlatform.Get();
			// The promoted scheme is opened when the platform reports it can handle it; otherwise
			// the store URL is opened, and in both cases the base click-through handling runs
			// afterwards.
			if (unityPlatform.CanOpenURL(promoURIScheme, true))
			{
				unityPlatform.OpenURL(promoURIScheme, true);
			}
			else
			{
				UnityPlatform.StaticUnityPlatform.Get().OpenURL(promoAppURL, false);
			}
			
			base.HandleInterstitialClickThrough();
		}
	}
}
