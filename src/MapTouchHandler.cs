using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using Bejeweled;
using Bejeweled.Meta.Saga;
using System.Collections;
using Object = UnityEngine.Object;

public class MapTouchHandler : MonoBehaviour
{
    [SerializeField] private GameObject cameraObject;
    [SerializeField] private Transform localCamera;
    [SerializeField] private SplinePath path;
    [SerializeField] private Vector3 cameraOffset;
    [SerializeField] private ScrollRect scrollRect;
    [SerializeField] private float scrollScaleFactor;
    [SerializeField] private float maxScrollPercent = 0.745f; //instead of subtracting the offset amount from the final spline position (which might be incorrect with the tilt), subtract 5% of the map width (in normalized form)

    public event Action OnScrolled;

    const float frictionConst = 0.018f;
    const float frictionDecay = 0.99f;
    const float magnitudeScaleAdjustment = 0.15f;
    const float HoldMovementThreshhold = 3.0f;
    const int loopLimit = 1000;

    public Transform LocalCamera { get { return this.localCamera; } }

    public float currentPosition { get; private set; }

    private bool _autoScrolling;
    public bool AutoScrolling
    {
        get { return _autoScrolling; }
        set
        {
            if (value)
            {
                SagaMap.Instance.DisableMapNodeSelection();
            }
            else
            {
                SagaMap.Instance.EnableMapNodeSelection();
            }
            _autoScrolling = value;
            scrollRect.enabled = !value;
        }
    }

    private Vector2 imageSize;
    private Coroutine scrollCoroutine;
    private Coroutine inertiaCoroutine;

    private Action onScrollComplete;

    private float currentDirection;
    private float currentMagnitude;

    public void SizeInputRectToMapDistance()
    {
        var scrollImageRect = scrollRect.content;
        var distance = path.GetApproximatePathLength();
        imageSize = scrollImageRect.offsetMax;
        imageSize.x = distance * GetComponentInParent<Canvas>().referencePixelsPerUnit * scrollScaleFactor;
        scrollImageRect.offsetMax = imageSize;
    }

    public bool IsScrollingDisabled()
    {
        return !gameObject.activeInHierarchy || !scrollRect.enabled;
    }

    void OnDisable()
    {
        if(scrollCoroutine != null)
        {
            StopCoroutine(scrollCoroutine);
            scrollCoroutine = null;
        }

        if(onScrollComplete != null)
        {
            onScrollComplete();
            onScrollComplete = null;
        }

        _autoScrolling = false;
        scrollRect.enabled = true;
    }

    /// <summary>
    /// Determines the direction of the current drag
    /// </summary>
    /// <returns></returns>
    private float GetDragDirection(PointerEventData pointerData)
    {
        float direction = Math.Sign(pointerData.delta.x);
        if(direction == 0)
        {
            direction = Input.mousePosition.x > pointerData.pressPosition.x ? 1 : -1;
        }

        return -direction;
    }

    /// <summary>
    /// Determines the magnitude of the current drag
    /// </summary>
    /// <returns></returns>
    private float GetDragMagnitude(PointerEventData pointerData, float direction)
    {
        float magnitude = Mathf.Max(pointerData.delta.magnitude, Mathf.Abs(pointerData.delta.x));
        magnitude *= magnitudeScaleAdjustment;
        if(magnitude > HoldMovementThreshhold && direction == currentDirection)
        {
            magnitude = Mathf.Max(magnitude, currentMagnitude);
        }

        return magnitude;
    }

    /// <summary>
    /// Grabs the scroll wheel from a user stops movement if it was in motion.
    /// </summary>
    public void OnDragBegin(BaseEventData eventData)
    {
        if(IsScrollingDisabled())
        {
            return;
        }

        var pointerData = (PointerEventData)eventData;

        float direction = GetDragDirection(pointerData);
        float magnitude = GetDragMagnitude(pointerData, direction);

        currentDirection = direction;

        if(magnitude < 1.0f)
        {
            currentDirection = 0.0f;
            if(onScrollComplete != null)
            {
                onScrollComplete();
                onScrollComplete = null;
            }

            StopAllCoroutines();
            scrollCoroutine = null;
            AutoScrolling = false;
        }
    }

    /// <summary>
    /// Moves the camera given a delta of the map movement.
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(BaseEventData eventData)
    {
        if(IsScrollingDisabled())
        {
            return;
        }

        var pointerData = (PointerEventData)eventData;
        float delta = -pointerData.delta.x;
        
        currentDirection = Mathf.Sign(delta);
        currentMagnitude = Mathf.Abs(delta);

        ScrollByDelta(delta);
    }

    /// <summary>
    /// Obtain the distance and direction for with which to proceed with simulating "inertial motion"
    /// and adjusting the scroll rect and thus the camera position.
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDragEnd(BaseEventData eventData)
    {
        if(IsScrollingDisabled())
        {
            return;
        }

        var pointerData = (PointerEventData)eventData;

        float direction = GetDragDirection(pointerData);
        float magnitude = Mathf.Max(currentMagnitude, GetDragMagnitude(pointerData, direction));

        if(magnitude != 0.0f)
        {
            currentDirection = direction;
        }
        
        ContinueDragInertia(magnitude);
    }

    public void ApplyDragInertia(float delta)
    {
        currentDirection = Mathf.Sign(delta);

        ContinueDragInertia(Mathf.Abs(delta * magnitudeScaleAdjustment));
    }

    /// <summary>
    /// Continues the swipe inertia on the map.
    /// </summary>
    public void ContinueDragInertia(float magnitude)
    {
        if(magnitude != 0.0f)
        {
            if(inertiaCoroutine != null)
            {
                StopCoroutine(inertiaCoroutine);
            }
            inertiaCoroutine = StartCoroutine(DragInertiaRoutine(magnitude));
        }        
    }

    /// <summary>
    /// Coroutine that deals with the drag inertia.
    /// </summary>
    /// <param name="swipeMagnitude"></param>
    /// <returns></returns>
    private IEnumerator DragInertiaRoutine(float swipeMagnitude)
    {
        int count = loopLimit;

        float friction = frictionConst * swipeMagnitude;

        currentMagnitude = swipeMagnitude;

        while(count > 0 && currentMagnitude > 0.0f)
        {
            ScrollByDelta(currentDirection * currentMagnitude);
            currentMagnitude -= friction;
            friction *= frictionDecay;
            count--;
            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// Callback for scrolling with user input or automatically.
    /// This is bound to ScrollRect, and will be triggered whenever a scroll
    /// action is called either with a drag or hold action
    /// </summary>
    public void OnScrollPositionChanged()
    {
        currentPosition = scrollRect.horizontalNormalizedPosition;

        MoveCamera(currentPosition);
    }

    /// <summary>
    /// Get the current normalized distance the user has scrolled the map
    /// relative to the max distance they are capable of scrolling.
    /// </summary>
    /// <returns></returns>
    public float GetScrollDistancePercent()
    {
        return scrollRect.horizontalNormalizedPosition / maxScrollPercent;
    }

    /// <summary>
    /// Gets the index of the Node closest to the given scroll percent.
    /// </summary>
    /// <param name="percent">The percent of the abstract line that separates the data nodes</param>
    /// <returns></returns>
    public int GetClosestNodeIndexAtScrollingPercent(float percent)
    {
        return SagaMap.Instance.GetNodeIndexForPercentOfMaxDistance(percent);
    }

    /// <summary>
    /// Callback to SplinePath for assigning the details to the camera.
    /// </summary>
    /// <param name="normalizedPosition"></param>
    private void MoveCamera(float normalizedPosition)
    {
        //Stop the camera and cancel any inertia if we've gone past the end.
        if(scrollRect.horizontalNormalizedPosition > maxScrollPercent)
        {
            scrollRect.horizontalNormalizedPosition = maxScrollPercent;
            normalizedPosition = scrollRect.horizontalNormalizedPosition;
            scrollRect.StopMovement();
        }
        else if(scrollRect.horizontalNormalizedPosition < 0.0f)
        {
            scrollRect.horizontalNormalizedPosition = 0.0f;
            normalizedPosition = 0.0f;
            scrollRect.StopMovement();
        }

        var newPosition = path.GetPositionOnPath(normalizedPosition);
        newPosition += cameraOffset;
        cameraObject.transform.position = newPosition;
        if (OnScrolled != null)
        {
            OnScrolled();
        }
    }

    /// <summary>
    /// Jump to a specific normalized position on the map and activate
    /// the nearest trigger behind the camera.
    /// </summary>
    /// <param name="normalizedPosition"></param>
    public void JumpToPosition(float normalizedPosition)
    {
        scrollRect.horizontalNormalizedPosition = normalizedPosition;
        OnScrollPositionChanged();

        var triggers = path.triggers;
        for (int i = triggers.Count - 1; i >= 0; i--)
        {
            if (triggers[i].transform.position.x < cameraObject.transform.position.x)
            {
                triggers[i].Activate(cameraObject.transform);
                break;
            }
        }
    }

    /// <summary>
    /// Jump to position on map that corresponds to the node's curve point.
    /// </summary>
    /// <param name="nodeIndex"></param>
    /// <param name="map"></param>
    public void JumpToNodePosition(int nodeIndex, SagaMap map)
    {
        JumpToPosition(GetNodePosition(nodeIndex, map));
    }

    /// <summary>
    /// Lerps the map from it's current state, towards its state centered on a specific node's position.
    /// </summary>
    /// <param name="nodeIndex"></param>
    /// <param name="map"></param>
    public void AutoScrollToNodePosition(int nodeIndex, SagaMap map, float delay, Action onComplete)
    {
        if(scrollCoroutine != null)
        {
            if(onScrollComplete != null)
            {
                onScrollComplete();
                onScrollComplete = null;
            }

            StopCoroutine(scrollCoroutine);
        }

        onScrollComplete = onComplete;
        scrollCoroutine = StartCoroutine(AutoScrollCoroutine(nodeIndex, map, delay));
    }

    private IEnumerator AutoScrollCoroutine(int nodeIndex, SagaMap map, float delay)
    {
        AutoScrolling = true;

        if (delay > 0.0f)
        {
            yield return new WaitForSeconds(delay);
        }

        var startPosition = scrollRect.horizontalNormalizedPosition;
        var finalPosition = GetNodePosition(nodeIndex - 1, map);

        float current = 0.0f;
        while (current < 1.0f)
        {
            current += Time.deltaTime / map.autoScrollDuration;
            JumpToPosition(Mathf.Lerp(startPosition, finalPosition, QuadraticEaseInOut(current, 1.0f)));
            yield return null;
        }

        JumpToPosition(finalPosition);

        if(onScrollComplete != null)
        {
            onScrollComplete();
            onScrollComplete = null;
        }

        AutoScrolling = false;
        scrollCoroutine = null;
    }

    private float QuadraticEaseInOut(float currentTime, float duration)
    {
        currentTime /= (duration / 2.0f);
        if (currentTime < 1)
        {
            return 0.5f * currentTime * currentTime;
        }

        currentTime--;
        return -0.5f * ((currentTime) * (currentTime - 2) - 1);
    }
    
    /// <summary>
    /// Data Transform -> MapPosition
    /// A function that returns a near - best representation of the map position near, as a normalized
    /// value for indexing into a spline for a given node's position on the map. This is AD Hoc function and
    /// will need to be changed alongside the map's artwork (and data definition) changes.
    /// </summary>
    /// <param name="nodeIndex">Index of node to query</param>
    /// <param name="map">The map object containing the abstract curve. Map should be set for the stage.</param>
    /// <returns>The normalized position on the map where the node should be located.</returns>
    public float GetNodePosition(int nodeIndex, SagaMap map)
    {
        int divisions = 5;
        float offset = -0.5f;

        var nodePosition = map.GetNodePosition(nodeIndex).position;

        nodeIndex *= divisions;

        const int Initialized = 0;
        const int ScanningForward = 1;
        const int ScanningBackward = -1;
        const int Done = 2;

        int direction = Initialized;
        float bestDistance = float.PositiveInfinity;
        float bestValue = 0.0f;
        float firstValue = 0.0f;

        int count = nodeIndex;

        while (direction != Done)
        {
            float normalizedValue = (float)count / ((float)(App.LocalPlayer.Metagame.Description().Campaign.LevelDescriptions.Count * divisions));

            if (nodeIndex == 0)
            {
                offset = 0;
            }

            float targetValue = normalizedValue + offset / App.LocalPlayer.Metagame.Description().Campaign.LevelDescriptions.Count;

            targetValue = Mathf.Clamp(targetValue, 0.0f, 1.0f);

            var pos = path.GetPositionOnPath(targetValue);
            float distance = Vector3.Distance(pos, nodePosition);

            // 0, 1, or -1.
            switch (direction)
            {
                case Initialized:
                    bestDistance = distance;
                    bestValue = normalizedValue;
                    firstValue = normalizedValue;
                    direction = ScanningForward;
                    break;
                case ScanningForward:
                    if (distance > bestDistance)
                    {
                        if (bestValue == firstValue)
                        {
                            count = nodeIndex;
                            direction = ScanningBackward;
                        }
                        else
                        {
                            return bestValue;
                        }
                    }
                    else
                    {
                        bestDistance = distance;
                        bestValue = normalizedValue;
                    }
                    break;
                case ScanningBackward:
                    if (distance > bestDistance)
                    {
                        return bestValue;
                    }

                    bestDistance = distance;
                    bestValue = normalizedValue;
                    break;
            }
            
            count += direction;
            if (count >= App.LocalPlayer.Metagame.Description().Campaign.LevelDescriptions.Count * divisions)
            {
                if (bestValue == firstValue)
                {
                    count = nodeIndex - 1;
                    direction = ScanningBackward;
                }
                else
                {
                    return bestValue;
                }
            }
           else if (count < 0 )
            {
               return bestValue;
           }
        }

        return bestValue;

    }

    /// <summary>
    /// Scroll the map by a specific value
    /// </summary>
    public void ScrollByDelta(float delta)
    {
        scrollRect.horizontalNormalizedPosition += delta/imageSize.x;
    }

    /// <summary>
    /// Enables or disables the scrolling on the map given true or false.
    /// </summary>
    /// <param name="enable"></param>
    public void EnableTouchScrolling(bool enable)
    {
        scrollRect.enabled = AutoScrolling ? false : enable;
    }
}
