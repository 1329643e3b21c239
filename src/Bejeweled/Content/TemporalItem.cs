using System;
using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// An item the player holds for a time (unlimited lives...).
	/// </summary>
	public class TemporalItem : ScriptableObject, ITemporalItem
	{
		[SerializeField] int defaultInitialDurationMinutes;
		[SerializeField] int normalizedValuePerHour;
		[SerializeField] Sprite icon;
		// The tutorial begun once the player is first given the item.
		public Bejeweled.Ui.DialogSequence TutorialSequence;

		public string Key()
		{
			return name;
		}

		public string Name()
		{
			return name;
		}

		public TimeSpan DefaultInitialDuration()
		{
			return TimeSpan.FromMinutes(defaultInitialDurationMinutes);
		}

		public int NormalizedValuePerHour()
		{
			return normalizedValuePerHour;
		}

		public Sprite GetIcon()
		{
			return icon;
		}
	}
}
