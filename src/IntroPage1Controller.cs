using Bejeweled;

// The intro's first page: a tap goes on to the second.
public class IntroPage1Controller : CinematicControllerBase
{
    public override void OnUserTap()
    {
        App.SceneNavigator.GoToCinematic(Cinematic.IntroPage2);
    }
}
