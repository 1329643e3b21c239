/*
 * Records which special-event levels the player has won and converts its dictionary to and from
 * lists for saving.
 */
namespace Bejeweled.Persistence
{
	/// <summary>
	/// The levels won in special events, keyed "event/level".
	/// </summary>
	public class EventProgress : Persistable<EventProgress>
	{
		public PersistableBoolDictionary CompletedLevels = new PersistableBoolDictionary();

		public bool HasCompletedLevel(string eventName, string levelName)
		{
			// Only the key's presence counts, so a level is won once CompleteLevel has stored its
			// key.
			return CompletedLevels.ContainsKey(eventName + "/" + levelName);
		}

		public void CompleteLevel(string eventName, string levelName)
		{
			// For event "spring" and level "L3", the key is "spring/L3".
			CompletedLevels[eventName + "/" + levelName] = true;
			OnDataChanged();
		}

		public override void ReadDictionariesFromLists()
		{
			CompletedLevels.ReadFromLists();
		}

		public override void WriteDictionariesToLists()
		{
			CompletedLevels.WriteToLists();
		}
	}
}
