/*
 * Scrolls background layers sideways and scrolls the gradient as moves are spent. A
 * MovesRemainingChanged event becomes a target position, which ScrollCoroutine eases toward over
 * scrollDurationInSeconds through scrollCurve. A new target during a scroll folds the progress so
 * far into currentScrollPosition and retargets the coroutine that is already running. Each applied
 * position reaches every layer and the gradient. The gradient update waits while the gradient is
 * inactive. SnapshotController is asked to re-render on every scroll frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Bejeweled;
using Bejeweled.Events;

// Controls where on the level background scrolling things are.
// Will scroll every time moves change.
[RequireComponent(typeof(SnapshotController))]
public class LevelBackgroundController : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy; the last instance to wake wins.
	/// </summary>
	public static LevelBackgroundController Instance
	{
		get;
		private set;
	}

	[Serializable]
	public class LayerInfoFast
	{
		[SerializeField]
		private GameObject layer;

		[SerializeField]
		private float horzScrollDistance;

		private Vector3 neutralPosition;
		
		public GameObject Layer { get { return layer; } }

		public void InitConstraints()
		{
			// Captured once in Awake; every later SetScroll offsets from this point.
			this.neutralPosition = this.layer.transform.localPosition;
		}

		public void SetScroll(float portionOfDistance)
		{
			// With horzScrollDistance 300 and portion 0.5, the layer sits 150 units right of
			// neutral.
			this.layer.transform.localPosition = this.neutralPosition
				+ new Vector3( horzScrollDistance * portionOfDistance, 0.0f, 0.0f);
		}

	}
	
	[SerializeField] private DynamicUIGradient dynamicGradient;
	[SerializeField] private float scrollDurationInSeconds = 1f; 
	[SerializeField] private AnimationCurve scrollCurve = new AnimationCurve();
	[SerializeField] private List<LayerInfoFast> layers = new List<LayerInfoFast>();
	
	/* coroutine state machine */
	private Coroutine currentCoroutine = null;
	private Coroutine gradientWaiter = null;
	private float currentScrollPosition = 0f;
	private float coroutineStartTime;
	private float coroutineEndTime;
	private float coroutineDurationSeconds;
	private float coroutineTargetScrollPosition;
	private SnapshotController snapShot;
	

	public void Awake()
	{
		Instance = this;

		for(int i =0; i < this.layers.Count; ++i) {
			var layer = this.layers[i];
			if ( layer.Layer == null )
				continue;
			layer.InitConstraints();
		}

		this.snapShot = GetComponent<SnapshotController>();
	}

	public void Start()
	{
		App.Instance.EventManager.RegisterListenerForEvent<MovesRemainingChanged>(HandleOnMovesRemainingChangedEvent);
		Reset();
	}

	void OnDestroy()
	{
		App.Instance.EventManager.UnregisterListenerForEvent<MovesRemainingChanged>(HandleOnMovesRemainingChangedEvent);
		Instance = null;
	}
	
	private void HandleOnMovesRemainingChangedEvent(MovesRemainingChanged param)
	{
		// With 40 max and 10 remaining the fraction is 0.25, so the target becomes 0.75. Zero max
		// moves gives fraction 1, and the target becomes 0.
		float scrollPosition = param.MaxMoves != 0 ? (float)param.MovesRemaining / (float)param.MaxMoves : 1;
		ScrollLayers(1 - scrollPosition, scrollDurationInSeconds);
	}

	public void StartLastHurrah(float duration)
	{
	}
	
	public void OnEnable()
	{
		Reset();
    }
	
	/// <summary>
	/// Called from both OnEnable and Start. It snaps everything to 0 before stopping any scroll so
	/// no stale position stays applied.
	/// </summary>
	public void Reset()
	{
		// Clear active routines
		ScrollImmediate(0);
		currentScrollPosition = 0;
		if (currentCoroutine != null) {
			StopCoroutine(currentCoroutine);
			currentCoroutine = null;
		}

		this.snapShot.StartUpdateRender();
	}
	
	private void ScrollLayers(float targetScrollPosition, float durationSeconds)
	{
		if(currentCoroutine != null)
		{
			float p = scrollCurve.Evaluate((Time.time - coroutineStartTime) / coroutineDurationSeconds);
			// Bakes in-flight progress as the new start. For example, going from 0.2 toward 0.6
			// with p 0.5 restarts from 0.4.
			currentScrollPosition = currentScrollPosition + p * (coroutineTargetScrollPosition - currentScrollPosition);
		}

		coroutineDurationSeconds = durationSeconds;
		coroutineStartTime = Time.time;
		coroutineEndTime = Time.time + durationSeconds;
		coroutineTargetScrollPosition = targetScrollPosition;
		
		if(currentCoroutine == null)
		{
			currentCoroutine = StartCoroutine(ScrollCoroutine());
		}
	}
	
	private IEnumerator ScrollCoroutine()
	{
		// Time-based, so frame rate changes only smoothness, not duration.
		while(Time.time < coroutineEndTime)
		{
			this.snapShot.StartUpdateRender();

			float p = scrollCurve.Evaluate((Time.time - coroutineStartTime) / coroutineDurationSeconds);

			// normalizedScrollPosition interpolates between currentScrollPosition and coroutineTargetScrollPosition
			// Needed so that scrolls can interrupt
			
			float normalizedScrollPosition = currentScrollPosition + p * (coroutineTargetScrollPosition - currentScrollPosition);

			ScrollImmediate(normalizedScrollPosition);
			
			yield return null;
		}
		
		// Applies the exact target after the loop, since the last frame's curve value may fall
		// short.
		ScrollImmediate(coroutineTargetScrollPosition);
		currentScrollPosition = coroutineTargetScrollPosition;
		currentCoroutine = null;
	}
	
	private void ScrollImmediate(float normalizedScrollPosition)
	{
		for(int i =0; i < this.layers.Count; ++i) {
			var layer = this.layers[i];
			if ( layer.Layer == null )
				continue;
			layer.SetScroll(normalizedScrollPosition);
		}

		if(dynamicGradient != null)
		{
			if(dynamicGradient.isActiveAndEnabled)
			{
				dynamicGradient.ScrollTo(normalizedScrollPosition);
			}
			else
			{
				// Reset waiter
				if(gradientWaiter != null)
				{
					StopCoroutine(gradientWaiter);
				}
				
				// Only one waiter exists; restarting it makes only the newest position reach the
				// gradient.
				gradientWaiter = StartCoroutine(RenderAfterGradientReady(normalizedScrollPosition));
			}
		}
	}
	
	// Race condition between Start() for this class and anything that might be calling ScrollImmediate.
	private IEnumerator RenderAfterGradientReady(float normalizedScrollPosition)
	{
		if(dynamicGradient == null)
		{
			yield break;
		}

		while(true)
		{
			if(dynamicGradient.isActiveAndEnabled)
			{
				dynamicGradient.ScrollTo(normalizedScrollPosition);
				this.snapShot.StartUpdateRender();
				yield break;
			}
			else
			{
				// Polls once per frame until the gradient becomes active.
				yield return new WaitForEndOfFrame();
			}
		}
	}
}
