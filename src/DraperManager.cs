using System.Collections;
using System.Collections.Generic;
using LanroNix.DraperClient;
using UnityEngine;

// The game's Draper ads: the Draper service names the ad a placement shows (its payload's "type"),
// the provider of that type makes it, and it is shown.
public class DraperManager : MonoBehaviour
{
	public static DraperManager instance { get; private set; }

	private readonly Dictionary<string, IAdProvider> Providers = new Dictionary<string, IAdProvider>();

	private void Awake()
	{
		instance = this;
		AddProvider(NullAdProvider.Instance);
		AddProvider(gameObject.AddComponent<RateMyAppForIOSAdProvider>());
	}

	private void AddProvider(IAdProvider provider)
	{
		Providers[provider.AdType] = provider;
	}

	// onCompleted (may be null) hears whether the ad was clicked. The map passes an empty context and
	// true for the game start; nothing in the code tells what the flag changes, and nothing here reads it.
	public void ShowPlacement(string placement, string context, ShowCompletedDelegate onCompleted, bool flag)
	{
		Hashtable payload = DraperService.GetPlacement(placement);
		Providers[(string)payload["type"]].CreateAd(payload, ad => ad.Show(clicked => {
			Debug.Log("DraperManager: " + placement + " ad done, clicked: " + clicked);
			if (onCompleted != null) onCompleted(clicked);
		}));
	}

	private void OnDestroy()
	{
		if (instance == this) instance = null;
	}
}
