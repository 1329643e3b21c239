/*
 * Drives the map button that opens the multi-page hub dialog, and the single badge that says
 * something in it needs attention. Refresh recomputes five independent checks and shows the badge
 * if any is true. It is rerun from the game events subscribed in Start, and those subscriptions
 * are removed in OnDestroy. A click opens the hub either at a page stored earlier by
 * SetOpeningPage or at the first page whose check is true. The open dialog's LiveHub is cached so
 * later requests turn its page instead of opening a second dialog, and the cache is cleared when
 * the last dialog closes.
 */
using UnityEngine;
using System.Collections;
using Bejeweled.Meta;
using Bejeweled.Meta.Saga;
using UnityEngine.UI;
using Bejeweled;
using Bejeweled.Content;
using Bejeweled.Ui;
using System.Collections.Generic;
using Bejeweled.Localization;
using Bejeweled.Events;
using Bejeweled.Ads;
using Bejeweled.Sessions;

public class MessagesWidget : MonoBehaviour 
{
	public Button button;
	public GameObject cellPrefab;
	public Image notificationBadge;
	public GameObject messagesDialogPrefab;
	public int chickenPageIndex;
	public int dailyChallengePageIndex;
	bool relaunchOnMapLoad = false;
	protected LiveHub liveHub;
	/// <summary>
	/// Page chosen by SetOpeningPage for the next click while the hub is closed; -1 means none, so
	/// the click falls back to the first page with a notification.
	/// </summary>
	int openingPage = -1;

    void Start()
	{ 
        button.onClick.AddListener(HandleClick); 
		DailyTimer.OnTimerComplete += Refresh;
		SurpriseChickenDialog.chickenDialogClosed += Refresh;
		FacebookRequestManager.instance.OnDataLoaded += Refresh;
		App.LocalPlayer.Profile.GetInventory().OnInventoryItemUnlocked += OnInventoryItemUnlocked;
		Refresh();

		SagaMap.OnMapCreated += HandleOnMapCreated;

		App.Instance.EventManager.RegisterListenerForEvent<LastDialogClosed>(OnDialogClosed);
		QuestionOfTheDayManager.instance.OnPlayerAnswered += this.Refresh;
		QuestionOfTheDayManager.OnTimerComplete += this.Refresh;
		FacebookRequestManager.instance.OnDataLoaded += this.Refresh;
		DailyTimer.OnTimerComplete += this.Refresh;
		DailyChallengesManager.OnResetPrize += this.Refresh;
		((BasicPlayerProfile)App.LocalPlayer.Profile).OnRecentlyUnlockedCharmsUpdated += CharmsRefresh;
    }

	IEnumerator ShowMessagesOnFirstFrame()
	{
		// wait for all the Start() functions to be called
		yield return new WaitForFixedUpdate();
		ShowSurpriseChicken(true);

		CopernicusObject.instance.ReportUIBehavior(SourceNames.Map, "LiveHub", string.Empty, "AutoOpen");
	}

    void OnDestroy()
    {
		DailyTimer.OnTimerComplete -= Refresh;
		SurpriseChickenDialog.chickenDialogClosed -= Refresh;
		FacebookRequestManager.instance.OnDataLoaded -= Refresh;
		App.LocalPlayer.Profile.GetInventory().OnInventoryItemUnlocked -= OnInventoryItemUnlocked;
        button.onClick.RemoveListener(HandleClick);
		SagaMap.OnMapCreated -= HandleOnMapCreated;
		App.Instance.EventManager.UnregisterListenerForEvent<LastDialogClosed>(OnDialogClosed);
		QuestionOfTheDayManager.instance.OnPlayerAnswered -= this.Refresh;
		QuestionOfTheDayManager.OnTimerComplete -= this.Refresh;
		FacebookRequestManager.instance.OnDataLoaded -= this.Refresh;
		DailyTimer.OnTimerComplete -= this.Refresh;
		DailyChallengesManager.OnResetPrize -= this.Refresh;
		((BasicPlayerProfile)App.LocalPlayer.Profile).OnRecentlyUnlockedCharmsUpdated -= CharmsRefresh;
    }

    void HandleClick()
	{
		if (openingPage != -1)
		{
			ShowMessages(openingPage);
			// Reset so the stored page is used only once; later clicks go back to the first
			// notification.
			openingPage = -1;
        }
        else
		{
			ShowLiveHubOpenAtFirstNotification();
		}
		
		CopernicusObject.instance.ReportUIBehavior(SourceNames.Map, "LiveHub", string.Empty, "Open");
	}

	public void ShowMessages(int pageIndex, bool allowChickenPopup = true)
	{
		// Opening the hub by any route cancels a pending RelaunchOnMapLoad and drops the
		// map-created handler until the last dialog closes, when it is added again.
		relaunchOnMapLoad = false;
		SagaMap.OnMapCreated -= HandleOnMapCreated;

		// liveHub is null until a dialog is shown and again after LastDialogClosed, so only one
		// hub dialog exists at a time; an already open one is just turned to the page.
		if (liveHub == null)
		{
			GameObject dialog = DialogManager.Instance.ShowDialog(messagesDialogPrefab, null);
			liveHub = dialog.GetComponent<LiveHub>();
			liveHub.InitialPage = pageIndex;
        }
        else
        {
			liveHub.GotoPage(pageIndex, false);
        }
	}

	public void ShowLiveHubOpenAtFirstNotification(bool allowChickenPopup = true)
	{
		int firstNotification = GetFirstNotification();
		ShowMessages(firstNotification, allowChickenPopup);
	}

	public void ShowMessageCenter(bool allowChickenPopup = true)
	{
		ShowMessages(0, allowChickenPopup);
	}

	public void ShowDailyChallenges(bool allowChickenPopup = true)
	{
		ShowMessages(dailyChallengePageIndex, allowChickenPopup);
	}

	public void ShowSurpriseChicken(bool allowChickenPopup = true)
	{
		ShowMessages(chickenPageIndex, allowChickenPopup);
	}

	public void SetOpeningPage(int index)
	{
		// When the hub is already open the page changes at once and any stored page is discarded;
		// otherwise the page waits for the next button click.
		if (liveHub != null)
		{
			liveHub.GotoPage(index, false);
			openingPage = -1;
		}
		else
		{
			openingPage = index;
		}
	}

	void OnInventoryItemUnlocked(IUnlockableItem unlockable)
	{
		// Only the unlocks that the badge checks depend on trigger a refresh.
		if (unlockable == ConstellationUnlockables.GiftingFeatureUnlock
			|| unlockable == ConstellationUnlockables.QuestionOfTheDayFeatureUnlock
			|| unlockable == ConstellationUnlockables.SurpriseChickenFeatureUnlock
			|| unlockable == ConstellationUnlockables.DailyChallengesFeatureUnlock)
		{
			Refresh();
		}
	}

	void OnDialogClosed(LastDialogClosed lastDialogClosed)
	{
		// The last dialog has closed, so the cached hub is gone and the next request must create a
		// new dialog; the badge is recomputed to reflect whatever was done inside it.
		liveHub = null;
		SagaMap.OnMapCreated -= HandleOnMapCreated;
		SagaMap.OnMapCreated += HandleOnMapCreated;
		Refresh();
	}

	public void Refresh()
	{
		bool messagesNotification = GetMessagesNotification();
		bool charmsNotification = GetCharmsNotification();
		bool chickenNotification = GetChickenNotification();
		bool qotdNotification = GetQotdNotification();
		bool dailyChallengeNotification = GetDailyChallengeNotification();
		// One flag covers all five sources; for example, no gifts and no charms but a free treat
		// still shows the badge.
		notificationBadge.gameObject.SetActive(messagesNotification || charmsNotification || chickenNotification || qotdNotification || dailyChallengeNotification);
	}

	static bool GetCharmsNotification()
	{
		List<string> recentCharms = App.LocalPlayer.Profile.GetRecentlyUnlockedCharms();
		return recentCharms.Count > 0;
	}

	static bool GetDailyChallengeNotification()
	{
		bool dailyChallengesFeatureIsUnlocked = App.LocalPlayer.Profile.GetInventory().IsUnlocked(ConstellationUnlockables.DailyChallengesFeatureUnlock);
		LevelDescription nextChallengeLevel = DailyChallengesManager.instance.GetCurrentLevel();
		bool nextLevelHasBeenPlayed = App.LocalPlayer.Profile.GetLevelProgress().HasWonDailyChallengeLevel(nextChallengeLevel.SceneFilename);
#if SURPRISE_LOOT_TABLES
		bool hasUnclaimedPrize = SurpriseLootTableItems.DailyChallengeLootTable.HasPendingReward();
#else
		bool hasUnclaimedPrize = false;
#endif

		// Notifies when the feature is unlocked and either the current level has not been won or a
		// prize is pending, so a won level with an unclaimed prize still returns true.
		return dailyChallengesFeatureIsUnlocked && (!nextLevelHasBeenPlayed || hasUnclaimedPrize);
	}

	static bool GetMessagesNotification()
	{
		bool facebookIsConnected = SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook).IsAuthenticated();
		bool isGiftingEnabled = App.LocalPlayer.Profile.GetInventory().IsUnlocked(ConstellationUnlockables.GiftingFeatureUnlock);
		int numFbItemsToClaim = FacebookRequestManager.instance.GetAllPendingGifts().Count + FacebookRequestManager.instance.GetAllPendingRequests().Count;

		// Gifts and requests are counted together, so one of either is enough, but only while the
		// social login is authenticated and gifting is unlocked.
		return facebookIsConnected && isGiftingEnabled && numFbItemsToClaim > 0;
	}

	static bool GetQotdNotification()
	{
		bool qotdFeatureIsUnlocked = App.LocalPlayer.Profile.GetInventory().IsUnlocked(ConstellationUnlockables.QuestionOfTheDayFeatureUnlock);

		bool playerHasAnsweredQuestionToday = QuestionOfTheDayManager.instance.HasAnsweredQuestionToday();

		return qotdFeatureIsUnlocked && !playerHasAnsweredQuestionToday;
	}

	static bool GetChickenNotification()
	{
		bool chickenFeatureIsUnlocked = App.LocalPlayer.Profile.GetInventory().IsUnlocked(ConstellationUnlockables.SurpriseChickenFeatureUnlock);
		bool chickenTreatIsAvailable = SurpriseChickenManager.Instance.HasFreeTreats();

		return chickenFeatureIsUnlocked && chickenTreatIsAvailable;
	}

	void CharmsRefresh(string charm)
	{
		Refresh();
	}

	public void RelaunchOnMapLoad()
	{
		relaunchOnMapLoad = true;
	}

	void HandleOnMapCreated()
	{
		// A relaunch request set before the map loads opens the hub at page 0 once and is then
		// cleared; otherwise a new map only refreshes the badge.
		if (relaunchOnMapLoad)
		{
			ShowMessageCenter();
			relaunchOnMapLoad = false;
		}
		else
		{
			Refresh();
		}
	}

	private int GetFirstNotification()
	{
		// Each check's position is returned as the page index, so this order is relied on to match
		// the hub's pages: 0 messages, 1 charms, 2 pet treats, 3 question, 4 challenge.
		bool[] notifications =
			{
				GetMessagesNotification(),
				GetCharmsNotification(),
				GetChickenNotification(),
				GetQotdNotification(),
				GetDailyChallengeNotification()
			};
		for (int i = 0; i < notifications.Length; i++)
		{
			if (notifications[i])
			{
				return i;
			}
		}
		// Example: with only the question and challenge checks true this returns 3; with none true
		// the hub opens at page 0.
		return 0;
	}
}
