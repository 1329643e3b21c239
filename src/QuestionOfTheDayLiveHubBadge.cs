/*
 * Shows the question-of-the-day entry as locked or unlocked, and lights its notification while the
 * feature is unlocked and today's question is unanswered; it recomputes this on Start, on every
 * enable, and when the player answers or the question timer completes.
 */
using UnityEngine;
using UnityEngine.UI;
using Bejeweled;

public class QuestionOfTheDayLiveHubBadge : MonoBehaviour
{
	[SerializeField]
	GameObject notificationObject;

	[SerializeField]
	GameObject unlockedButton;

	[SerializeField]
	GameObject lockedButton;

	void Start ()
	{
		QuestionOfTheDayManager.instance.OnPlayerAnswered += this.Refresh;
		QuestionOfTheDayManager.OnTimerComplete += this.Refresh;
		Refresh();
    }

	/// <summary>
	/// Also refreshed on enable, since an answer or an unlock can happen while the object is
	/// inactive.
	/// </summary>
	void OnEnable ()
	{
		Refresh();
	}

	void OnDestroy ()
	{
		QuestionOfTheDayManager.instance.OnPlayerAnswered -= this.Refresh;
		QuestionOfTheDayManager.OnTimerComplete -= this.Refresh;
    }

	void Refresh()
	{
		bool qotdFeatureIsUnlocked = App.LocalPlayer.Profile.GetInventory().IsUnlocked(ConstellationUnlockables.QuestionOfTheDayFeatureUnlock);
		bool playerHasAnsweredQuestionToday = QuestionOfTheDayManager.instance.HasAnsweredQuestionToday();

		notificationObject.SetActive(qotdFeatureIsUnlocked && !playerHasAnsweredQuestionToday);

		unlockedButton.SetActive(qotdFeatureIsUnlocked);
		lockedButton.SetActive(!qotdFeatureIsUnlocked);
    }
}
