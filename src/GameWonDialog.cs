// The end of a level won: its score, stars and level number; OK returns to the map.
public class GameWonDialog : GameOverDialog
{
	public override bool Won { get { return true; } }

	public override void OnCloseClick()
	{
		CloseThenReturnToMap(true);
	}
}
