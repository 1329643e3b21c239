using Bejeweled;

// The intro's second page: a tap goes on to the campaign's first level.
public class IntroPage2Controller : CinematicControllerBase
{
    public override void OnUserTap()
    {
        App.SceneNavigator.GoToLevel(App.LocalPlayer.Metagame.MainCampaign.LevelDescriptionFromIndex(0));
    }
}
