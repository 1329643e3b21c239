/*
 * Shows up to four friend pictures around a bouquet on the map HUD and, when tapped, expands them
 * into a friends list placed just above it. Refresh is the central step: it runs from Start, map
 * scrolls, friend progress loading, login changes and expand/collapse, and it picks between sorted
 * friend pictures, a hidden widget and a login button. Saga map listeners are attached while a map
 * exists, and Refresh needs _sagaMap set before it shows friends. Expanding and collapsing run a
 * quarter-second tween and toggle back-button handling.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Bejeweled;
using Bejeweled.Meta;
using Bejeweled.Meta.Saga;
using Facebook.Unity;

public class FriendsBouquetWidget : MonoBehaviour {
    public FriendPicture friendPictureTop;
    public FriendPicture friendPictureLeft;
    public FriendPicture friendPictureRight;
    public FriendPicture friendPictureBottom;

    public GameObject loginButton;
    public Image closeBouquetIcon;

    public GameObject expandedListPrefab;

    /// <summary>
    /// Added to the bouquet's local position to place the expanded list; for example, a bouquet at
    /// (120, 300) puts the list at (120, 335).
    /// </summary>
    public Vector2 BouquetPositionOffset = new Vector2(0f, 35f);

    SagaMap _sagaMap;
    ISocial _facebook;
    FriendsExpandedList _expandedList;
    /// <summary>
    /// Each picture's laid-out anchored Y, recorded in Start before any tween moves it; the tween
    /// offsets from these values, so every picture needs an entry.
    /// </summary>
    Dictionary<FriendPicture, float> _startingY = new Dictionary<FriendPicture, float>();

    // This gets set back when we un-expand in case we're on the level map.
    BackButton backButton;

    void Start() {
        SagaMap.OnMapCreated += HandleOnMapCreated;
        SetupSagaMapListeners();

        _facebook = SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook);
        _facebook.OnSocialNetworkLoginChanged += HandleOnSocialNetworkLoginChanged;
        FriendProgressManager.instance.loaded += HandleFriendProgressLoaded;

        friendPictureTop.source = SourceNames.FriendsBouquet;
        friendPictureLeft.source = SourceNames.FriendsBouquet;
        friendPictureRight.source = SourceNames.FriendsBouquet;
        friendPictureBottom.source = SourceNames.FriendsBouquet;

        _startingY[friendPictureBottom] = (friendPictureBottom.transform as RectTransform).anchoredPosition.y;
        _startingY[friendPictureTop] = (friendPictureTop.transform as RectTransform).anchoredPosition.y;
        _startingY[friendPictureLeft] = (friendPictureLeft.transform as RectTransform).anchoredPosition.y;
        _startingY[friendPictureRight] = (friendPictureRight.transform as RectTransform).anchoredPosition.y;

        Refresh();

        // The bouquet starts collapsed, so its back button stays unregistered until ExpandBouquet
        // registers it.
        backButton = gameObject.GetComponentInChildren<BackButton>();
        backButton.UnregisterBackButton();
    }

    void OnDestroy() {
        SagaMap.OnMapCreated -= HandleOnMapCreated;
        FriendProgressManager.instance.loaded -= HandleFriendProgressLoaded;
        _facebook.OnSocialNetworkLoginChanged -= HandleOnSocialNetworkLoginChanged;
        RemoveMapListeners();
    }

    void SetupSagaMapListeners() {

        if (!_sagaMap) {
            _sagaMap = SagaMap.Instance;
            if (_sagaMap && _sagaMap.mapControl) {
                _sagaMap.mapControl.OnScrolled += HandleOnScrolled;
                _sagaMap.OnMapDestroyed += HandleOnMapDestroyed;
            }
        }
    }

    void RemoveMapListeners() {
        if (_sagaMap && _sagaMap.mapControl) {
            _sagaMap.mapControl.OnScrolled -= HandleOnScrolled;
            _sagaMap.OnMapDestroyed -= HandleOnMapDestroyed;
            _sagaMap = null;
        }
    }

    void HandleOnMapCreated() {
        SetupSagaMapListeners();
    }

    void HandleOnMapDestroyed() {
        RemoveMapListeners();
    }

    void HandleOnScrolled() {
        Refresh();
    }

    public void Refresh() {

        // Slot order decides who goes where: the first sorted id fills the bottom slot, then
        // right, left and top, so leftIndex is 2 and rightIndex is 1.
        List<FriendPicture> visibleBouquetPictures = new List<FriendPicture>() { friendPictureBottom, friendPictureRight, friendPictureLeft, friendPictureTop };

        int leftIndex = visibleBouquetPictures.IndexOf(friendPictureLeft);
        int rightIndex = visibleBouquetPictures.IndexOf(friendPictureRight);

        // Starts from a reset state, with all four pictures shown with default images and the
        // login button hidden; the branches below fill in or override this.
        ShowFriendPictures(visibleBouquetPictures, true);

        // Friends show only when social data, friend progress and a map are all ready; a logged-in
        // player without them gets a hidden widget, and a logged-out player gets the login button
        // if social features are enabled.
        if (_facebook != null && _facebook.IsDataLoaded() && FriendProgressManager.instance != null && FriendProgressManager.instance.isLoaded && _sagaMap != null) {
            gameObject.SetActive(true);
            List<string> friendIds = FriendProgressManager.instance.GetFriendIDsWithAnyProgress();
            if (friendIds.Count > 0) {
                friendIds = new List<string>(friendIds); // so we don't change the original.
                int playerLevel = App.LocalPlayer.Profile.GetLevelProgress().GetCurrentLevel();
                SortAccordingToSpec(friendIds, playerLevel);

                string leftFriendId = string.Empty;
                int leftNextLevel = 0;
                string rightFriendId = string.Empty;
                int rightNextLevel = 0;
                // Already sorted by next level
                for (int i = 0, j = 0; j < friendIds.Count && i < visibleBouquetPictures.Count; i++, j++) {
                    int nextLevel = FriendProgressManager.instance.GetNextLevelForFriend(friendIds[j]);
                    if (i == leftIndex) {
                        leftFriendId = friendIds[j];
                        leftNextLevel = nextLevel;
                    }
                    else if (i == rightIndex) {
                        rightFriendId = friendIds[j];
                        rightNextLevel = nextLevel;
                    }
                    visibleBouquetPictures[i].LoadImage(friendIds[j]);
                }

                // If the right friend is behind the player and the left friend is ahead, their
                // images swap; for example, with the player at 50, right at 45 and left at 60, 45
                // ends up on the left. A level of zero, as in an unfilled slot, blocks the swap.
                if (rightNextLevel > 0 && leftNextLevel > 0 && rightNextLevel < playerLevel && leftNextLevel > playerLevel) {
                    visibleBouquetPictures[leftIndex].LoadImage(rightFriendId);
                    visibleBouquetPictures[rightIndex].LoadImage(leftFriendId);
                }
            }
        }
        else if (FB.IsLoggedIn) {
            gameObject.SetActive(false);
        }
        else if (SocialFactory.socialFeaturesEnabled) {
            ShowFriendPictures(visibleBouquetPictures, false);
            gameObject.SetActive(true);
        }
    }

    void ShowFriendPictures(List<FriendPicture> visibleBouquetPictures, bool show) {
        loginButton.SetActive(!show);
        for (int i = 0; i < visibleBouquetPictures.Count; ++i) {
            visibleBouquetPictures[i].gameObject.SetActive(show);
            if (show) {
                visibleBouquetPictures[i].LoadDefaultImage();
            }
        }
    }

    /// <summary>
    /// Puts the local player's uid first only when the player's level lies within the placer's
    /// active node range, then sorts by closeness to playerLevel. Without a local profile the list
    /// stays unsorted. _sagaMap must be set, which Refresh checks first.
    /// </summary>
    void SortAccordingToSpec(List<string> friendIds, int playerLevel) {
        if (_facebook != null) {
            SocialProfile? localPlayerProfile = _facebook.GetProfile();
            if (localPlayerProfile != null && localPlayerProfile.HasValue) {
                // If we did not have saga map data yet, this entry will be 0 and we won't add the player in the position.
                if (_sagaMap.Placer.CurrentlyMinActiveNode <= playerLevel && _sagaMap.Placer.CurrentlyMaxActiveNode >= playerLevel) {
                    // Add player to sort first if the local player is active.
                    friendIds.Insert(0, localPlayerProfile.Value.uid);
                }
                FriendProgressManager.instance.SortByClosestInLevelProgression(friendIds, false, true, playerLevel);
            }
        }
    }

    /// <summary>
    /// Unlike SortAccordingToSpec, this adds the player whenever a profile exists and sorts by
    /// progression and name, putting the player ahead on ties when asked.
    /// </summary>
    void AddPlayerIdToFriendIdsAndSort(List<string> friendIds, bool playerAheadInCaseOfTie) {
        SocialProfile? localPlayerProfile = _facebook.GetProfile();
        if (localPlayerProfile != null && localPlayerProfile.HasValue) {
            friendIds.Insert(0, localPlayerProfile.Value.uid);
            FriendProgressManager.instance.SortByProgressionAndName(friendIds, playerAheadInCaseOfTie);
        }
    }

    void HandleFriendProgressLoaded() {
        Refresh();
    }

    void HandleOnSocialNetworkLoginChanged(SocialNetwork network, SocialLoginType type) {
        Refresh();
    }

    /// <summary>
    /// While not authenticated, a tap tries to log in if that is allowed; once authenticated, it
    /// expands only when no list is open and both social data and friend progress are loaded.
    /// </summary>
    public void OnBouquetClick() {
        if (!_facebook.IsAuthenticated()) {
            if (SocialFactory.CanAttemptSocialNetworkLogin()) {
                _facebook.Login();
            }
        }
        else if (_expandedList == null && _facebook.IsDataLoaded() && FriendProgressManager.instance.isLoaded) {
            ExpandBouquet();
        }
    }

    public void CloseBouquet() {
        if (_expandedList != null) {
            _expandedList.Close();
        }

        Animator animator = GetComponent<Animator>();
        animator.Play("Appear");

        // This gets set back when we un-expand in case we're on the level map.
        backButton.UnregisterBackButton();

        App.SoundManager.PlaySoundEvent(AudioEventList.PLAY_UI_FRIENDBOUQUET_CLOSE);
    }

    public void ExpandBouquet() {
        // This gets set back when we un-expand in case we're on the level map.
        backButton.RegisterBackButton();

        if (_expandedList != null) {
            return;
        }
        List<string> friendIds = FriendProgressManager.instance.GetFriendIDsWithAnyProgress();
        friendIds = new List<string>(friendIds); // so we don't change the original.
        AddPlayerIdToFriendIdsAndSort(friendIds, true);
        // When the player's id was added, more than one id means at least one other person to
        // list; otherwise only the open sound plays.
        if (friendIds.Count > 1) {

            Animator animator = GetComponent<Animator>();
            animator.Play("Pressed");

            GameObject expandedListGameObject = Instantiate(expandedListPrefab);
            _expandedList = expandedListGameObject.GetComponent<FriendsExpandedList>();
            _expandedList.Show(friendIds);

            _expandedList.transform.SetParent(Hud.Instance.ScalingAnchor.transform, false);
            _expandedList.transform.localPosition = new Vector2(transform.localPosition.x + BouquetPositionOffset.x, transform.localPosition.y + BouquetPositionOffset.y);

            expandedListGameObject.layer = Hud.Instance.gameObject.layer;

            Canvas expandedListCanvas = expandedListGameObject.GetComponent<Canvas>();
            Canvas hudCanvas = Hud.Instance.ModalDialogAnchor.GetComponent<Canvas>();

            expandedListCanvas.sortingLayerID = hudCanvas.sortingLayerID;
            // One above the modal anchor's canvas on the same sorting layer, so the list draws
            // over dialogs at that order.
            expandedListCanvas.sortingOrder = hudCanvas.sortingOrder + 1;

            _expandedList.OnClosed += HandleOnExpandedListClosed;

            Refresh();

            // Drives OnTweenUpdate from 0 to 1 over 0.25 seconds: the pictures slide up and fade
            // out while the close icon appears.
            LeanTween.value(gameObject, 0f, 1f, 0.25f).setOnUpdate(OnTweenUpdate);

            CopernicusObject.instance.ReportUIBehavior (SourceNames.FriendsBouquet, "Friend Bouquet", "", "Expand");
        }

        App.SoundManager.PlaySoundEvent(AudioEventList.PLAY_UI_FRIENDBOUQUET_OPEN);
    }

    void OnTweenUpdate(float value) {
        UpdatePositionAndAlpha(friendPictureBottom, value);
        UpdatePositionAndAlpha(friendPictureTop, value);
        UpdatePositionAndAlpha(friendPictureLeft, value);
        UpdatePositionAndAlpha(friendPictureRight, value);
    }

    void UpdatePositionAndAlpha(FriendPicture friendPic, float value) {
        RectTransform rect = friendPic.transform as RectTransform;
        Vector2 position = rect.anchoredPosition;
        // At value 0.5 a picture sits 20 units above its starting Y at half opacity and the close
        // icon is half visible; at 1 it is 40 above, invisible, and the icon is opaque.
        position.y = _startingY[friendPic] + Mathf.Lerp(0f, 40f, value);
        rect.anchoredPosition = position;
        friendPic.SetAlpha(1f - value);
        Color c = closeBouquetIcon.color;
        c.a = value;
        closeBouquetIcon.color = c;
    }

    /// <summary>
    /// Refresh and the reverse 1-to-0 tween run even when no list was tracked, which returns the
    /// pictures to their starting positions.
    /// </summary>
    public void HandleOnExpandedListClosed() {
        if (_expandedList != null) {
            _expandedList.OnClosed -= HandleOnExpandedListClosed;
            _expandedList = null;

            Animator animator = GetComponent<Animator>();
            animator.Play("Appear");
        }

        Refresh();
        LeanTween.value(gameObject, 1f, 0f, 0.25f).setOnUpdate(OnTweenUpdate);

        App.SoundManager.PlaySoundEvent(AudioEventList.PLAY_UI_FRIENDBOUQUET_CLOSE);
    }

    public FriendsExpandedList GetExpandedList() {
        return _expandedList;
    }
}
