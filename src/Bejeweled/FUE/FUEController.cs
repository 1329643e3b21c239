using Bejeweled.Content;

namespace Bejeweled.FUE
{
	/// <summary>
	/// The first-time experience of one campaign chunk: a trigger is due when the player's highest
	/// level won is the trigger's level in the chunk and its sequence has not been shown; showing it
	/// begins the sequence, which unlocks it in the player's inventory, so it shows once.
	/// </summary>
	public class FUEController : IFUEController
	{
		readonly CampaignDescription Campaign;

		public FUEController(CampaignDescription campaign)
		{
			Campaign = campaign;
		}

		public bool ShouldShowFUE(FUETrigger[] fueTriggers)
		{
			return Show(fueTriggers, false, false);
		}

		public bool ShouldShowButtonFUE(FUETrigger[] fueTriggers)
		{
			return Show(fueTriggers, true, false);
		}

		public bool ShowFUE(FUETrigger[] fueTriggers)
		{
			return Show(fueTriggers, false, true);
		}

		public bool ShowButtonFUE(FUETrigger[] fueTriggers)
		{
			return Show(fueTriggers, true, true);
		}

		bool Show(FUETrigger[] fueTriggers, bool button, bool execute)
		{
			if (fueTriggers == null)
			{
				return false;
			}
			var inventory = App.LocalPlayer.Profile.GetInventory();
			int level = App.LocalPlayer.Profile.GetLevelProgress().GetHighestLevelCompleted() - Campaign.GetStartingLevelIndex();
			bool due = false;
			foreach (var trigger in fueTriggers)
			{
				if (trigger.Button != button || trigger.Level != level || trigger.Sequence == null || inventory.IsUnlocked(trigger.Sequence))
				{
					continue;
				}
				if (execute)
				{
					trigger.Sequence.Begin("Level");
				}
				due = true;
			}
			return due;
		}
	}
}
