namespace Bejeweled.Content
{
	/// <summary>
	///   Interface for a content item that defines a user unlockable item. Unlockable items are
	///   persistent items in user save files that can is initial locked state, and be unlocked over time if needed.
	/// </summary>
	public interface IUnlockableItem
	{
		/// <summary>
		///   Unique id for the content item. This should be unique across all unlockable items 
		///   in order to maintain proper functionality.
		/// </summary>
		string Key();
		
		/// <summary>
		///   The initial locked state of the item.
		/// </summary>
		bool InitiallyLocked();

		/// <summary>
		///   The name of the item to be displayed on the game's UI
		/// </summary>
		string Name();
	}
}
