// The places in the game that offer a rewarded video.
public static class SupersonicPlacement
{
	public const string outOfLivesPlacement = "OutOfLives";
}
