/*
 * Parallaxer subclass that scrolls toward the end as moves run out, using its inherited scroll and
 * reset, and can fade a dimmer to black. It listens for MovesRemainingChanged only while enabled
 * and only when the app is initialized.
 */
using UnityEngine;
using UnityEngine.UI;
using Bejeweled;
using Bejeweled.Events;

public class LevelBackgroundParallaxer : Parallaxer
{
	public static LevelBackgroundParallaxer Instance
	{
		get;
		private set;
	}


	public Image BackgroundDimmer;
	public float ScrollDurationInSeconds = 1f;

	public override void Awake()
	{
		base.Awake();
		Instance = this;
	}

	void OnDestroy()
	{
		Instance = null;
	}

	private void HandleOnMovesRemainingChangedEvent(MovesRemainingChanged param)
	{
		float scrollPosition = param.MaxMoves != 0 ? (float)param.MovesRemaining / (float)param.MaxMoves : 1;
		// For example, 12 of 30 moves remaining gives 0.4, so it scrolls to 0.6.
		ScrollLayers(1 - scrollPosition, ScrollDurationInSeconds);
	}

	public void StartLastHurrah(float duration)
	{
		// Everything is about to happen!
		ScrollLayers(1, duration);
	}

	public void OnEnable()
	{
		if(App.Instance.IsInitialized)
		{
			App.Instance.EventManager.RegisterListenerForEvent<MovesRemainingChanged>(HandleOnMovesRemainingChangedEvent);
		}
		Reset();
		// The dimmer starts hidden on every enable until GoDim shows it.
		this.BackgroundDimmer.gameObject.SetActive(false);
	}

	public void OnDisable()
	{
		if(App.Instance.IsInitialized)
		{
			App.Instance.EventManager.UnregisterListenerForEvent<MovesRemainingChanged>(HandleOnMovesRemainingChangedEvent);
		}
	}

	public void GoDim()
	{
		this.BackgroundDimmer.gameObject.SetActive(true);
		// Tweens the dimmer's color to opaque black over one second.
		var descr = LeanTween.color(this.BackgroundDimmer.rectTransform, new Color(0.0f, 0.0f, 0.0f, 1.0f), 1 );
		descr.setEase( LeanTweenType.easeInOutCubic);
		descr.setLoopOnce();
		descr.delay = 0.0f;
	}
}
