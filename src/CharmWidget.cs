using System;
using System.Collections.Generic;
using Bejeweled.Bundles;
using Bejeweled.Content;
using UnityEngine;

// A charm's widget: the charm it shows, by its name, locked until the player has it; a tap shows its
// tooltip over the hub it lies in. It also holds the download of every charm's large
// art, which the boot's AllAssetDownloadController starts and follows: it completes once each charm's
// large concept has come from its bundle, or fails once they have all reported and one did not come.
public class CharmWidget : MonoBehaviour
{
	public UnityEngine.UI.Text NameLabel;
	public GameObject LockedIcon;
	public GameObject TooltipPrefab;
	private CharmDescription charm;

	public static CharmWidget CreateCharmWidget(GameObject prefab, CharmDescription charm, Transform parent)
	{
		CharmWidget widget = Instantiate(prefab, parent, false).GetComponent<CharmWidget>();
		widget.SetCharm(charm);
		return widget;
	}

	public void SetCharm(CharmDescription charmDescription)
	{
		charm = charmDescription;
		Bejeweled.App.Localizer.UpdateTextWithString(NameLabel, charm.Name());
		LockedIcon.SetActive(!Bejeweled.App.LocalPlayer.Profile.GetInventory().IsUnlocked(charm));
	}

	public void ShowTooltip()
	{
		// The rarity of the chests it comes in: the loot table of its set's colour that holds it
		SurpriseLootTableDescription[] lootTables = charm.setDescription.setColor.lootTables;
		int rarity = lootTables.Length - 1;
		while (rarity >= 0 && lootTables[rarity].GetLootFromKey(charm.Key(), true) == null)
		{
			rarity--;
		}
		TooltipDialog tooltip = DialogManager.Instance.ShowDialog(TooltipPrefab, GetComponentInParent<LiveHub>().transform).GetComponent<TooltipDialog>();
		tooltip.AddStringWithTitle(charm.GetTooltipText(rarity), charm.Name());
		// It goes with the hub it lies in, and on a tap on it or beside it (its screen-wide back)
		foreach (UnityEngine.UI.Button button in tooltip.GetComponentsInChildren<UnityEngine.UI.Button>())
		{
			button.onClick.AddListener(() => Destroy(tooltip.gameObject));
		}
	}

	public void SetCharm(string charmName)
	{
		SetCharm(CharmList.instance.ItemsByName[charmName]);
	}

	public void ClearCharm()
	{
		charm = null;
		Bejeweled.App.Localizer.UpdateTextWithString(NameLabel, string.Empty);
	}

	public static event Action OnAllCharmsDownloadComplete;
	public static event Action OnAllCharmsDownloadFailure;

	// The download into the game's bundle manager of this run (a restart makes a new one)
	private static AssetBundleManager allCharmsManager;
	private static Dictionary<string, float> allCharmsProgress;
	private static int allCharmsPending;
	private static bool allCharmsFailed;

	public static bool HasCharmsDownloadHappened()
	{
		return allCharmsProgress != null && allCharmsManager == AssetBundleManager.Instance;
	}

	public static float GetCurrentAllCharmsDownloadProgress()
	{
		if (!HasCharmsDownloadHappened())
		{
			return 0f;
		}
		float sum = 0f;
		foreach (float progress in allCharmsProgress.Values)
		{
			sum += progress;
		}
		return allCharmsProgress.Count == 0 ? 1f : sum / allCharmsProgress.Count;
	}

	public static void DownloadAllCharms()
	{
		allCharmsManager = AssetBundleManager.Instance;
		allCharmsProgress = new Dictionary<string, float>();
		allCharmsFailed = false;
		foreach (CharmDescription charm in CharmList.instance.ItemsByName.Values)
		{
			if (!string.IsNullOrEmpty(charm.largeConceptID))
			{
				allCharmsProgress[charm.largeConceptID] = 0f;
			}
		}
		allCharmsPending = allCharmsProgress.Count;
		if (allCharmsPending == 0 && OnAllCharmsDownloadComplete != null)
		{
			OnAllCharmsDownloadComplete();
		}
		foreach (string conceptID in new List<string>(allCharmsProgress.Keys))
		{
			AssetBundleManager.Instance.LoadAsset<Sprite>(conceptID, OnCharmDownloaded, OnCharmDownloadProgress);
		}
	}

	private static void OnCharmDownloadProgress(string conceptID, float progress)
	{
		allCharmsProgress[conceptID] = progress;
	}

	private static void OnCharmDownloaded(string conceptID, UnityEngine.Object asset)
	{
		allCharmsProgress[conceptID] = 1f;
		allCharmsFailed |= asset == null;
		if (--allCharmsPending > 0)
		{
			return;
		}
		Action done = allCharmsFailed ? OnAllCharmsDownloadFailure : OnAllCharmsDownloadComplete;
		if (done != null)
		{
			done();
		}
	}
}
