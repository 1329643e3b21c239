using System;
using UnityEngine;
using UnityEngine.UI;
using Bejeweled;

// The countdown to the next daily challenge (the next local midnight), shown in its label; when it
// runs out, OnTimerComplete is raised and it counts to the next one.
public class DailyTimer : MonoBehaviour
{
	public static event Action OnTimerComplete;

	public Text TimeLeftLabel;
	private DateTime resetTime;

	void OnEnable()
	{
		resetTime = NextReset();
	}

	void Update()
	{
		DateTime now = App.Instance.Platform.TimeOfDayClock.CurrentTime;
		if (now >= resetTime)
		{
			resetTime = NextReset();
			if (OnTimerComplete != null)
			{
				OnTimerComplete();
			}
		}
		App.Localizer.UpdateTextWithString(TimeLeftLabel, App.Localizer.GetTimeString(resetTime - now, 2));
	}

	static DateTime NextReset()
	{
		return App.Instance.Platform.TimeOfDayClock.CurrentTime.ToLocalTime().Date.AddDays(1).ToUniversalTime();
	}
}
