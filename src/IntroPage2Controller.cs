using Bejeweled;
using UnityEngine;

// The intro's second page: a tap goes on to the campaign's first level (a life is spent; with none
// left the out-of-lives dialog opens).
public class IntroPage2Controller : CinematicControllerBase
{
    public GameObject OutOfLivesDialogPrefab;

    public override void OnUserTap()
    {
        App.SceneNavigator.OnLevelLoadFailed += HandleLevelLoadFailed;
        App.SceneNavigator.GoToLevel(App.LocalPlayer.Metagame.MainCampaign.LevelDescriptionFromIndex(0));
        App.SceneNavigator.OnLevelLoadFailed -= HandleLevelLoadFailed;
    }

    void HandleLevelLoadFailed()
    {
        OutOfLivesDialog.Create(OutOfLivesDialogPrefab);
    }
}
