#pragma warning disable 124
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using Bejeweled;
using Bejeweled.Meta;
using Bejeweled.Meta.Gifting;
using Bejeweled.Content;
using Bejeweled.Events;
using Bejeweled.Ui;
using Unity.Mobile.Native;
using Bejeweled.Meta.Leagues;
using Bejeweled.Store;
using Bejeweled.Sound;
using Bejeweled.Ui.Menus;
using Bejeweled.Tune;

namespace Bejeweled.Meta.Saga
{
  public class SagaMap : MonoBehaviour
  {
    public MapNodePlacer Placer
    {
      get
      {
        return _placer;
      }
    }

    public int SagaMapNodeCount
    {
      get
      {
        return _sagaMapNodes.Length;
      }
    }

    private void Awake()
    {
      if (transform.childCount > 0)
      {
        MapSlider = transform.GetChild(0);
      }

      DraperManager instance = DraperManager.instance;
      if (instance != null && !_hasShownGameStartYet)
      {
        _hasShownGameStartYet = true;
        instance.ShowPlacement("GameStart", string.Empty, null, true);
      }

      _placer = GetComponent<MapNodePlacer>();
    }

    private void OnEnable()
    {
      App.Instance.EventManager.RegisterListenerForEvent<Bejeweled.Events.BoostPickerResult>(HandleBoostPickerResult);
    }

    private void OnDisable()
    {
      App.Instance.EventManager.UnregisterListenerForEvent<Bejeweled.Events.BoostPickerResult>(HandleBoostPickerResult);
    }

    public void EnableMapNodeSelection()
    {
      mapNodeSelectionEnabled = true;
    }

    public void DisableMapNodeSelection()
    {
      mapNodeSelectionEnabled = false;
    }

    public bool IsMapNodeSelectionEnabled()
    {
      return mapNodeSelectionEnabled;
    }

    public int GetNodeIndexForPercentOfMaxDistance(float percent)
    {
      if (_sagaMapNodes == null)
      {
        return 0;
      }

      return (int)((percent + CenteredPercentOffset) * _sagaMapNodes.Length);
    }

    // Get last level from map. Just because we have first startup and Last played level
    // in our db, DOES not mean we want to center on the last played level.
    public int GetLastLevelPlayed()
    {
      string lastLevelKey = App.LocalPlayer.Profile.LastMapLevel;
      // if profile.LastMapLevel is empty we'll move to the more permanent Max level we've completed.
      ISagaMapProgression progression = App.LocalPlayer.Metagame as ISagaMapProgression;

      int? lastLevelIndex = null;
      if (progression != null)
      {
        foreach (LevelDescription levelDescription in progression.LevelsInCampaign)
        {
          if (levelDescription.SceneFilename == lastLevelKey)
          {
            lastLevelIndex = progression.IndexFromDescription(levelDescription);
            break;
          }
        }
      }

      if (!lastLevelIndex.HasValue)
      {
        lastLevelIndex = App.LocalPlayer.Profile.GetLevelProgress().GetHighestLevelCompleted();
      }

      return lastLevelIndex.Value;
    }

    // Use this for initialization
    private void Start()
    {
      parallaxer = GetComponent<MapParallaxer>();

      // Set Up our parallax neutral position to current layout.
      if (ParallaxLayer != null)
      {
        ParallaxLayerNeutralPosition = ParallaxLayer.localPosition;
      }

      int lastPlayedLevelIndex = GetLastLevelPlayed();

      if (mapControl != null)
      {
        CenterMapOnNode(lastPlayedLevelIndex);
      }
      else
      {
        _sagaMapNodes = new SagaMapNode[SagaMapNode.Instances.Count];
        SagaMapNode.Instances.CopyTo(_sagaMapNodes);
        Array.Sort(_sagaMapNodes, (node1, node2) => node1.LevelIndex.CompareTo(node2.LevelIndex));

        Transform nodePosition = GetNodePosition(lastPlayedLevelIndex);

        // Move to node position
        if (nodePosition != null)
        {
          Vector3 nodeOffset = transform.worldToLocalMatrix.MultiplyPoint(nodePosition.position);
          float canvasHeight = -MapCanvas.GetComponent<RectTransform>().rect.height;

          if (MapSlider != null)
          {
            MapSlider.localPosition = new Vector3(0, -nodeOffset.y - canvasHeight * 0.5f + canvasHeight * ActiveNodePercentFromScreenBottom, 0);
          }
        }
      }

      MapScrollRect = GetComponent<ScrollRect>();

      // Update the friend node images once Facebook data is valid
      ISocial facebook = SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook);
      facebook.OnSocialNetworkLoginChanged += HandleOnSocialNetworkLoginChanged;

      FriendProgressManager.instance.loaded += HandleFriendProgressLoaded;

      StartCoroutine(RefreshPicturesCoroutine());

      Instance = this;

      App.Instance.EventManager.SendEvent<MapLoaded>();

      if (OnMapCreated != null)
      {
        OnMapCreated();
      }

      // If never played a level do first time stuff
      Metagame metagame = (Metagame)App.LocalPlayer.Metagame;
      if (!metagame.HasPlayedAnyLevelSinceStartup())
      {
        StartCoroutine(WaitThenTriggerFUECoroutine());
      }

      // initialize chest system
      treasureChestSpawner.Initialize();

      App.Instance.EventManager.RegisterListenerForEvent<NetworkDataLoaded>(HandleNetworkDataLoadEvent);
      App.Instance.EventManager.RegisterListenerForEvent<CraftingTabSlidingBegin>(HandleCraftingTabSlidingBegin);
      App.Instance.EventManager.RegisterListenerForEvent<CraftingDialogClosed>(HandleCraftingTabSlidingComplete);
      App.Instance.EventManager.RegisterListenerForEvent<ConstellationsTabSlidingBegin>(HandleConstellationsTabSlidingBegin);
      App.Instance.EventManager.RegisterListenerForEvent<ConstellationsDialogClosed>(HandleConstellationsTabSlidingComplete);

      App.GameState.OnAboutToLoadIntoLevelScene += NotifiedPendingSceneTransition;
      App.GameState.OnAboutToLoadIntoMapScene += NotifiedPendingSceneTransition;

      Bejeweled.Ui.SelectARecipe crafting = Hud.Instance.GetCrafting();
      if (crafting != null)
      {
        crafting.EnableInput(true);
      }

      // Update Audio
      InvokeRepeating("UpdateAudio", 0, 0.2f);

      App.Instance.EventManager.SendEvent<MapLoadedComplete>();
    }

    private void OnDestroy()
    {
      ISocial facebook = SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook);
      facebook.OnSocialNetworkLoginChanged -= HandleOnSocialNetworkLoginChanged;
      FriendProgressManager.instance.loaded -= HandleFriendProgressLoaded;

      if (OnMapDestroyed != null)
      {
        OnMapDestroyed();
      }

      Instance = null;

      if (_objectiveBanner != null)
      {
        _objectiveBanner.onBackClickCallback = null;
      }

      App.Instance.EventManager.UnregisterListenerForEvent<NetworkDataLoaded>(HandleNetworkDataLoadEvent);
      App.Instance.EventManager.UnregisterListenerForEvent<CraftingTabSlidingBegin>(HandleCraftingTabSlidingBegin);
      App.Instance.EventManager.UnregisterListenerForEvent<CraftingDialogClosed>(HandleCraftingTabSlidingComplete);
      App.Instance.EventManager.UnregisterListenerForEvent<ConstellationsTabSlidingBegin>(HandleConstellationsTabSlidingBegin);
      App.Instance.EventManager.UnregisterListenerForEvent<ConstellationsDialogClosed>(HandleConstellationsTabSlidingComplete);

      App.GameState.OnAboutToLoadIntoLevelScene -= NotifiedPendingSceneTransition;
      App.GameState.OnAboutToLoadIntoMapScene -= NotifiedPendingSceneTransition;
    }

    // Called every x seconds
    private void UpdateAudio()
    {
#if FRIENDS_ON_MAP
      // Compute closest map node, offset by 2.
      int targetNodeID = mapControl.GetClosestNodeIndexAtScrollingPercent(mapControl.GetScrollDistancePercent()) + 2;

      for (int i = 0; i < _pictureNodes.Count; i++)
      {
        if (_pictureNodes[i].Pictures.Length == 0 || _pictureNodes[i].Pictures.Length > 1)
        {
          continue;
        }

        if (_pictureNodes[i].Pictures[0] == null)
        {
          continue;
        }

        int distance = _pictureNodes[i].Pictures[0].currentNode - targetNodeID;
        if (Mathf.Abs(distance) < 3)
        {
          _pictureNodes[i].Pictures[0].charmTagNotification.SetCharmAudioAux(3266945369u);
          _pictureNodes[i].Pictures[0].charmTagNotification.SendCharmToAudioAux(true);
        }

        // send rtpc distance from target
        _pictureNodes[i].Pictures[0].charmTagNotification.SetAudioParameter(AudioRTPCList.CHARMS_SAGAMAP_NODEDISTANCETOCENTER, distance);
      }
#endif
    }

    private IEnumerator WaitThenTriggerFUECoroutine()
    {
      yield return new WaitForSeconds(0.1f);
      TriggerFUESequences(true);
      yield break;
    }

    private void HandleNetworkDataLoadEvent(NetworkDataLoaded param)
    {
      if (App.SceneNavigator.IsOnMap && !isTransitioningLevel)
      {
        ((Metagame)App.LocalPlayer.Metagame).AbortPostLevelTransitions();
        App.SceneNavigator.GoToMap();
      }
    }

    private void HandleCraftingTabSlidingBegin(CraftingTabSlidingBegin eventData)
    {
      if (craftingTabObject == null)
      {
        startingCameraPosition = mapControl.LocalCamera.localPosition;
        startingCameraOrientation = mapControl.LocalCamera.localEulerAngles;
        craftingTabObject = eventData.craftingObject;
        mapControl.EnableTouchScrolling(false);
      }
    }

    private void HandleCraftingTabSlidingComplete(CraftingDialogClosed eventData)
    {
      if (craftingTabObject != null)
      {
        mapControl.LocalCamera.localPosition = startingCameraPosition;
        mapControl.LocalCamera.localEulerAngles = startingCameraOrientation;
        craftingTabObject = null;
        mapControl.EnableTouchScrolling(true);
      }
    }

    private void HandleConstellationsTabSlidingBegin(ConstellationsTabSlidingBegin eventData)
    {
      if (constellationsTabObject == null)
      {
        startingCameraPosition = mapControl.LocalCamera.localPosition;
        startingCameraOrientation = mapControl.LocalCamera.localEulerAngles;
        constellationsTabObject = eventData.constellationsObject;
        mapControl.EnableTouchScrolling(false);
      }
    }

    private void HandleConstellationsTabSlidingComplete(ConstellationsDialogClosed eventData)
    {
      if (constellationsTabObject != null)
      {
        mapControl.LocalCamera.localPosition = startingCameraPosition;
        mapControl.LocalCamera.localEulerAngles = startingCameraOrientation;
        constellationsTabObject = null;
        mapControl.EnableTouchScrolling(true);
      }
    }

    // Returns true if it will occure
    public bool WillTriggerFUESequences()
    {
      return TriggerFUESequences(false);
    }

    // Returns true if it occurs
    public bool TriggerFUESequences(bool shouldExecute)
    {
      int level = App.LocalPlayer.Profile.GetLevelProgress().GetHighestLevelCompleted();
      IPlayerInventory inventory = App.LocalPlayer.Profile.GetInventory();

      bool executed = false;

      // Handle the hardcoded sequences
      foreach (FUETrigger trigger in FUETriggers)
      {
        if (level != trigger.Level)
        {
          continue;
        }

        if (inventory.IsUnlocked(trigger.Sequence) && trigger.Sequence.IsComplete())
        {
          continue;
        }

        if (shouldExecute)
        {
          // It doesn't matter which state this is, so just use Map
          trigger.Sequence.Begin("Map");
        }

        executed = true;
      }


      // If we didn't see one from FUE triggers, then do a search.
      if (!executed)
      {
        ISagaMapProgression progression = (ISagaMapProgression)App.LocalPlayer.Metagame;
        LevelDescription description = progression.DescriptionFromIndex(level);
        if (description != null)
        {
          foreach (LevelDescription.FUETrigger trigger in description.FUETriggers)
          {
            // Only check for triggers that are on level end, not buy now btn clicks
            if (trigger.Trigger != LevelDescription.FUETriggerType.GameWon)
            {
              continue;
            }

            if (inventory.IsUnlocked(trigger.Sequence) && trigger.Sequence.IsComplete())
            {
              continue;
            }

            if (shouldExecute)
            {
              trigger.Sequence.Begin("LevelEnd");
            }

            executed = true;
          }
        }
      }

      return executed;
    }

    public void AutoScrollMapToNode(int nodeIndex, Action onComplete, float delay = -1)
    {
      if (delay < 0)
      {
        delay = autoScrollDelay;
      }

      mapControl.AutoScrollToNodePosition(nodeIndex, this, delay, onComplete);
    }

    public void CenterMapOnNode(int levelIndex)
    {
      if (mapControl != null)
      {
        // just to be safe, prevent underflow, though the result that we want is to go to level -1 which is 0 and is
        // going to be overridden in any case.
        if (levelIndex < 1)
          levelIndex = 1;
        mapControl.JumpToNodePosition(levelIndex - 1, this);
        _placer.SetNodeVisualsAroundIndex(levelIndex - 1);
      }
    }

    public SagaMapNode GetNodeForLevel(LevelDescription levelDescription)
    {
      int levelIndex = App.LocalPlayer.Metagame.IndexFromDescription(levelDescription);

      return GetNodeForLevel(levelIndex);
    }

    public SagaMapNode GetNodeForLevel(int levelIndex)
    {
      // It's off by 1 because our level 1 is at index 0 of the node array
      int arrayIndex = levelIndex - 1;
      if (arrayIndex < 0)
      {
        arrayIndex = 0;
      }

      if (arrayIndex >= _sagaMapNodes.Length)
      {
        arrayIndex = _sagaMapNodes.Length - 1;
      }

      return _sagaMapNodes[arrayIndex];
    }

    public Transform GetNodePosition(int levelIndex)
    {
      Func<SagaMapNode, Transform> func = delegate (SagaMapNode node)
      {
        Transform nodeTransform = node.transform;
        RawImage rawImage = node.GetComponentInChildren<RawImage>();
        if (rawImage != null)
        {
          nodeTransform = rawImage.transform;
        }

        return nodeTransform;
      };

      return func(GetNodeForLevel(levelIndex));
    }

    private void Update()
    {
#if HUD_TABS
      if (craftingTabObject != null || constellationsTabObject != null)
      {
        float percent;

        if (craftingTabObject != null)
        {
          percent = 1.0f - craftingTabObject.GetComponent<VerticalSlider>().GetPercentage();
          Vector3 newPosition = mapControl.LocalCamera.localPosition;
          newPosition.y = startingCameraPosition.y + -1.0f * (TabCameraOffsetDistance - (percent * TabCameraOffsetDistance));
          mapControl.LocalCamera.localPosition = newPosition;
        }
        else if (constellationsTabObject != null)
        {
          percent = constellationsTabObject.GetComponent<VerticalSlider>().GetPercentage();
          Vector3 newOrientation = mapControl.LocalCamera.localEulerAngles;
          newOrientation.x = startingCameraOrientation.x + (1.0f - percent) * TabCameraTilt;
          mapControl.LocalCamera.localEulerAngles = newOrientation;
        }
      }
#endif
    }

    public void SelectLevel(LevelDescription level, string friendlyName, bool replay = false)
    {
      if (replay)
      {
        AnimateCurrentNodeDeactivation();
      }

      if (!DialogManager.Instance.AreDialogsOpen())
      {
        string boostPickerKey = App.LocalPlayer.Profile.GetLevelProgress().GetBoostPickerSceneNameFromEntry(level.SceneFilename);
        if (boostPickerKey != null)
        {
          LevelDescription boostAwareDescription = App.LocalPlayer.Metagame.Description().Campaign.LevelDescriptionFromKey(boostPickerKey);
          _SelectLevel(boostAwareDescription, boostAwareDescription.SceneFilename, replay);
        }
        else
        {
          _SelectLevel(level, friendlyName, replay);
        }
      }
    }

    public void HandleBoostPickerResult(Bejeweled.Events.BoostPickerResult result)
    {
      _SelectLevel(result.levelDescription, result.levelDescription.SceneFilename);
    }

    private void _SelectLevel(LevelDescription level, string friendlyName, bool replay = false)
    {
      GameObject bannerObject = ObjectiveBanner.Create(LevelSelectPrefab, level, friendlyName);

      // animate landscape
      if (!level.IsDailyChallengeLevel)
      {
        int levelIndex = App.LocalPlayer.Metagame.IndexFromDescription(level);
        AnimateNodeSelection(levelIndex, delegate ()
        {
          // not currently needed
        });
      }

      if (replay)
      {
        _objectiveBanner = bannerObject.GetComponent<ObjectiveBanner>();
        _objectiveBanner.onBackClickCallback = delegate ()
        {
          // Get level index
          int levelIndex = App.LocalPlayer.Metagame.IndexFromDescription(level);

          // Play animations
          AnimateCurrentNodeReactivation();
          AnimateNodeDeselection(levelIndex);
        };
      }
    }

    public void OnScrollRectChanged(Vector2 newNormalizedPosition)
    {
      if (ParallaxLayer != null && MapScrollRect != null)
      {
        ParallaxLayer.localPosition = ParallaxLayerNeutralPosition + new Vector3(0f, MapScrollRect.content.rect.height * newNormalizedPosition.y, 0f) * (-1f * ParallaxLayerSpeedMultiplier);
      }

      if (parallaxer != null)
      {
        parallaxer.ScrollTo(newNormalizedPosition.y);
      }
    }

    private IEnumerator RefreshPicturesCoroutine()
    {
      yield return null;

      ClearPictures();

      ISocial facebook = SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook);
      if (facebook.IsAuthenticated() && facebook.IsDataLoaded() && FriendProgressManager.instance.isLoaded)
      {
        const bool selfProfile = true;
        const bool friendProfile = false;

        // Display the player as the front most image
        SocialProfile? mbProfile = facebook.GetProfile(null);
        if (mbProfile != null)
        {
          SocialProfile profile = (SocialProfile)mbProfile;
          int levelIndex = FriendProgressManager.instance.GetNextLevelForFriend(profile.uid);
          ShowPicture(selfProfile, profile.uid, levelIndex);
        }

        // Display the friends only when they are ahead of the player's progress
        List<string> friendIDs = FriendProgressManager.instance.FriendIDs;
        FriendProgressManager.instance.SortByProgressionAndName(friendIDs, true);
        foreach (string friendID in friendIDs)
        {
          ShowPicture(friendProfile, friendID, FriendProgressManager.instance.GetNextLevelForFriend(friendID));
        }
      }
      else
      {
        const bool selfProfile = true;
        string uid = "DEFAULT";
        int levelIndex = FriendProgressManager.instance.GetNextLevelForFriend(null); // No id, they're not logged in to fb
        ShowPicture(selfProfile, uid, levelIndex);
      }

      // Setup pictures after all nodes have been configured
      foreach (FriendsOnNode node in _pictureNodes)
      {
        node.Refresh();
      }
    }

    private void ClearPictures()
    {
      foreach (FriendsOnNode node in _pictureNodes)
      {
        node.Clear();
      }

      _pictureNodes.Clear();
    }

    // levelIndex is 1 based here.
    private void ShowPicture(bool isPlayer, string uid, int levelIndex)
    {
      if (levelIndex <= 1 || levelIndex > _sagaMapNodes.Length)
      {
        return;
      }

      if (OnLevelNeeded != null)
      {
        OnLevelNeeded(levelIndex);
      }

      // GetNodeForLevel will clamp the level's index into a valid node index
      // (in case it's bigger than the map's last node)
      SagaMapNode node = GetNodeForLevel(levelIndex);
      FriendsOnNode friendsOnNode = node.GetComponent<FriendsOnNode>();
      if (isPlayer)
      {
        friendsOnNode.AddPlayer(uid);
      }
      else
      {
        friendsOnNode.AddFriend(uid);
      }

      if (_pictureNodes.IndexOf(friendsOnNode) == -1)
      {
        _pictureNodes.Add(friendsOnNode);
      }
    }

    private void HandleOnSocialNetworkLoginChanged(SocialNetwork network, SocialLoginType type)
    {
      StartCoroutine(RefreshPicturesCoroutine());
    }

    private void HandleFriendProgressLoaded()
    {
      StartCoroutine(RefreshPicturesCoroutine());
    }

    // checks if the node for the given level is within the camera view (along the X axis)
    public bool IsNodeOnScreen(int levelIndex)
    {
      SagaMapNode node = GetNodeForLevel(levelIndex);
      if (node)
      {
        Camera camera = node.GetComponentInParent<Canvas>().worldCamera;
        Vector3 nodeScreenPoint = camera.WorldToViewportPoint(node.transform.position);  // all coordinates 0~1
        return (nodeScreenPoint.x > 0 && nodeScreenPoint.x < 1);
      }

      return false;
    }

    public void SetMapNodes(SagaMapNode[] nodes)
    {
      _sagaMapNodes = (SagaMapNode[])nodes.Clone();
      mapControl.SizeInputRectToMapDistance();
    }

    public void SetMapNode(int index, SagaMapNode node)
    {
      _sagaMapNodes[index] = node;
    }

    public void AnimateStarsEarned(int levelIndex, int starsEarned, bool firstWin, Action onComplete)
    {
      mapControl.AutoScrolling = true;

      SagaMapNode node = GetNodeForLevel(levelIndex);
      node.AnimateStarsEarned(starsEarned, firstWin, delegate ()
      {
        mapControl.AutoScrolling = false;
        if (onComplete != null)
        {
          onComplete();
        }
      });
    }

    public void AnimateNodeActivation(int levelIndex, Action onComplete)
    {
      if (levelIndex != App.Instance.LocalPlayer.Profile.GetLevelProgress().GetHighestLevelCompleted())
      {
        GetNodeForLevel(levelIndex).AnimateNodeActivation(onComplete);
      }
      else if (onComplete != null)
      {
        onComplete();
      }
    }

    public void AnimateNodeSelection(int levelIndex, Action onComplete)
    {
      GetNodeForLevel(levelIndex).AnimateNodeSelection(onComplete);
    }

    public void AnimateNodeDeselection(int levelIndex)
    {
      GetNodeForLevel(levelIndex).AnimateNodeDeselection();
    }

    public void AnimateCurrentNodeActivation()
    {
      int levelIndex = App.Instance.LocalPlayer.Profile.GetLevelProgress().GetHighestLevelCompleted();
      if (levelIndex <= _sagaMapNodes.Length)
      {
        GetNodeForLevel(levelIndex).AnimateNodeActivation(null);
      }
    }

    public void AnimateCurrentNodeDeactivation()
    {
      // We have to use the next level because it's still unplayed and the player
      // has just decided to replay the previous level.
      int levelIndex = App.Instance.LocalPlayer.Profile.GetLevelProgress().GetHighestLevelCompleted();
      if (levelIndex < _sagaMapNodes.Length)
      {
        GetNodeForLevel(levelIndex + 1).AnimateNodeDeactivation();
      }
    }

    public void AnimateCurrentNodeReactivation()
    {
      // We have to use the next level because it's still unplayed and the player
      // has just backed out of the replay.
      int levelIndex = App.Instance.LocalPlayer.Profile.GetLevelProgress().GetHighestLevelCompleted();
      if (levelIndex < _sagaMapNodes.Length)
      {
        GetNodeForLevel(levelIndex + 1).AnimateNodeReactivation();
      }
    }

    public void SetNodeStateNextFrame(int levelIndex, UIButtonMapLevelNode.MapLevelNodeState state)
    {
      if (levelIndex != App.Instance.LocalPlayer.Profile.GetLevelProgress().GetHighestLevelCompleted())
      {
        GetNodeForLevel(levelIndex).SetNodeStateNextFrame(state);
      }
    }

    public bool RollForTreasureChest(int starsEarned, LevelDescription level, bool firstTime, System.Action spawnCallback)
    {
      treasureChestSpawner.Initialize();
      return treasureChestSpawner.SpawnChestIfPending(level, spawnCallback);
    }

    public void DisableVisuals(bool disable)
    {
      for (int i = visualsToDisable.Count, j = 0; j < i; j++)
      {
        visualsToDisable[j].SetActive(!disable);
      }
    }

    private void NotifiedPendingSceneTransition()
    {
      isTransitioningLevel = true;
    }

    [Serializable]
    public class FUETrigger
    {
      public int Level;
      public DialogSequence Sequence;
    }

    private static bool _hasShownGameStartYet;

    public GameObject LevelSelectPrefab;

    public Canvas MapCanvas;

    public OfferDescription FactoryOffer;

    public Transform ParallaxLayer;

    public float ParallaxLayerSpeedMultiplier;

    public float ActiveNodePercentFromScreenBottom = 0.33f;

    private readonly List<FriendsOnNode> _pictureNodes = new List<FriendsOnNode>();

    public FUETrigger[] FUETriggers;

    public GameObject BonusIndicator;

    public Text BonusTimeRemainingIndictator;

    public GameObject FriendsProfilePrefab;

    public MapTouchHandler mapControl;

    public CanvasGroup MainGroup;

    public CanvasGroup FUEGroup;

    public float CenteredPercentOffset;

    public float autoScrollDelay = 0.75f;

    public float autoScrollDuration = 1f;

    private bool mapNodeSelectionEnabled = true;

    public float TabCameraOffsetDistance = 20f;

    public float TabCameraTilt = -90f;

    private Vector3 startingCameraPosition = Vector3.zero;

    public TreasureChestSpawner treasureChestSpawner;

    private Vector3 startingCameraOrientation = Vector3.zero;

    public List<GameObject> visualsToDisable;

    private Vector3 ParallaxLayerNeutralPosition = Vector3.zero;

    private ScrollRect MapScrollRect;

    private Transform MapSlider;

    private SagaMapNode[] _sagaMapNodes;

    private MapParallaxer parallaxer;

    private MapNodePlacer _placer;

    private ObjectiveBanner _objectiveBanner;

    private GameObject craftingTabObject;

    private GameObject constellationsTabObject;

    private bool isTransitioningLevel;

    public static SagaMap Instance
    {
      get;
      private set;
    }

    public event Action OnMapDestroyed;

    public static event Action OnMapCreated;

    public event Action<int> OnLevelNeeded;
  }
}
