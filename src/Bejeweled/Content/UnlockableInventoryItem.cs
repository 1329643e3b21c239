using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// An inventory item that is also locked or unlocked for the player (a feature of the game).
	/// </summary>
	public class UnlockableInventoryItem : InventoryItem, IUnlockableItem
	{
		[SerializeField] bool initiallyLocked;

		public bool InitiallyLocked()
		{
			return initiallyLocked;
		}
	}
}
