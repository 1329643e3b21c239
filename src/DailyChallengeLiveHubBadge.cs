using UnityEngine;

using Bejeweled;
using static Bejeweled.App;

public class DailyChallengeLiveHubBadge : MonoBehaviour 
{
    [SerializeField] private GameObject notificationObject;
    [SerializeField] private GameObject unlockedButton;
    [SerializeField] private GameObject lockedButton;

    void Start() 
    {
        DailyTimer.OnTimerComplete += Refresh;
        DailyChallengesManager.OnResetPrize += Refresh;
        Refresh();
    }

    void OnEnable()
    {
        Refresh();
    }

    void OnDestroy()
    {
        DailyTimer.OnTimerComplete -= Refresh;
        DailyChallengesManager.OnResetPrize -= Refresh;
    }

    void Refresh()
    {
        bool unlocked = LocalPlayer.Profile.GetInventory().IsUnlocked(ConstellationUnlockables.DailyChallengesFeatureUnlock);
        Bejeweled.Content.LevelDescription currentDailyChallengeLevel = DailyChallengesManager.instance.GetCurrentLevel();
        bool hasCompletedCurrentDailyChallenge = LocalPlayer.Profile.GetLevelProgress().HasWonDailyChallengeLevel(currentDailyChallengeLevel.SceneFilename);
#if SURPRISE_LOOT_TABLES
        bool hasPendingLootTableRewards = Bejeweled.SurpriseLootTableItems.DailyChallengeLootTable.HasPendingReward();
#else
        bool hasPendingLootTableRewards = false;
#endif
        notificationObject.SetActive(unlocked && (!hasCompletedCurrentDailyChallenge || hasPendingLootTableRewards));
        unlockedButton.SetActive(unlocked);
        lockedButton.SetActive(!unlocked);
    }
}
