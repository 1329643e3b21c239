/*
 * Shows completed achievement tiers in a toast, one at a time, and grants their rewards.
 * Tier-completed events are queued. ProcessAchievementQueue takes an entry only when no toast is
 * showing and charms have finished downloading; it then builds the icon and description, grants
 * the rewards and calls Show. Show places the toast for the current screen and starts a timer that
 * calls Hide. The showing flag is cleared only in IdleOffScreenBegin, which nothing in this class
 * calls. Rewards already pending at Start are granted silently, without a toast.
 */
using Bejeweled;
using Bejeweled.Content;
using Bejeweled.Content.Defaults;
using Bejeweled.Events;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class AchievementToaster : MonoBehaviour
{
    private struct AchievementData
    {
        public int tier;
        public IAchievement achievement;
    }

	[SerializeField] private GameObject toaster;
    [SerializeField] private GameObject iconParent;
    [SerializeField] private TextMeshProUGUI descriptionText;
    [SerializeField] private Animator animator;
    [SerializeField] private float showTime;
    [SerializeField] private Transform sagaMapToasterLocation;
    [SerializeField] private Transform constellationsToasterLocation;
    [SerializeField] private Transform craftingToasterLocation;
    [SerializeField] private Transform levelToasterLocation;
    [SerializeField] private Transform chickenToasterLocation;
    [SerializeField] private GameObject charmPrefab;

    private CharmWidget charmWidget;
    private Coroutine hideCoroutine;
    private bool showing = false;
    private bool charmsReady = false;

	private readonly Queue<AchievementData> achievementQueue = new Queue<AchievementData>();

    void Start()
    {
        App.Instance.EventManager.RegisterListenerForEvent<AchievementTierCompleted>(OnAchievementTierCompleted);

        if (AchievementTracker.instance.AreAchievementAwardsPending())
        {
            List<IAchievement> pendingAchievements = AchievementTracker.instance.GetAchievementsWithPendingRewards();

            // Claim all the pending tiers.
            int count = pendingAchievements.Count;
            for (int i = 0; i < count; ++i)
            {
                // The true flag marks these claims as catch-up for tiers finished earlier, and
                // nothing is queued for display.
                ClaimAllPendingAchievementTiers(pendingAchievements[i], true);
            }
        }

        toaster.SetActive(false);
        CharmWidget.OnAllCharmsDownloadComplete += OnCharmsDownloadComplete;
    }

	void OnDestroy()
	{
		App.Instance.EventManager.UnregisterListenerForEvent<AchievementTierCompleted>(OnAchievementTierCompleted);
		CharmWidget.OnAllCharmsDownloadComplete -= OnCharmsDownloadComplete;
		// Dropping queued entries here means their toasts are never shown; their rewards are
		// granted only when an entry is processed.
		achievementQueue.Clear();
	}

    void OnCharmsDownloadComplete()
    {
        charmsReady = true;

        ProcessAchievementQueue();
    }

    void OnAchievementTierCompleted(AchievementTierCompleted e)
    {
        // check to see if gameObject is enabled because if the player's gui was disabled in order to lock input,
        // buffering the achievements would cause an exception when attempting to play the animation of the toaster
        if (!gameObject.activeInHierarchy)
            return;

        AchievementData data;
        data.achievement = e.achievement;
        // The tier just finished is one below the current tier, so a current tier of 3 gives 2,
        // which selects that tier's rewards and description.
        data.tier = e.achievement.GetCurrentTier() - 1;

        achievementQueue.Enqueue(data);
     
        ProcessAchievementQueue();
    }

    void ProcessAchievementQueue()
    {
        // Any one of these guards leaves the entry queued, so a later call from
        // OnCharmsDownloadComplete or IdleOffScreenBegin picks it up.
        if (showing || achievementQueue.Count == 0 || !charmsReady)
        {
            return;
        }

        AchievementData data = achievementQueue.Dequeue();

        // Clear icon parent of all children.
        while (iconParent.transform.childCount > 0)
        {
            Transform child = iconParent.transform.GetChild(0);
            // Destroy takes effect only at the end of the frame, so the child is detached first;
            // otherwise childCount would never fall and the loop would not end.
            child.SetParent(null);
            Destroy(child.gameObject);
        }

        List<InventoryItem> rewards = data.achievement.GetRewardsForTier(data.tier);
        // Only the first reward is checked, and it is shown as a charm only if a charm prefab is
        // assigned; every other case shows the achievement's own icon.
        if (rewards.Count > 0 && rewards[0] is CharmDescription && charmPrefab != null)
        {
	        CharmDescription charm = (CharmDescription)rewards[0];
            charmWidget = CharmWidget.CreateCharmWidget(charmPrefab, charm, iconParent.transform);
        }
        else
        {
	        GameObject icon = Instantiate(data.achievement.IconPrefab());
            icon.transform.SetParent(iconParent.transform, false);
        }

        App.Localizer.UpdateTextWithString(descriptionText, data.achievement.GetDescriptionForTier(data.tier));

        // This grants every tier of this achievement that is still unclaimed, not just the one
        // displayed.
        ClaimAllPendingAchievementTiers(data.achievement, false);

        Show();
    }

    static bool InLevelHud()
    {
        return (Hud.Instance.GetLevelHUD() != null) && !Hud.Instance.GetCrafting().IsOpen();
    }

    static bool InConstellations()
    {
        return (Hud.Instance.GetConstellations() != null) && Hud.Instance.GetConstellations().IsSlidingOrOpen();
    }

    static bool InCrafting()
    {
        return (Hud.Instance.GetCrafting() != null) && Hud.Instance.GetCrafting().IsOpen();
    }

    static bool InChicken()
    {
        return (SurpriseChickenDialog.Instance != null) && SurpriseChickenDialog.Instance.IsDialogBusy();
    }

    void Show()
    {
        toaster.SetActive(true);
        showing = true;
        animator.SetBool("Showing", true);

        Vector3 toasterPosition = toaster.transform.localPosition;
        // The checks run in priority order and the first match wins; the level HUD counts only
        // while crafting is closed, so an open crafting screen falls through to the crafting
        // position.
        if (InLevelHud())
        {
            toasterPosition.y = levelToasterLocation.localPosition.y;
        }
        else if (InCrafting())
        {
            toasterPosition.y = craftingToasterLocation.localPosition.y;
        }
        else if (InConstellations())
        {
            toasterPosition.y = constellationsToasterLocation.localPosition.y;
        }
        else if (InChicken())
        {
            toasterPosition.y = chickenToasterLocation.localPosition.y;
        }
        else
        {
            toasterPosition.y = sagaMapToasterLocation.localPosition.y;
        }

        toaster.transform.localPosition = toasterPosition;

        // Stopping the old timer keeps an earlier toast's countdown from hiding this one early.
        if (hideCoroutine != null)
            StopCoroutine(hideCoroutine);

        hideCoroutine = StartCoroutine(HideAfterTime());
    }

    IEnumerator HideAfterTime()
    {
        yield return new WaitForSeconds(showTime);
        Hide();
    }

    void Hide()
    {
        toaster.SetActive(false);

        if (hideCoroutine != null)
            StopCoroutine(hideCoroutine);

        animator.SetBool("Showing", false);
        if (charmWidget != null)
            charmWidget.ClearCharm();
    }

    void IdleOffScreenBegin()
    {
        // The queue advances only from here, so if nothing calls this method, every later toast
        // stays queued.
        showing = false;

        ProcessAchievementQueue();
    }

    void ClaimAllPendingAchievementTiers(IAchievement achievement, bool claimedDuringPendingCatchUp)
    {
        IPlayerInventory inventory = App.LocalPlayer.Profile.GetInventory();

	    // Each call claims one tier and returns its rewards; the loop ends when null is returned.
	    // An empty list still counts as a claimed tier.
	    List<InventoryItem> rewards = AchievementTracker.instance.GetAndClaimNextTierForAchievement(achievement, claimedDuringPendingCatchUp);
        while (rewards != null)
        {
            // Award the rewards for this tier.
            int count = rewards.Count;
            for (int i = 0; i < count; ++i)
			{
				// Each charm is awarded once through its own method, while any other item goes
				// straight into the inventory.
				CharmDescription charm = rewards[i] as CharmDescription;
				if (charm != null)
				{
					charm.AwardThisCharm(1, CharmAwarded.Type.Achievement);
				}
				else
				{
					inventory.AddInventory(rewards[i], 1);
				}
			}

            // Get the rewards for the next tier.
            rewards = AchievementTracker.instance.GetAndClaimNextTierForAchievement(achievement, claimedDuringPendingCatchUp);
        }
    }
}
