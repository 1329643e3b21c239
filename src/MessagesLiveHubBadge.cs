/*
 * Shows the gifting hub button as unlocked or locked, and refreshes on start, on every enable, and
 * when the request manager finishes loading.
 */
using UnityEngine;

using Bejeweled;
using static Bejeweled.App;

public class MessagesLiveHubBadge : MonoBehaviour 
{
    [SerializeField] private GameObject notificationObject;
    [SerializeField] private GameObject unlockedButton;
    [SerializeField] private GameObject lockedButton;

    void Start() 
    {
        // Subscribed from Start to OnDestroy, so updates still arrive while the badge is disabled.
        FacebookRequestManager.instance.OnDataLoaded += Refresh;
        Refresh();
    }

    void OnEnable()
    {
        Refresh();
    }

    void OnDestroy()
    {
        FacebookRequestManager.instance.OnDataLoaded -= Refresh;
    }

    void Refresh()
    {
        bool isSignedIn = SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook).IsAuthenticated();
        bool unlocked = LocalPlayer.Profile.GetInventory().IsUnlocked(ConstellationUnlockables.GiftingFeatureUnlock);
        int numMessages = FacebookRequestManager.instance.GetAllPendingGifts().Count + FacebookRequestManager.instance.GetAllPendingRequests().Count;
        // The marker needs all three conditions; for example, 2 pending gifts and 0 requests while
        // signed out leave it hidden.
        notificationObject.SetActive(isSignedIn && unlocked && numMessages > 0);
        unlockedButton.SetActive(unlocked);
        lockedButton.SetActive(!unlocked);
    }
}
