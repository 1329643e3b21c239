using System;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Bejeweled;
using static Bejeweled.App;
using Bejeweled.Content;
using Bejeweled.View;
using Bejeweled.Ui;
using Bejeweled.Events;

/// <summary>
/// This script controlls the boost wheel that the user manipulates to choose a boost to use in the current game.  
/// </summary>
public class BoostWheel : MonoBehaviour
{
    /// <summary>
    /// Left direction const
    /// </summary>
    private const int LEFT_DIRECTION = -1; 

    /// <summary>
    /// Right direction const
    /// </summary>
    private const int RIGHT_DIRECTION = 1;

    /// <summary>
    /// The degrees in circle
    /// </summary>
    private const int DEGREES_IN_CIRCLE = 360;

    /// <summary>
    /// The max boosts onscreen
    /// </summary>
    private const int MAX_ONSCREEN_BOOSTS = 7;

    /// <summary>
    /// The minimum number of boosts which allow the user to scroll
    /// </summary>
    [SerializeField]
    private int minimumNumberOfBoostForScrolling;

    /// <summary>
    /// The speed at which the wheel scrolls when the user drags on the wheel
    /// </summary>
    [SerializeField]
    private float scrollSpeed;
    
    /// <summary>
    /// List of the empty game objects which are the anchors the icons get added to
    /// </summary>
    [SerializeField]
    private List<GameObject> boostAnchors;
    
    /// <summary>
    /// The rotating wheel which is the overall wheel (or class representation) the user rotates to select boosts
    /// </summary>
    [SerializeField]
    private Transform rotatingWheel;

    /// <summary>
    /// The full-screen area that allows you to spin the wheel
    /// </summary>
    [SerializeField]
    private DragHandlerHelper backgroundDragArea;

    /// <summary>
    /// The boost icon prefab
    /// </summary>
    [SerializeField]
    private GameObject boostIconPrefab;

    /// <summary>
    /// True while a boost icon is being dragged
    /// </summary>
    private bool _isDragging;
    
    /// <summary>
    /// True if we want to allow the user to drag to rotate the wheel
    /// </summary>
    private bool _isDraggingAllowed = true;

    /// <summary>
    /// List of the visible boost icons
    /// </summary>
    private readonly List<RecipeIcon> _visibleBoostIcons = new List<RecipeIcon>();
    
    /// <summary>
    /// List of boost icons which are not visibly on the wheel
    /// </summary>
    private readonly List<RecipeIcon> _unusedBoostIcons = new List<RecipeIcon>();
    
    /// <summary>
    /// The data for the boosts which get displayed on the wheel
    /// </summary>
    private readonly List<BoostDescription> _boostData = new List<BoostDescription>();
    
    /// <summary>
    /// The select a recipe screen this wheel is on
    /// </summary>
    private SelectARecipe _crafting;

    /// <summary>
    /// The total number of boosts visible on the wheel at any given time.
    /// </summary>
    private int _visibleIconCount = MAX_ONSCREEN_BOOSTS;

    /// <summary>
    /// The number of unused boost prefabs which the wheel holds to rotate between for display
    /// </summary>
    private int _unusedIconCount = 1;

    /// <summary>
    /// The number of degrees each icon is from the one on its left
    /// </summary>
    private float _degreesPerIcon;

    /// <summary>
    /// The currently active boost  (being used in the next single player game)
    /// </summary>
    private BoostDescription _activeBoost;

    /// <summary>
    /// The index of the boost that is active and centered in the game wheel 
    /// </summary>
    private int _centerIndex;

    /// <summary>
    /// Perform special calculations for even icons centering or not
    /// </summary>
    private bool _centerForEvenIconCount;

    /// <summary>
    /// Keeps track of the wheel rotation (in degrees) relative to the anchors.
    /// This is a floating point rotation. 
    /// </summary>
    private float _currentIndexRotation;

    /// <summary>
    /// Used to lock and unlock dragging of the wheel 
    /// </summary>
    private bool _freezeDragging;

    /// <summary>
    /// Takes the index of the wheel's visible boosts and maps to the indexer which rotates the visible boosts
    /// </summary>
    private BoostWheelIndexer iconIndexer;

    /// <summary>
    /// The boost indexer which updates which boosts are visible in each indexer
    /// </summary>
    private BoostWheelIndexer boostIndexer;

    /// <summary>
    /// Array which maps from boost icon prefab index to the actual icon prefab order
    /// </summary>
    private RecipeIcon[] _boostIconsAtSlot;

    /// <summary>
    /// Releases the boost data, icon list and screen reference.
    /// </summary>
    private void OnDestroy()
    {
        _boostData.Clear();
        _visibleBoostIcons.Clear();
        _crafting = null;
    }

    /// <summary>
    /// Raises the enable event.
    /// </summary>
    private void OnEnable()
    {
        Init();
        
        ViewBoard.BoostActiveEvent += OnBoostActiveEvent;
        GameState.OnControlDisabled += App_GameState_OnControlDisabled;
        GameState.OnActionsActive += HandleOnActionsActive;

        App.Instance.EventManager.RegisterListenerForEvent<CraftingRedeemed>(HandleOnCraftingRedeemed);

        backgroundDragArea.OnDragEvent += OnBackgroundDrag;
        backgroundDragArea.OnDragEnded += OnBackgroundDragEnd;
    }

    /// <summary>
    /// Raises the disable event.
    /// </summary>
    private void OnDisable()
    {
    	ClearIcons();

        ViewBoard.BoostActiveEvent -= OnBoostActiveEvent;
        GameState.OnControlDisabled -= App_GameState_OnControlDisabled;
        GameState.OnActionsActive -= HandleOnActionsActive;

        App.Instance.EventManager.UnregisterListenerForEvent<CraftingRedeemed>(HandleOnCraftingRedeemed);

        backgroundDragArea.OnDragEvent -= OnBackgroundDrag;
        backgroundDragArea.OnDragEnded -= OnBackgroundDragEnd;
    }

    /// <summary>
    /// Set up the icons on the anchors and center the wheel
    /// </summary>
    private void InitWheel()
    {
        _crafting = Hud.Instance.GetCrafting();
        _degreesPerIcon = (float)DEGREES_IN_CIRCLE / boostAnchors.Count;

        // Init all the icons
        InitBoostIcons();

        UpdateIconStates();

        // Center the wheel on the center index
        CenterOnBoost(_centerIndex);
    }

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    private void Init()
    {
        InitBoostDataAndCenterIndex();
        InitWheel();
    }

    private void HandleOnActionsActive(bool active)
    {
        for (int ii = 0; ii < _visibleBoostIcons.Count; ii++)
        {
            RecipeIcon boost = _visibleBoostIcons[ii];
            
            boost.SetBoardInMotion(active);
        }
        
        UpdateIconStates();
    }

    private void HandleOnCraftingRedeemed(Bejeweled.Events.CraftingRedeemed craftingRedeemed)
    {
        UpdateIconStates();
    }

    /// <summary>
    /// Init the boost data and the center index.
    /// </summary>
    private void InitBoostDataAndCenterIndex()
    {
        _boostData.Clear();

        List<BoostDescription> allBoosts = Boosts.All.Items();

        for (int ii = 0; ii < allBoosts.Count; ii++)
        {
            BoostDescription boost = allBoosts[ii];
            if (!LocalPlayer.Profile.GetInventory().IsUnlocked(boost))
            {
                continue;
            }

            _boostData.Add(boost);
        }

        // Must have at least 6 to show 7 (or more)
        if (_boostData.Count < MAX_ONSCREEN_BOOSTS - 1)
        {
            _centerForEvenIconCount = (_boostData.Count % 2) == 0;
            _isDraggingAllowed = false;
            _visibleIconCount = _boostData.Count;
        }
        else
        {
            _visibleIconCount = MAX_ONSCREEN_BOOSTS;
            _isDraggingAllowed = true;
            _centerForEvenIconCount = false;
        }

        _centerIndex = _visibleIconCount / 2;

        // Init the circular indexer which controls which boosts are displayed in the window the user does not control
        boostIndexer = new BoostWheelIndexer(_boostData.Count, _visibleIconCount);
        boostIndexer.SetCenter(_centerIndex);        
    }

    /// <summary>
    /// Populate the boost icons that are displayed on the wheel.
    /// </summary>
    private void InitBoostIcons()
    {
        if (_boostIconsAtSlot == null)
        {
            _boostIconsAtSlot = new RecipeIcon[boostAnchors.Count];

            for(int boostIndex=0; boostIndex < _visibleIconCount + _unusedIconCount; ++boostIndex)
            {
                GameObject icon = Instantiate(boostIconPrefab);
                RecipeIcon boostIconScript = icon.GetComponent<RecipeIcon>();
                DraggableBoostIcon draggableBoostIcon = icon.GetComponent<DraggableBoostIcon>();
                TooltipHelper boostTooltip = boostIconScript.tooltipHelper;
                boostIconScript.owner = _crafting;
                boostIconScript.wheel = this;

                // The drag script controlling the icon is not the wheel since the wheel doesn't contain the icons
                draggableBoostIcon.SetWheel(this);
                boostTooltip.tooltipShown += OnBoostTooltipShown;

                boostIconScript.SetVisibility(false);
				
                if (boostIndex < _visibleIconCount)
                {
                    // Parent this boost to the anchor object
                    icon.transform.SetParent(boostAnchors[boostIndex].transform, false);
                    icon.SetActive(true);

                    _visibleBoostIcons.Add(boostIconScript);
                    _boostIconsAtSlot[boostIndex] = boostIconScript;
                }
                else
                {
                    // Parent this boost to the owner transform so we can keep track of it
                    icon.transform.SetParent(transform, false);
                    icon.SetActive(false);
                    _unusedBoostIcons.Add(boostIconScript);
                }
            }

            //  Init the circular indexer which controls which boosts are displayed in the window the user does not control
            iconIndexer = new BoostWheelIndexer(boostAnchors.Count, _visibleIconCount);
            iconIndexer.SetCenter(_centerIndex);

            SetVisibleBoosts();
            FixIconRotation(rotatingWheel.localEulerAngles);
        }
    }

    /// <summary>
    /// Clears the icons
    /// </summary>
    private void ClearIcons()
    {
        for (int jj = 0; jj < _visibleBoostIcons.Count; jj++)
        {
            Destroy(_visibleBoostIcons[jj].gameObject);
        }
        
        _visibleBoostIcons.Clear();
        for (int jj = 0; jj < _unusedBoostIcons.Count; jj++)
        {
            Destroy(_unusedBoostIcons[jj].gameObject);
        }
        
        _unusedBoostIcons.Clear();
        _boostIconsAtSlot = null;
    }
    #region Get Boost Information
    /// <summary>
    /// Gets the first visible count of icons.
    /// </summary>
    /// <returns>The first visible icons.</returns>
    /// <param name="visibleCount">Visible count.</param>
    private List<RecipeIcon> GetVisibleIcons(int visibleCount)
    {
        List<RecipeIcon> result = new List<RecipeIcon>();

        for (int ii = 0; ii < visibleCount && ii < _visibleBoostIcons.Count; ii++)
        {
            RecipeIcon icon = _visibleBoostIcons[ii];
            result.Add(icon);
        }
        return result;
    }

    /// <summary>
    /// Gets the next visible count of icons.
    /// </summary>
    /// <returns>The visible boost descriptions.</returns>
    /// <param name="visibleCount">Visible count.</param>
    private List<BoostDescription> GetVisibleBoostDescriptions(int visibleCount)
    {
        List<BoostDescription> result = new List<BoostDescription>();

        int bi = 0;
        for (int ii = 0; ii < visibleCount; ii++)
        {
            BoostDescription boost = _boostData[bi++];

            result.Add(boost);

            if (bi >= _boostData.Count)
            {
                bi = 0;
            }
        }

        return result;
    }
    #endregion
    #region Set Visible Boosts
    /// <summary>
    /// Sets the visible boosts.
    /// </summary>
    private void SetVisibleBoosts()
    {
        List<BoostDescription> nextVisibleBoosts = GetVisibleBoostDescriptions(_visibleIconCount);

        int count = Mathf.Min(_visibleBoostIcons.Count, nextVisibleBoosts.Count);
        for (int ii = 0; ii < count; ii++)
        {
            RecipeIcon recipeIcon = _visibleBoostIcons[ii];
            recipeIcon.Boost = nextVisibleBoosts[ii];
            recipeIcon.SetVisibility(true);
        }
    }
    #endregion
    #region Boost Event Handler

    /// <summary>
    /// Updates boost icon states, to prevent more than 1 boost at a time 
    /// </summary>
    /// <param name="boostActive"></param>
    private void OnBoostActiveEvent(bool boostActive)
    {
        int count = _visibleBoostIcons.Count;

        for (int ii = 0; ii < count; ii++)
        {
            RecipeIcon boostIcon = _visibleBoostIcons[ii];
            boostIcon.LockBoosts(boostActive);
            boostIcon.UpdateState(_activeBoost);
        }
    }

    /// <summary>
    /// Boost locking by control disabled (ie fullscreen banner)
    /// </summary>
    /// <param name="controlDisabled"></param>
    void App_GameState_OnControlDisabled(bool controlDisabled)
    {
        _freezeDragging = controlDisabled;

        if (controlDisabled)
        {
            LockItDown();
        }
        else
        {
            UnlockItUp();
        }
    }
    #endregion
    #region Boost State and Lock Down

    /// <summary>
    /// Updates the state of visible icons only.
    /// </summary>
    private void UpdateIconStates()
    {
        for (int ii = 0; ii < _visibleBoostIcons.Count; ii++)
        {
            RecipeIcon boostIcon = _visibleBoostIcons[ii];

            if (boostIcon.IsVisible())
            {
                boostIcon.UpdateState(_activeBoost);
            }
        }
    }

    /// <summary>
    /// Determines whether this instance is draggable at this time. 
    /// </summary>
    /// <returns><c>true</c> if this instance is draggable; otherwise, <c>false</c>.</returns>
    private bool IsDraggingAllowed()
    {
        return _isDraggingAllowed && _freezeDragging == false;
    }

    /// <summary>
    /// Event that is fired when an icon triggers a tooltip
    /// </summary>
    private void OnBoostTooltipShown()
    {
        _freezeDragging = true;
        LockItDown();

        App.Instance.EventManager.RegisterListenerForEvent<HideTooltips>(OnTooltipsHidden);
    }

    /// <summary>
    /// Fired when the icons clear the tooltip. 
    /// </summary>
    private void OnTooltipsHidden(HideTooltips eventData)
    {
        App.Instance.EventManager.UnregisterListenerForEvent<HideTooltips>(OnTooltipsHidden);
        UnlockItUp();
        _freezeDragging = false;
    }

    /// <summary>
    /// Called when a boost begins to be dragged.
    /// </summary>
    /// <param name="boostObject">Boost object.</param>
    public void BoostDragStarted(GameObject boostObject)
    {
        _isDragging = true;

        LockItDown();
    }

    /// <summary>
    /// Locks the boost.
    /// </summary>
    private void LockItDown()
    {
        //only need to toggle hammer mode off (since it is on) if the game is in progress
        if (_activeBoost != null)
        {
            BoardTouchControl.Instance.ToggleHammerMode(_activeBoost);
            _activeBoost = null;
        }

        int count = _visibleBoostIcons.Count;
        for (int ii = 0; ii < count; ii++)
        {
            RecipeIcon boostIcon = _visibleBoostIcons[ii];

            boostIcon.LockBoosts(true);
        }
    }

    /// <summary>
    /// Unlocks the boosts
    /// </summary>
    private void UnlockItUp()
    {
        int count = _visibleBoostIcons.Count;
        for (int ii = 0; ii < count; ii++)
        {
            RecipeIcon boostIcon = _visibleBoostIcons[ii];
            boostIcon.LockBoosts(false);
        }
    }
    #endregion
    #region Boost Icon and Wheel Drag Helper Methods 
    /// <summary>
    /// Called when the boost is dragged on the screen
    /// </summary>
    /// <param name="pointerEventData">Pointer event data.</param>
    public void BoostDragged(PointerEventData pointerEventData)
    {
        if (!IsDraggingAllowed())
        {
            return;
        }
        
        Vector2 deltaPosition = pointerEventData.delta;
        if (_visibleBoostIcons.Count > minimumNumberOfBoostForScrolling)
        {
            float multiplier = GetRotationMultiplier();

            UserRotate(deltaPosition.x * scrollSpeed * multiplier);
        }
    }

    private void OnBackgroundDrag(PointerEventData pointerEventData)
    {
        BoostDragged(pointerEventData);
    }

    private void OnBackgroundDragEnd(PointerEventData pointerEventData)
    {
        BoostDragEnded(null);
    }

    /// <summary>
    /// Get the multiplier for the rotation direction. Recipe view has an alternate set of icons which requires
    /// the rotation to be reversed.
    /// </summary>
    /// <returns></returns>
    private float GetRotationMultiplier()
    {
        return (_crafting != null && _crafting.isInCraftingState == true ? 1.0f : -1.0f);
    }

    /// <summary>
    /// Called when boost dragging stops.
    /// </summary>
    /// <param name="boostObject">Boost object.</param>
    public void BoostDragEnded(GameObject boostObject)
    {
        _isDragging = false;

        if (_freezeDragging)
        {
            return;
        }

        UnlockItUp();
    }
    #endregion
    #region Rotation Calculations and Invokes
    /// <summary>
    /// Centers a boost at an index. Extends icon rotation by desired time 
    /// drag to center.
    /// </summary>
    /// <param name="boostIndex">Boost index.</param>
    /// <param name="rotationTimeS">time to rotate towards target index in seconds</param>
    private void CenterOnBoost(int boostIndex, float rotationTimeS = 0)
    {
        float rotationForIndex = GetRotationForIndex(boostIndex);
        float delta = rotatingWheel.eulerAngles.z - rotationForIndex;

        if (rotationTimeS > 0)
        {
            TweenRotate(-delta, rotationTimeS);
        }
        else
        {
            Rotate(-delta);
            _currentIndexRotation = rotatingWheel.eulerAngles.z;
        }
    }
    
    /// <summary>
    /// Centers the on an icon.
    /// </summary>
    /// <param name="icon">Boost</param>
    private void CenterOnIcon(RecipeIcon icon)
    {
        int boostIndex = boostAnchors.IndexOf(icon.transform.parent.gameObject);
        float rotationForIndex = GetRotationForIndex(boostIndex);
        CenterOnBoost(boostIndex, GetAutoRotationTime(rotatingWheel.localEulerAngles.z, rotationForIndex));
    }

    /// <summary>
    /// Get the rotation value (from the 'back' of the wheel) angle for the specified boost index.
    /// </summary>
    /// <returns>angle in degrees clockwise from directly behind the wheel</returns>
    /// <param name="index">Index.</param>
    private float GetRotationForIndex(int index)
    {
        float rotationForIndex = _degreesPerIcon * index;
        if (_centerForEvenIconCount)
        {
            rotationForIndex -= _degreesPerIcon / 2.0f;
        }

        return rotationForIndex;
    }

    /// <summary>
    /// Tween rotation delta up to delta degrees, over a certain amount of time. if > 0, rotate clockwise - else rotate ccw
    /// </summary>
    /// <param name="delta">floating point number for how many degrees to rotate, cw or ccw</param>
    /// <param name="time">Time in seconds to perform the tween animation,  affects rotation speed</param>
    private void TweenRotate(float delta, float time)
    {
        if (!IsDraggingAllowed())
        {
            return;
        }

        Vector3 localEulerAngles = rotatingWheel.localEulerAngles;
        localEulerAngles.z += delta;
        Action<Vector3> onUpdate = this.OnTweenRotateUpdate;
        LeanTween.rotateLocal(rotatingWheel.gameObject, localEulerAngles, Mathf.Max(0.15f, time)).setOnUpdate(onUpdate);
    }

    /// <summary>
    /// Called when the wheel is rotating. 
    /// </summary>
    /// <param name="rotation">Rotation.</param>
    private void OnTweenRotateUpdate(Vector3 rotation)
    {
        //  Caps the indexer rotation to the currentIndexRotation
        CheckForVisibleIconChanges(rotation.z);

        // Rotate each individual icon in the opposite direction to keep the icon straight
        rotation.z *= -1.0f;
        for (int ii = 0; ii < boostAnchors.Count; ii++)
        {
            boostAnchors[ii].transform.localEulerAngles = rotation;
        }
    }

    /// <summary>
    /// Gets the angle difference between two angles (relative to how they are moving)
    /// </summary>
    /// <returns>The shortest angle difference, in degrees.</returns>
    /// <param name="firstAngle">First angle.</param>
    /// <param name="secondAngle">Second angle.</param>
    private float GetShortestAngleDiff(float firstAngle, float secondAngle)
    {
        float diff = firstAngle - secondAngle;

        if (diff > 180.0f)
        {
            diff -= DEGREES_IN_CIRCLE;
        }
        else if (diff < -180.0f)
        {
            diff += DEGREES_IN_CIRCLE; 
        }

        return diff;
    }

    /// <summary>
    /// Gets the rotation time to use for an autorotation animation, including autoinches
    /// </summary>
    /// <returns>The auto rotation time.</returns>
    /// <param name="current">Current Angle</param>
    /// <param name="target">Target angle</param>
    private float GetAutoRotationTime(float current, float target)
    {
        const float baseAnimationTime = 0.05f;
        const float timeDegreeRatio = 0.22f;

        float shortestAngleDiff = GetShortestAngleDiff(current, target);
        shortestAngleDiff /= _degreesPerIcon;
        return Mathf.Max(timeDegreeRatio, baseAnimationTime + (Mathf.Abs(shortestAngleDiff) * timeDegreeRatio));
    }

    /// <summary>
    /// Fix an icon that has rotated all the way around to the back of the wheel (mirrored)
    /// </summary>
    /// <param name="rotation">Rotation.</param>
    private void FixIconRotation(Vector3 rotation)
    {
        // Rotate each individual icon in the opposite direction to keep the icon straight
        rotation.z *= -1.0f;
        for (int ii = 0; ii < boostAnchors.Count; ii++)
        {
            boostAnchors[ii].transform.localEulerAngles = rotation;
        }
    }


    /// <summary>
    /// Rotate the wheel delta amount in degrees, rotation in Z axis.
    /// </summary>
    /// <param name="delta">floating point number for how many degrees to rotate, cw or ccw</param>
    private void Rotate(float delta)
    {
        // Periodically wrap the container's rotation
        Vector3 rotation = rotatingWheel.localEulerAngles;
        rotation.z += delta;
        if (rotation.z > DEGREES_IN_CIRCLE)
        {
            rotation.z -= DEGREES_IN_CIRCLE;
            _currentIndexRotation -= DEGREES_IN_CIRCLE;
        }
        else if (rotation.z < 0)
        {
            rotation.z += DEGREES_IN_CIRCLE;
            _currentIndexRotation += DEGREES_IN_CIRCLE;
        }

        // Rotate the wheel.
        rotatingWheel.localEulerAngles = rotation;
        FixIconRotation(rotation);
    }
    #endregion
    #region Boost Indexing and Change State

    /// <summary>
    /// Checks for visible icon changes.
    /// </summary>
    /// <param name="actualRotation">Actual rotation.</param>
    private void CheckForVisibleIconChanges(float actualRotation)
    {
        float deltaRotation = _currentIndexRotation - actualRotation;

        while (Mathf.Abs(deltaRotation) > _degreesPerIcon / 2.0f)
        {
            if (deltaRotation > 0)
            {
                UpdateVisibleBoosts(RIGHT_DIRECTION);
                _currentIndexRotation -= _degreesPerIcon;
            }
            else
            {
                UpdateVisibleBoosts(LEFT_DIRECTION);
                _currentIndexRotation += _degreesPerIcon;
            }

            deltaRotation = _currentIndexRotation - actualRotation;
        }
    }

    /// <summary>
    /// User triggers a rotation
    /// </summary>
    /// <param name="delta">floating point number for how many degrees to rotate, cw or ccw</param>
    private void UserRotate(float delta)
    {
        Vector3 rotation = rotatingWheel.localEulerAngles;
        rotation.z += delta;

        CheckForVisibleIconChanges(rotation.z);

        Rotate(delta);
    }

    /// <summary>
    /// Updates the visible boosts.
    /// </summary>
    /// <param name="indexDirection">Left direction = -1, right positive</param>
    private void UpdateVisibleBoosts(int indexDirection)
    {
        BoostDescription boost;
        RecipeIcon addedIcon;
        RecipeIcon removedIcon;
        if (indexDirection < 0)
        {
            OnWheelMovedRight(out boost, out addedIcon, out removedIcon);
        }
        else
        {
            OnWheelMovedLeft(out boost, out addedIcon, out removedIcon);
        }

        addedIcon.Boost = boost;
        addedIcon.SetVisibility(true);
        removedIcon.SetVisibility(false);

        UpdateIconStates();
    }

    /// <summary>
    /// Gets the next right boost.
    /// </summary>
    /// <returns>The next right boost.</returns>
    private BoostDescription GetNextRightBoost()
    {
        boostIndexer.ModifyRightIndex(RIGHT_DIRECTION);
        boostIndexer.ModifyLeftIndex(RIGHT_DIRECTION);
        return _boostData[Mathf.Min(_boostData.Count - 1, boostIndexer.rightIndex)];
    }

    /// <summary>
    /// Gets the next left boost.
    /// </summary>
    /// <returns>The next left boost.</returns>
    private BoostDescription GetNextLeftBoost()
    {
        boostIndexer.ModifyLeftIndex(LEFT_DIRECTION);
        boostIndexer.ModifyRightIndex(LEFT_DIRECTION); // keep the window the same count

        // This is the boost that should be inserted at the left side
        return _boostData[boostIndexer.leftIndex];
    }

    /// <summary>
    /// Wheel came off the right side and we're adding a boost.
    /// </summary>
    /// <param name="boost">The boost to put in the new icon.</param>
    /// <param name="addedIcon">The icon to populate with the new boost.</param>
    /// <param name="removedIcon">An icon that has fled from the left window into the unused pile.</param>
    private void OnWheelMovedRight(out BoostDescription boost, out RecipeIcon addedIcon, out RecipeIcon removedIcon)
    {
        boost = GetNextRightBoost();  // Update the boost indexer, and get the boost data

        iconIndexer.ModifyRightIndex(RIGHT_DIRECTION);
        addedIcon = _unusedBoostIcons[0];
        addedIcon.transform.SetParent(boostAnchors[iconIndexer.rightIndex].transform, false);
        addedIcon.gameObject.SetActive(true);
        _unusedBoostIcons.Remove(addedIcon);
        _visibleBoostIcons.Add(addedIcon);
        _boostIconsAtSlot[iconIndexer.rightIndex] = addedIcon;

        removedIcon = _boostIconsAtSlot[iconIndexer.leftIndex];
        _boostIconsAtSlot[iconIndexer.leftIndex] = null;
        iconIndexer.ModifyLeftIndex(RIGHT_DIRECTION);

        removedIcon.transform.SetParent(transform, false);
        removedIcon.gameObject.SetActive(false);
        _visibleBoostIcons.Remove(removedIcon);
        _unusedBoostIcons.Add(removedIcon);
    }

    /// <summary>
    /// Wheel came off the left side and we're adding a boost.
    /// </summary>
    /// <param name="boost">The boost to put in the new icon.</param>
    /// <param name="addedIcon">The icon to populate with the new boost.</param>
    /// <param name="removedIcon">An icon that has fled from the right window into the unused pile.</param>
    private void OnWheelMovedLeft(out BoostDescription boost, out RecipeIcon addedIcon, out RecipeIcon removedIcon)
    {
        boost = GetNextLeftBoost(); // Update the boost indexer, and get the boost data

        iconIndexer.ModifyLeftIndex(LEFT_DIRECTION);
        addedIcon = _unusedBoostIcons[0];
        addedIcon.transform.SetParent(boostAnchors[iconIndexer.leftIndex].transform, false);
        addedIcon.gameObject.SetActive(true);
        _unusedBoostIcons.Remove(addedIcon);
        _visibleBoostIcons.Add(addedIcon);
        _boostIconsAtSlot[iconIndexer.leftIndex] = addedIcon;

        removedIcon = _boostIconsAtSlot[iconIndexer.rightIndex];
        _boostIconsAtSlot[iconIndexer.rightIndex] = null;
        iconIndexer.ModifyRightIndex(LEFT_DIRECTION);

        removedIcon.transform.SetParent(transform, false);
        removedIcon.gameObject.SetActive(false);
        _visibleBoostIcons.Remove(removedIcon);
        _unusedBoostIcons.Add(removedIcon);
    }
    #endregion
    #region Boost Icon and State Public Methods 

    /// <summary>
    /// Gets the icon for boost.
    /// </summary>
    /// <returns>The icon for boost.</returns>
    /// <param name="boost">Boost.</param>
    public RecipeIcon GetIconForBoost(BoostDescription boost)
    {
        int count = _visibleBoostIcons.Count;
        for (int ii = 0; ii < count; ii++)
        {
            RecipeIcon icon = _visibleBoostIcons[ii];
            if (icon.Boost == boost)
            {
                return icon;
            }
        }
        
        return null;
    }

    /// <summary>
    /// Sets the active boost.
    /// </summary>
    /// <param name="icon">Icon.</param>
    public void SetActiveBoost(RecipeIcon icon)
    {
        if (_isDragging) return;
        
        if (icon != null)
        {
            _activeBoost = icon.Boost;
            CenterOnIcon(icon);
        }
        else
        {
            _activeBoost = null;
        }
        
        UpdateIconStates();
    }
    #endregion
}
