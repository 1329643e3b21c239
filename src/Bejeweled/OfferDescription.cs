using System;
using System.Collections.Generic;
using Bejeweled.Content;
using UnityEngine;

namespace Bejeweled
{
	/// <summary>
	/// An offer of items for a price: in an in-game currency, or for money where it has no currency
	/// (then Cost is in cents and billing sells it under its key). The offers are AllOffers_List.
	/// </summary>
	public class OfferDescription : ScriptableObject, IOffer, IContentItem
	{
		[Serializable]
		public class OfferItem
		{
			public InventoryItem Item;
			public int Quantity;
		}

		[SerializeField] string description;
		[SerializeField] InventoryItem currency;
		[SerializeField] string costString;
		[SerializeField] bool durable;
		public List<OfferItem> InventoryItems = new List<OfferItem>();
		public int _Cost;

		internal sealed class Offers : GenericContentMap<Offers, OfferList, OfferDescription>
		{
			private static readonly string ResourceFile = "AllOffers_List";
		}

		public static OfferDescription FromOfferKey(string key)
		{
			return Offers.FromKey(key);
		}

		public string Key() { return name; }
		public string Name() { return name; }
		public string Description() { return description; }
		public InventoryItem Currency() { return currency; }
		public int Cost() { return _Cost; }
		public string CostString() { return costString; }
		public bool IsDurable() { return durable; }

		public Dictionary<IContentItem, int> Items()
		{
			var items = new Dictionary<IContentItem, int>();
			foreach (OfferItem item in InventoryItems)
			{
				items[item.Item] = item.Quantity;
			}
			return items;
		}
	}
}
