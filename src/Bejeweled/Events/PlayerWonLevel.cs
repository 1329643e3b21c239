namespace Bejeweled.Events
{
	/// <summary>
	/// A level was won: its key (scene file name), index, score and stars, and the stars it newly awarded.
	/// </summary>
	public class PlayerWonLevel
	{
		public string LevelKey;
		public int LevelIndex;
		public int Score;
		public int Stars;
		public bool PreviouslyWon;
		public int NewStarsAwarded;
	}
}
