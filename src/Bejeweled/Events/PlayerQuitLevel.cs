using Bejeweled.Content;

namespace Bejeweled.Events
{
	// Sent when the player quits the level in play.
	public class PlayerQuitLevel
	{
		public LevelDescription Level;
	}
}
