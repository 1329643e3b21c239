/*
 * Shows the charms hub button as unlocked or locked, and lights a notification marker while the
 * profile lists any recently unlocked charms. It refreshes on start, on every enable, and whenever
 * the profile reports a change to that list.
 */
using UnityEngine;
using System.Collections.Generic;

using Bejeweled;
using static Bejeweled.App;
using Bejeweled.Meta;

public class CharmsLiveHubBadge : MonoBehaviour 
{
    [SerializeField] private GameObject notificationObject;
    [SerializeField] private GameObject unlockedButton;
    [SerializeField] private GameObject lockedButton;

	void Start() 
    {
        ((BasicPlayerProfile)LocalPlayer.Profile).OnRecentlyUnlockedCharmsUpdated += Refresh;
		Refresh();
	}

    void OnEnable()
    {
        Refresh();
    }
	
	void OnDestroy()
    {
        ((BasicPlayerProfile)LocalPlayer.Profile).OnRecentlyUnlockedCharmsUpdated -= Refresh;
	}

    /// <summary>
    /// The optional string lets this method subscribe to the profile event; its value is never
    /// read.
    /// </summary>
    void Refresh(string charm = null)
    {
        bool unlocked = LocalPlayer.Profile.GetInventory().IsUnlocked(ConstellationUnlockables.CharmsFeatureUnlock);
        List<string> recentCharms = LocalPlayer.Profile.GetRecentlyUnlockedCharms();
        notificationObject.SetActive(recentCharms.Count > 0);
        unlockedButton.SetActive(unlocked);
        lockedButton.SetActive(!unlocked);
    }
}
