/*
 * Holds an inventory item's settings as serialized fields and exposes them through IInventoryItem
 * getters, which return the values exactly as set. Key and Name both return the asset's name, so
 * renaming the asset changes its key. The quantity and limit fields are not checked against each
 * other here.
 */
using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// An item the player holds an amount of (coins, lives, boosts, charms...).
	/// </summary>
	public class InventoryItem : ScriptableObject, IInventoryItem
	{
		[SerializeField] string nameSingular;
		[SerializeField] string namePlural;
		[SerializeField] int initialQuantity;
		[SerializeField] int maximumAllowed;
		[SerializeField] int craftingCoinValue;
		[SerializeField] Sprite spriteSupplemental;

		public string Key()
		{
			return name;
		}

		public string Name()
		{
			return name;
		}

		public int InitialQuantity()
		{
			return initialQuantity;
		}

		public int MaximumAllowed()
		{
			return maximumAllowed;
		}

		public string NamePlural()
		{
			return namePlural;
		}

		public string NameSingular()
		{
			return nameSingular;
		}

		public Sprite SpriteSupplemental()
		{
			return spriteSupplemental;
		}

		public int CraftingCoinValue()
		{
			return craftingCoinValue;
		}
	}
}
