using System;
using Bejeweled;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player's lives and the time until the next one, kept up to date each frame unless the
/// updates are held (while a refill plays).
/// </summary>
public class LivesWidget : MonoBehaviour
{
	public static LivesWidget LastInstance { get; private set; }

	public Text LivesLabel;
	public Text TimerLabel;
	public Animator CollectAnimator;

	private bool updatesDisabled;

	void Awake()
	{
		LastInstance = this;
	}

	void OnDestroy()
	{
		if (LastInstance == this)
		{
			LastInstance = null;
		}
	}

	void Update()
	{
		if (updatesDisabled)
		{
			return;
		}
		TimeSpan untilNext;
		int lives = ((ILifeGate)App.LocalPlayer.Metagame).LifeCheck(out untilNext, true);
		App.Localizer.UpdateTextWithString(LivesLabel, lives.ToString());
		App.Localizer.UpdateTextWithString(TimerLabel, untilNext.TotalSeconds > 0 ? string.Format("{0}:{1:00}", (int)untilNext.TotalMinutes, untilNext.Seconds) : string.Empty);
	}

	public void DisableUpdates(bool disable)
	{
		updatesDisabled = disable;
	}

	public void PlayCollectAnimation()
	{
		CollectAnimator.Play("LivesWidget_Collect");
	}
}
