/*
 * Keeps a chicken button visible only while one configured constellation is complete, and opens
 * the surprise chicken dialog when it is clicked. The controller is read once in Awake from the
 * local player's profile. OnEnable re-checks visibility and subscribes to completion events, and
 * OnDisable unsubscribes, so the button only updates while it is enabled. On click, the new dialog
 * is passed to any chickenDialogOpened subscriber before the open is reported.
 */
using Bejeweled;
using Bejeweled.Content.Proto.Constellations;
using Bejeweled.Content.Proto.UI;
using Bejeweled.Events;
using Bejeweled.Meta.Proto.Constellations;
using System;
using UnityEngine;

public class ConstellationSurpriseChickenButton : MonoBehaviour {
    public GameObject chickenButton;
    public ConstellationDescription chickenConstellationDescription;
    public Action<SurpriseChickenDialog> chickenDialogOpened;

    private ConstellationsController _constellationsController;

    private void Awake() {
        _constellationsController = (App.Instance.LocalPlayer.Profile as ConstellationsPlayerProfile).constellationsController;
    }

    private void OnEnable() {
        UpdateButtonState();
        App.Instance.EventManager.RegisterListenerForEvent<ConstellationComplete>(OnConstellationComplete);
    }

    private void OnDisable() {
        App.Instance.EventManager.UnregisterListenerForEvent<ConstellationComplete>(OnConstellationComplete);
    }


    private void OnConstellationComplete(ConstellationComplete eventData) {
        // The completion of any constellation triggers this, so visibility is recomputed from the
        // controller rather than from the event data.
        UpdateButtonState();
    }

    private void UpdateButtonState() {
        chickenButton.SetActive(_constellationsController.IsConstellationComplete(chickenConstellationDescription));
    }

    public void OnClick() {
        GameObject panel = SurpriseChickenDialog.Create();
        SurpriseChickenDialog chickenDialog = panel.GetComponent<SurpriseChickenDialog>();
        if (chickenDialogOpened != null) {
            chickenDialogOpened(chickenDialog);
        }

        CopernicusObject.instance.ReportUIBehavior(SourceNames.Constellations, "SurpriseChicken", "", "Open");
    }
}
