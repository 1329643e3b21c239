using System;
using System.Globalization;
using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// A prize a loot table holds: a quantity of an item, or a timed item for its default duration times
	/// the quantity, and the dates (if any) it can be won between.
	/// </summary>
	public class SurpriseLootDescription : ScriptableObject
	{
		[Serializable]
		public class Dates
		{
			public bool DateRestricted;
			// The dates are the player's local time, else UTC.
			public bool UseLocalTime;
			public string StartDate;
			public string EndDate;
		}

		public InventoryItem Item;
		public int ItemQuantity = 1;
		public bool UseTemporalItem;
		public TemporalItem TemporalItem;
		public Dates DateRange = new Dates();

		public string NameSingular()
		{
			return UseTemporalItem ? TemporalItem.Name() : Item.NameSingular();
		}

		public string NamePlural()
		{
			return UseTemporalItem ? TemporalItem.Name() : Item.NamePlural();
		}

		public Sprite SupplementalSprite
		{
			get { return UseTemporalItem ? TemporalItem.GetIcon() : Item.SpriteSupplemental(); }
		}

		public bool IsAvailableNow()
		{
			if (!DateRange.DateRestricted)
			{
				return true;
			}
			DateTime now = App.Instance.Platform.TimeOfDayClock.CurrentTime;
			if (DateRange.UseLocalTime) now = now.ToLocalTime();
			return now >= DateTime.Parse(DateRange.StartDate, CultureInfo.InvariantCulture) && now < GetEndDate().Value;
		}

		public DateTime? GetEndDate()
		{
			if (!DateRange.DateRestricted)
			{
				return null;
			}
			return DateTime.Parse(DateRange.EndDate, CultureInfo.InvariantCulture);
		}
	}
}
