/*
 * Holds the single messages dialog made through Create and keeps its surprise chicken controls in
 * step with the treat count and the feature unlock. Refresh runs at Start and on each
 * SurpriseChickenDialog.chickenDialogClosed event. It may open that dialog itself when free treats
 * are waiting, nothing FUE-related or sequence-related would clash, and allowChickenPopup is set.
 */
using Bejeweled;
using Bejeweled.Meta.Proto.Constellations;
using Bejeweled.Meta.Saga;
using Bejeweled.Content;
using UnityEngine;
using UnityEngine.UI;

public class MessagesDialog : MonoBehaviour {
	private bool allowChickenPopup;

	public static MessagesDialog Instance { get; private set; }
    	public static GameObject Create(GameObject template, bool allowChickenPopup = true) {

		// Instance then points at the new dialog, so the old dialog's OnDestroy, which runs later,
		// leaves Instance alone.
		if (Instance != null) {
			Destroy(Instance.gameObject);
		}

        Instance = DialogManager.Instance.ShowDialog(template).GetComponent<MessagesDialog>();
		Instance.allowChickenPopup = allowChickenPopup;

        return Instance.gameObject;
    }

    public Text availableFeedCount;
    public GameObject availableFeedCountBackground;
    public Image freeChickenIcon;

    public Button surpriseChickenButton;
    public GameObject surpriseChickenContainer;



    void Start() {
        SurpriseChickenDialog.chickenDialogClosed += Refresh;
        Refresh();
    }

    // This is also public so that we can refresh the chickens remaining button on the mobile hud when updating the charms equipped.
    public void Refresh() {

		surpriseChickenContainer.SetActive (App.LocalPlayer.Profile.GetInventory ().IsUnlocked (ConstellationUnlockables.SurpriseChickenFeatureUnlock));

        bool hasFreeTreats = SurpriseChickenManager.Instance.HasFreeTreats();

        freeChickenIcon.gameObject.SetActive(hasFreeTreats);
        availableFeedCountBackground.gameObject.SetActive(!hasFreeTreats);
        int totalTreats = SurpriseChickenManager.Instance.GetTotalTreats();

        // A count of 100 or more shows a localized notification string instead of the number; 99
        // still shows as digits.
        if (totalTreats >= 100) {
            App.Instance.Localizer.UpdateTextWithLocalizedString(availableFeedCount, "IconNotification");
        }
        else {
            App.Instance.Localizer.UpdateTextWithString(availableFeedCount, totalTreats.ToString());
        }

		// Refresh also runs after each chicken dialog closes, so this can reopen the dialog while
		// free treats remain.
		if (SurpriseChickenManager.Instance.HasFreeTreats () && App.LocalPlayer.Profile.GetInventory ().IsUnlocked (ConstellationUnlockables.SurpriseChickenFeatureUnlock)
			&& !DialogSequenceList.IsAnyDialogSequencePartiallyComplete ()
			&& !SagaMap.Instance.WillTriggerFUESequences ()
			&& !Hud.Instance.fueHelper.InFUEMode ()
			&& !Hud.Instance.IsShowingBoostUnlockDialog
			&& allowChickenPopup) {
			HandleSurpriseChickenClick ();
		}
    }

    void OnDestroy() {
        SurpriseChickenDialog.chickenDialogClosed -= Refresh;

		if (this == Instance) {
			Instance = null;
		}
    }

    public void HandleSurpriseChickenClick() {
        SurpriseChickenDialog.Create();

        CopernicusObject.instance.ReportUIBehavior(SourceNames.LiveHub, "SurpriseChicken", "", "Open");
    }
}
