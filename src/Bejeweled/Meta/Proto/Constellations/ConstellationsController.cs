using System;
using Bejeweled.Content.Proto.Constellations;
using Bejeweled.Events;
using Bejeweled.Persistence;

namespace Bejeweled.Meta.Proto.Constellations
{
	/// <summary>
	/// The player's stars in the constellations. Stars won are added as pending and committed
	/// together; they fill the constellations in their order, and a constellation filled unlocks its
	/// features and earns a boost unlock.
	/// </summary>
	public class ConstellationsController
	{
		public event Action<ConstellationDescription> OnConstellationFilled;

		readonly BasicPlayerProfile Profile;
		int PendingStars;

		public ConstellationsController(BasicPlayerProfile profile)
		{
			Profile = profile;
		}

		ProfileData Data { get { return Profile.ProfileData; } }

		public int Stars { get { return Data.ConstellationStars; } }

		// The stars committed since the constellations were last shown.
		public int NewStars { get { return Data.ConstellationStars - Data.ConstellationStarsShown; } }

		public void AddPendingStars(int stars)
		{
			PendingStars += stars;
		}

		public void Commit()
		{
			int before = Data.ConstellationStars;
			Data.ConstellationStars += PendingStars;
			PendingStars = 0;
			Data.OnDataChanged();
			int filled = 0;
			foreach (ConstellationDescription constellation in ConstellationList.All)
			{
				filled += constellation.StarsRequired;
				if (before < filled && Data.ConstellationStars >= filled)
				{
					Fill(constellation);
				}
			}
		}

		void Fill(ConstellationDescription constellation)
		{
			foreach (string unlock in constellation.Unlocks)
			{
				Profile.GetInventory().Unlock(ConstellationUnlockables.FromKey(unlock));
			}
			Profile.GetCounters().Increment(Counters.ConstellationsCompleted);
			Profile.GetCounters().Increment(Counters.BoostUnlocks);
			if (OnConstellationFilled != null)
			{
				OnConstellationFilled(constellation);
			}
			App.Instance.EventManager.SendEvent(new ConstellationComplete());
		}

		// The stars in that constellation: those left over from the ones before it, up to its own.
		public int StarsIn(ConstellationDescription constellation)
		{
			int before = 0;
			foreach (ConstellationDescription c in ConstellationList.All)
			{
				if (c.name == constellation.name)
				{
					return Math.Max(0, Math.Min(c.StarsRequired, Data.ConstellationStars - before));
				}
				before += c.StarsRequired;
			}
			return 0;
		}

		public bool IsConstellationComplete(ConstellationDescription constellation)
		{
			return StarsIn(constellation) >= constellation.StarsRequired;
		}

		public void MarkStarsShown()
		{
			Data.ConstellationStarsShown = Data.ConstellationStars;
			Data.OnDataChanged();
		}
	}
}
