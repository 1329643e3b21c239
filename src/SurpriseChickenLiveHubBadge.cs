/*
 * Shows the pet-treat entry as locked or unlocked, and lights its notification while the feature
 * is unlocked and a free treat is available.
 */
using UnityEngine;
using Bejeweled;

public class SurpriseChickenLiveHubBadge : MonoBehaviour
{
	[SerializeField]
	GameObject notificationObject;

	[SerializeField]
	GameObject unlockedButton;

	[SerializeField]
	GameObject lockedButton;

	void Start ()
	{
		Refresh();
	}

	/// <summary>
	/// No events are subscribed, so the state is only recomputed on Start and whenever the object
	/// is enabled.
	/// </summary>
	void OnEnable ()
	{
		Refresh();
	}

	void OnDestroy ()
	{
	}

	void Refresh()
	{
		bool chickenFeatureIsUnlocked = App.LocalPlayer.Profile.GetInventory().IsUnlocked(ConstellationUnlockables.SurpriseChickenFeatureUnlock);
		bool chickenTreatIsAvailable = SurpriseChickenManager.Instance.HasFreeTreats();

		notificationObject.SetActive(chickenFeatureIsUnlocked && chickenTreatIsAvailable);

		unlockedButton.SetActive(chickenFeatureIsUnlocked);
		lockedButton.SetActive(!chickenFeatureIsUnlocked);
	}
}
