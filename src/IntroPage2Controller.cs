using Bejeweled;

// The intro's second page: a tap goes on to the map.
public class IntroPage2Controller : CinematicControllerBase
{
    public override void OnUserTap()
    {
        App.SceneNavigator.GoToMap();
    }
}
