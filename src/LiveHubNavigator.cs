/*
 * Opens specific pages of two hub widgets using page indices set in the inspector, and can queue
 * one page to reopen the next time a saga map is created. A Relaunch method records the target
 * widget and page, and OnMapCreated shows that page once and clears the request. It skips the
 * request while Hud's fueHelper reports InFUEMode.
 */
using UnityEngine;
using System;
using Bejeweled;
using Bejeweled.Meta.Saga;

public class LiveHubNavigator : MonoBehaviour {

    /// <summary>
    /// Each value must match the page order of the widget it indexes, since it is passed straight
    /// to ShowPage.
    /// </summary>
    [Serializable]
    private struct LiveHubPageIndices {
        public int MessageCenter;
        public int SurpriseChicken;
        public int QuestionOfTheDay;
        public int DailyChallenge;
    }

    [Serializable]
    private struct CharmHubPageIndices {
        public int CharmsInventory;
        public int TreasureChest;
    }

	[SerializeField]
	private LiveHubWidget liveHubWidget;

    [SerializeField]
    private LiveHubPageIndices liveHubPageIndices;

    [SerializeField]
    private LiveHubWidget charmHubWidget;

    [SerializeField]
    private CharmHubPageIndices charmHubPageIndices;

    /// <summary>
    /// A pending relaunch needs both fields set; a later Relaunch call overwrites an earlier one,
    /// so only the last request survives.
    /// </summary>
    private LiveHubWidget relaunchWidget = null;

    // This is -1 in case we want index 0. We do shouldRelaunch check.
    private int relaunchPageIndex = -1;

    void Start() {
        SagaMap.OnMapCreated += OnMapCreated;
    }

    void OnDestroy() {
        SagaMap.OnMapCreated -= OnMapCreated;
    }

    void ShowLiveHubPage(LiveHubWidget widget, int pageIndex) {
        widget.ShowPage (pageIndex);
    }

    /////////////////////////////////
    // Show Pages
    /////////////////////////////////
    public void ShowMessageCenter() {
        ShowLiveHubPage (liveHubWidget, liveHubPageIndices.MessageCenter);
    }

    public void ShowSurpriseChicken() {
        ShowLiveHubPage (liveHubWidget, liveHubPageIndices.SurpriseChicken);
    }

    public void ShowQuestionOfTheDay() {
        ShowLiveHubPage (liveHubWidget, liveHubPageIndices.QuestionOfTheDay);
    }

    public void ShowDailyChallenge() {
        ShowLiveHubPage (liveHubWidget, liveHubPageIndices.DailyChallenge);
    }

    public void ShowCharmsInventory() {
        ShowLiveHubPage (charmHubWidget, charmHubPageIndices.CharmsInventory);
    }

    public void ShowTreasureChest() {
        ShowLiveHubPage (charmHubWidget, charmHubPageIndices.TreasureChest);
    }

    /////////////////////////////////////
    // Relaunch widgets
    /////////////////////////////////////
    public void RelaunchMessagesOnMapLoad() {
        relaunchWidget = liveHubWidget;
        relaunchPageIndex = liveHubPageIndices.MessageCenter;
    }

    public void RelaunchDailyChallengeOnMapLoad() {
        relaunchWidget = liveHubWidget;
        relaunchPageIndex = liveHubPageIndices.DailyChallenge;
    }

    /// <summary>
    /// Passed straight to the live hub widget; it leaves any pending relaunch untouched.
    /// </summary>
    public void OverrideLiveHubInitialPageForFUE(int pageIndex) {
        liveHubWidget.SetFueOverrideIndex (pageIndex);
    }

    // We should not be relaunching if we are entering the required level.
    private bool ShouldRelaunch() {
        return relaunchWidget != null && relaunchPageIndex != -1 && !Hud.Instance.fueHelper.InFUEMode ();
    }

    private void OnMapCreated() {
        if (ShouldRelaunch()) {
            ShowLiveHubPage (relaunchWidget, relaunchPageIndex);
            // These are cleared only after the page is shown, so a relaunch skipped during FUE
            // mode stays pending for the next map creation.
            relaunchWidget = null;
            relaunchPageIndex = -1;
        }
    }
    public void Close() {
        liveHubWidget.Close ();
        charmHubWidget.Close ();
    }
}
