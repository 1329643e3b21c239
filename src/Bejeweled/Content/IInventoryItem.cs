namespace Bejeweled.Content
{
	using UnityEngine;

	/// <summary>
	///   Interface for a content item that defines a user inventory item. Inventory items are
	///   persistent items in user save files that can be altered in amount over time.
	/// </summary>
	public interface IInventoryItem : IContentItem
    {
        /// <summary>
        ///   The amount of the item assigned to a user on account creation.
        /// </summary>
        int InitialQuantity();

        /// <summary>
        ///   The greatest amount that a user can be expected to obtain. This is intended to be used to create 
		///   a UI to display the amount collected.
        /// </summary>
        int MaximumAllowed();
	
		string NamePlural();
		string NameSingular();
		Sprite SpriteSupplemental();
		int CraftingCoinValue();
	}
}
