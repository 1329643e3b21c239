/*
 * Receives deep links from the app's plugin layer and turns each one into game actions or events.
 * Start registers URL schemes and a table that maps each command to a method name, then registers
 * this GameObject's name with the plugins. Each handler takes one string, decodes it as a JSON
 * object and reads a few keys. Most handlers send an event through the app's event manager; the
 * grant handler writes straight to the local player's inventory and temporals. Sale links go
 * through PurchaseOffer, which shows an in-progress dialog that the later confirmation dialogs
 * remove.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Bejeweled;
using Endure;

public class DeepLinkController : MonoBehaviour
{
	/// <summary>
	/// Pairs a promo value from a promo link with the partner to record; ProcessAffiliations
	/// compares the promo without regard to case.
	/// </summary>
	[System.Serializable]
	public class DeeplinkPartnerData
	{
		public string promoDeepLinkIdentifier;
		public string partnerIdentifier;
	}

	#region config
	/// <summary>
	/// These three flags are read only in Start, so changing them later has no effect on which
	/// links are handled.
	/// </summary>
	public bool trackLocalNotification = false;
	public bool trackPushNotificaiton = false;
	public bool trackFacebookAppLink = false;

	/// <summary>
	/// Prefab used by every StoreConfirmationDialog.Create call in this class.
	/// </summary>
	public GameObject ConfirmationDialogPrefab;
	public GameObject InProgressPrefab;

	/// <summary>
	/// Every entry whose promo identifier matches is applied, so two entries with the same
	/// identifier mark two partners.
	/// </summary>
	public List<DeeplinkPartnerData> deeplinkablePartners;
	#endregion config

	#region private_members
	/// <summary>
	/// Set by PurchaseOffer and cleared by OnDialogResultDelegate once a store result dialog closes
	/// with anything but Retry.
	/// </summary>
	private GameObject InProgressDialog = null;
	#endregion private_members

	void Start()
	{
		if(trackFacebookAppLink)
		{
			// The app link arrives asynchronously in FacebookAppLinkCallback.
			Facebook.Unity.FB.GetAppLink(FacebookAppLinkCallback);
		}

		// The ext scheme is registered with the flag true, the others with false; the ext scheme
		// carries only the promo command.
		App.Instance.PlugIns.RegisterDeepLinkScheme("bejskies", false);
		App.Instance.PlugIns.RegisterDeepLinkScheme("bejskies-ext", true);

		string[] schemes = new string[1] { "bejskies" };
		string[] promo_schemes = new string[1] { "bejskies-ext" };

		// android notifications can have a scheme of bejskies-android
		// this sets up links with that scheme to behave like any other link does
		schemes = new string[2] { "bejskies", "bejskies-android" };

		// Registering the android scheme lets every command registered on schemes accept it as
		// well.
		App.Instance.PlugIns.RegisterDeepLinkScheme("bejskies-android", false);

		// Handlers are named as strings, so renaming one of these public methods needs the
		// matching string changed here.
		App.Instance.PlugIns.RegisterDeepLinkCommand("facebook", schemes, "HandleFacebookLink");
		App.Instance.PlugIns.RegisterDeepLinkCommand("grant", schemes, "HandleGrantLink");

		// 'sale' is an old draper sale method which requires MTX sales support
		// 'promo' is a new method which is available to open marketing channels
		App.Instance.PlugIns.RegisterDeepLinkCommand("sale", schemes, "HandleSaleDeepLink");
		App.Instance.PlugIns.RegisterDeepLinkCommand("ratetheapp", schemes, "HandleRateTheAppLink");
		App.Instance.PlugIns.RegisterDeepLinkCommand("botd", schemes, "HandleDailyChallengeLink");

		// to effectively NOP so the app doesn't open up
		App.Instance.PlugIns.RegisterDeepLinkCommand("none", schemes, "HandleNoneLink");

		// additional deeplink openers
		App.Instance.PlugIns.RegisterDeepLinkCommand("promo", promo_schemes, "HandlePromoLink");

		// The notification commands exist only when their flags were set before Start ran.
		if (trackLocalNotification)
		{
			App.Instance.PlugIns.RegisterDeepLinkCommand("localNotification", schemes, "HandleLocalNotification");
		}
		
		if (trackPushNotificaiton)
		{
			App.Instance.PlugIns.RegisterDeepLinkCommand("remoteNotification", schemes, "HandleRemoteNotification");
		}
		
		// This tells the plugins to look for deep linking
		App.Instance.PlugIns.RegisterDeepLinkObject(gameObject.name);
	}

	/// <summary>
	/// Exists so the none command resolves to a handler that does nothing.
	/// </summary>
	public void HandleNoneLink(string param)
	{
		// specifically no op
	}

	public void HandlePromoLink(string param)
	{
		//
		// promo deep links look like:
		//
		// "bejskies-ext://promo?promo=xyz"
		//
		// any other parameters are passed along in the event's args
		//

		Dictionary<string, object> promodict = Json.Deserialize(param) as Dictionary<string, object>;
		// Malformed JSON, or JSON that isn't an object, gives null here, so the link is logged and
		// dropped.
		if(promodict == null)
		{
			Debug.LogError(@"Got 'promo' deeplink with no params!");
			return;
		}

		object promoobj;
		// A missing key leaves promoobj null, which the next check treats like a missing
		// parameter.
		promodict.TryGetValue("promo", out promoobj);
		if(promoobj == null)
		{
			Debug.LogError(@"Got 'promo' deeplink without 'promo' param!");
			return;
		}

		string promo = promoobj.ToString();
		// The partner is recorded before the event is sent.
		ProcessAffiliations(promo);

		// After removal args holds only the extra parameters: {"promo":"xyz","src":"mail"} sends
		// promo "xyz" and args {"src":"mail"}. args is the same dictionary object, not a copy.
		promodict.Remove("promo");
		
		App.Instance.EventManager.SendEvent(new Bejeweled.Events.PromoDeepLink() { promo = promo, args = promodict });
	}

	private void ProcessAffiliations(string promotion)
	{
		int count = deeplinkablePartners.Count;
		for(int i = 0; i < count; ++i)
		{
			// OrdinalIgnoreCase lets a promo of "XYZ" match an identifier of "xyz".
			if(string.Equals(promotion, deeplinkablePartners[i].promoDeepLinkIdentifier, System.StringComparison.OrdinalIgnoreCase))
			{
				// The null check sits inside the loop, so each matching entry logs its own error.
				if(PartnerAffiliations.instance == null)
				{
					Debug.LogError(@"Got promo deep link (" + promotion + ") but PartnerAffiliations was null!");
				}
				else
				{
					PartnerAffiliations.instance.AddOrUpdatePartner(deeplinkablePartners[i].partnerIdentifier, true);
				}
			}
		}
	}

	public void HandleLocalNotification(string param)
	{
		// Both category and running must be present; if either is missing, no event is sent.
		Dictionary<string, object> dict = Json.Deserialize(param) as Dictionary<string, object>;
		if (dict != null)
		{
			object category;
			dict.TryGetValue("category", out category);
			object running;
			dict.TryGetValue("running", out running);
			
			if (category == null || running == null)
			{
				return;
			}
			
			bool isRunning = false;
			// If running does not parse, isRunning stays false, so a value such as "yes" or "1"
			// counts as a cold start. "True" and "false" parse in any case.
			bool.TryParse(running.ToString(), out isRunning);
			
			Bejeweled.Events.LocalNotificationAccepted e = new Bejeweled.Events.LocalNotificationAccepted();
			e.category = category.ToString();
			e.coldStart = !isRunning;
			
			App.Instance.EventManager.SendEvent(e);
		}
	}

	/// <summary>
	/// Same key handling as HandleLocalNotification, but it sends a PushNotification event instead.
	/// </summary>
	public void HandleRemoteNotification(string param)
	{
		Dictionary<string, object> dict = Json.Deserialize(param) as Dictionary<string, object>;
		if (dict != null)
		{
			object category;
			dict.TryGetValue("category", out category);
			object running;
			dict.TryGetValue("running", out running);

			
			if (category == null || running == null)
			{
				return;
			}
			
			bool isRunning = false;
			bool.TryParse(running.ToString(), out isRunning);
			
			Bejeweled.Events.PushNotification e = new Bejeweled.Events.PushNotification();
			e.category = category.ToString();
			e.coldStart = !isRunning;
			
			App.Instance.EventManager.SendEvent(e);
		}
	}
	
	public void HandleRateTheAppLink(string param)
	{
		Dictionary<string, object> dict = Json.Deserialize(param) as Dictionary<string, object>;
		if (dict != null)
		{
			object url;
			dict.TryGetValue("url", out url);
			
			if (url == null)
			{
				return;
			}

			// The url value is percent-decoded first, so "%3A" becomes ":".
			string storeUrl = System.Uri.UnescapeDataString(url.ToString());

			// The rating is recorded before the URL check, so it is recorded even when the store
			// URL cannot be opened.
			CopernicusObject.instance.RecordRatedTheGame();

			UnityPlatform.SyneRenUnityPlatform platform = UnityPlatform.StaticUnityPlatform.Get();
			if (platform.CanOpenURL(storeUrl, false) == true)
			{
				platform.OpenURL(storeUrl, false);
			}
		}
	}
	
	public void HandleFacebookLink(string param)
	{
		// Login is tried only when not yet signed in and a login attempt is allowed.
		if (!SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook).IsAuthenticated() &&
			 SocialFactory.CanAttemptSocialNetworkLogin(false))
		{
			StartCoroutine(WaitOneFrameThenLoginCoroutine());
		}
	}
	
	/// <summary>
	/// Runs on this component, so the login never happens if the GameObject is deactivated or
	/// destroyed before the next frame.
	/// </summary>
	IEnumerator WaitOneFrameThenLoginCoroutine()
	{
		yield return null; // Wait one frame
		
		SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook).Login();
	}
	
	// The live hub's daily challenge page: at once on the map, otherwise once the map has loaded.
	public void HandleDailyChallengeLink(string param)
	{
		// Showing at once needs both a navigator in the scene and the map scene to be active;
		// otherwise the page waits for MapLoaded.
		LiveHubNavigator navigator = FindObjectOfType<LiveHubNavigator>();
		if (navigator != null && App.SceneNavigator.IsOnMap)
		{
			navigator.ShowDailyChallenge();
		}
		else
		{
			App.Instance.EventManager.RegisterListenerForEvent<Bejeweled.Events.MapLoaded>(HandleMapLoaded);
		}
	}

	private void HandleMapLoaded(Bejeweled.Events.MapLoaded e)
	{
		// Unregistering first makes each registration fire only once.
		App.Instance.EventManager.UnregisterListenerForEvent<Bejeweled.Events.MapLoaded>(HandleMapLoaded);
		StartCoroutine(ShowDailyChallengeOnFirstFrame());
	}

	IEnumerator ShowDailyChallengeOnFirstFrame()
	{
		// wait for all the map's Start() functions to be called
		yield return null;
		// Re-enters with a null param; if the map still isn't ready, it registers again and waits
		// for the next MapLoaded.
		HandleDailyChallengeLink(null);
	}

	/// <summary>
	/// The event is always sent, even with an empty or unparsable param, and then carries neither
	/// description; if both keys are present, recipe wins over boost.
	/// </summary>
	public void HandleSkylabDeepLink(string param)
	{
		Bejeweled.Events.CraftingDeeplink e = new Bejeweled.Events.CraftingDeeplink();
		if (!string.IsNullOrEmpty(param))
		{
			Dictionary<string, object> dict = Json.Deserialize(param) as Dictionary<string, object>;
			if (dict != null)
			{
				object recipeKeyObj;
				dict.TryGetValue("recipe", out recipeKeyObj);
				object boostKeyObj;
				dict.TryGetValue("boost", out boostKeyObj);
				if (recipeKeyObj != null)
				{
					Bejeweled.Content.RecipeDescription recipeDescription = Bejeweled.Content.GenericContentMap<Bejeweled.Recipes, Bejeweled.Content.RecipeBook, Bejeweled.Content.RecipeDescription>.FromKey(recipeKeyObj.ToString());
					e.recipeDescription = recipeDescription;
				}
				else if (boostKeyObj != null)
				{
					Bejeweled.Content.BoostDescription boostDescription = Bejeweled.Content.GenericContentMap<Bejeweled.Boosts, Bejeweled.Content.BoostList, Bejeweled.Content.BoostDescription>.FromKey(boostKeyObj.ToString());
					e.boostDescription = boostDescription;
				}
			}
		}
		App.Instance.EventManager.SendEvent(e);
	}
	
	// e.g. call url: "bejskies://grant?unlock0=true&item0=minigames&quantity0=1&item1=boost:invalid&quantity1=1#"
	public Dictionary<string, int> HandleGrantLink(string param)
	{
		// Returns null for bad JSON, otherwise a map from item key to the granted quantity or
		// duration multiplier.
		Dictionary<string, object> dict = Json.Deserialize(param) as Dictionary<string, object>;
		if (dict == null)
		{
			return null;
		}
		
		Dictionary<string, int> grantedItems = new Dictionary<string, int>();
		int itemIndex = 0;
		// Indexes are read from 0 upward and stop at the first index missing either key, so with
		// item0, item1 and item3 the item3 entry is never read.
		while (dict.ContainsKey("item" + itemIndex) && dict.ContainsKey("quantity" + itemIndex))
		{
			object itemObj;
			dict.TryGetValue("item" + itemIndex, out itemObj);
			object qtyObj;
			dict.TryGetValue("quantity" + itemIndex, out qtyObj);
			// A null value also ends the loop, and later indexes are skipped.
			if (itemObj == null || qtyObj == null)
			{
				break;
			}
			
			Bejeweled.Content.IContentItem contentItem = ContentItemParser.FromString(itemObj.ToString());
			Bejeweled.Content.InventoryItem iitem = contentItem as Bejeweled.Content.InventoryItem;
			if(iitem != null)
			{
				int qty = 0;
				// An unparsable quantity skips the inventory add, but the unlock check below still
				// runs.
				if(int.TryParse(qtyObj.ToString(), out qty))
				{
					// A key repeated at another index overwrites the returned quantity while the
					// inventory gets both adds: qty 2 then qty 3 adds 5 and returns 3.
					grantedItems[iitem.Key()] = qty;
					App.LocalPlayer.Profile.GetInventory().AddInventory(iitem, qty);
				}

				Bejeweled.Content.IUnlockableItem unlockableItem = iitem as Bejeweled.Content.IUnlockableItem;
				if(unlockableItem != null)
				{
					object unlockObj;
					dict.TryGetValue("unlock" + itemIndex, out unlockObj);
				
					bool shouldUnlock = false;
					// Unlocks only when unlockN parses as true; a missing value or "1" leaves the
					// item locked.
					if(unlockObj != null && bool.TryParse(unlockObj.ToString(), out shouldUnlock) && shouldUnlock == true)
					{
						App.LocalPlayer.Profile.GetInventory().Unlock(unlockableItem);
					}
				}
			}
			
			// Checked separately from the inventory cast; the quantity is a multiplier, so
			// quantity 3 extends by three times the item's default duration.
			Bejeweled.Content.ITemporalItem titem = contentItem as Bejeweled.Content.ITemporalItem;
			int duration = 0;
			if (titem != null &&
			    int.TryParse(qtyObj.ToString(), out duration))
			{
				grantedItems[titem.Key()] = duration;
				Bejeweled.IPlayerTemporals temporals = App.LocalPlayer.Profile.GetTemporals();
				temporals.ExtendBy(titem, titem.DefaultInitialDuration().Multiply(duration));
			}
		
			++itemIndex;
		}
		
		return grantedItems;
	}
	
	public void HandleSaleDeepLink(string param)
	{
		Dictionary<string, object> dict = Json.Deserialize(param) as Dictionary<string, object>;
		if (dict != null)
		{
			object sku;
			dict.TryGetValue("sku", out sku);
			
			if (sku == null)
			{
				return;
			}
			
			Bejeweled.OfferDescription off = Bejeweled.OfferDescription.FromOfferKey((string)sku);
			
			// An unknown offer ends handling with no dialog and no impression event.
			if (off == null)
			{
				return;
			}
			
			// Track Draper de link impression
			App.Instance.EventManager.SendEvent(new Bejeweled.Events.UIBehavior() 
			                                    {Source = "Draper", 
				Subtype = "Draper Sale", 
				Subtype2 = string.Empty, 
				EventType = "Purchase " + off.Key() + " / " + off.CostString()});

			PurchaseOffer(off);
		}
	}

	// A purchase of the offer, its progress and the store's answer shown (the coin store buys here too).
	public void PurchaseOffer(Bejeweled.OfferDescription off)
	{
		// We're going to make a purchase, so check network reachability
		// and Synergy service status
		if (!MTXDecider.GetInstance().IsFakePurchaseLoopEnabled())
		{
			// Check for network connectivity
			if (!App.Instance.PlugIns.IsNetworkReachable())
			{
				// These dialogs get no result callback because no in-progress dialog exists yet.
				// When the fake purchase loop is on, both checks are skipped.
				StoreConfirmationDialog.Create(ConfirmationDialogPrefab,
					StoreConfirmationDialog.Type.FailedWithNoNetwork, null,
					null, null, null, null);
				return;
			}
			
			// Check Synergy service status
			if (NimbleBridge_Network.GetComponent().GetNetworkStatus() != NimbleBridge_Network.NimbleBridge_Network_Status.STATUS_OK)
			{
				StoreConfirmationDialog.Create(ConfirmationDialogPrefab,
					StoreConfirmationDialog.Type.FailedWithNoSynergyService,
				    null, null, null, null, null);
				return;
			}
		}

		// Show dialog with progress indicator.
		InProgressDialog = DialogManager.Instance.ShowDialog(InProgressPrefab, null);
		
		// Exactly one of the three callbacks is expected to answer; each one opens a dialog whose
		// result handler removes the in-progress dialog.
		App.LocalPlayer.Profile.PurchaseOffer(off,
		                                      new Bejeweled.OnOfferDelegate(OnOfferSuccessful),
		                                      new Bejeweled.OnMTXErrorDelegate(OnOfferFailed),
		                                      new Bejeweled.OnOfferDelegate(OnOfferDeferred));
	}
	
	private void OnDialogResultDelegate(StoreConfirmationDialog.Result result)
	{
		// A Retry result keeps the in-progress dialog up; any other result destroys it, and
		// clearing the field makes later calls do nothing.
		if (result != StoreConfirmationDialog.Result.Retry)
		{
			// Remove the "in progress" dialog
			if (InProgressDialog != null)
			{
				Destroy(InProgressDialog);
				InProgressDialog = null;
			}
		}
	}

	/// <summary>
	/// The success dialog is given OnDialogResultDelegate, so closing it removes the in-progress
	/// dialog.
	/// </summary>
	private void OnOfferSuccessful(Bejeweled.IOffer offer)
	{
		// Show success confirmation dialog to the user
		StoreConfirmationDialog.Create(ConfirmationDialogPrefab, 
                       StoreConfirmationDialog.Type.Success,
                       OnDialogResultDelegate,
                       offer,
		               null,
		               null,
		               null);
	}
	
	private void OnOfferFailed(Bejeweled.IOffer offer, int code)
	{
		StoreConfirmationDialog.Type dialogType = StoreConfirmationDialog.Type.FailedWithGeneralError;
		
		// Only these three codes get their own dialog type; every other code shows the general
		// error.
		switch (code)
		{
		case 20003:
			dialogType = StoreConfirmationDialog.Type.FailedWithUserCancellation;
			break;
		case 100:
			dialogType = StoreConfirmationDialog.Type.FailedWithInternalError;
			break;
		case 20000:
			dialogType = StoreConfirmationDialog.Type.FailedWithNoGoogleAccount;
			break;
		default:
			break;
		}
		
		// Show error confirmation dialog to the user
		StoreConfirmationDialog.Create(ConfirmationDialogPrefab, 
                           dialogType,
                           OnDialogResultDelegate,
                           offer,
		                   new Bejeweled.OnOfferDelegate(OnOfferSuccessful),
		                   new Bejeweled.OnMTXErrorDelegate(OnOfferFailed),
		                   new Bejeweled.OnOfferDelegate(OnOfferDeferred));
	}
	
	private void OnOfferDeferred(Bejeweled.IOffer offer)
	{
		// The deferred dialog gets no offer, only the result handler that removes the in-progress
		// dialog.
		StoreConfirmationDialog.Create(ConfirmationDialogPrefab, 
                       StoreConfirmationDialog.Type.PurchaseDeferred,
                       OnDialogResultDelegate,
		               null,
		               null,
		               null,
		               null);
	}
	
	// delegate of type FB.FacebookDelegate<FB.IAppLinkResult>
	private void FacebookAppLinkCallback(Facebook.Unity.IAppLinkResult result)
	{
		// If we got url with request_ids in it, this is Facebook request.
		// So start generating social event now, and no need to do rest of this function
		if( !string.IsNullOrEmpty(result.Url) )
		{
			// Only the query part is searched, and it matches anywhere, so "?request_ids=1,2"
			// sends the event; links without it are ignored.
			string query = new System.Uri(result.Url).Query;
			int currentSectionInd = query.IndexOf("request_ids");
			if( currentSectionInd != -1 )
			{
				Bejeweled.Events.FacebookAppLink ev = new Bejeweled.Events.FacebookAppLink();
				ev.url = result.Url;
				ev.targetUrl = result.TargetUrl;
				ev.reference = result.Ref;
				ev.extras = result.Extras;
				App.Instance.EventManager.SendEvent( ev );
				return;
			}
		}
	}
}
