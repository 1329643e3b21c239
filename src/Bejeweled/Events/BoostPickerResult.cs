using Bejeweled.Content;

namespace Bejeweled.Events
{
	// Sent when the player has picked a boost for the level.
	public class BoostPickerResult
	{
		public LevelDescription levelDescription;
	}
}
