/*
 * Drives achievement tiers through a started game: awarding charms and raising the constellations
 * counter completes tiers, and the tests read the outcome from the AchievementTierCompleted event,
 * the HUD's AchievementToaster child, the local player's inventory and AchievementTracker's
 * pending flag. A tier's reward comes with its toast. It is granted once, held back while another
 * toast still shows, and, when no toast can show, kept pending until the game restarts.
 */
using Bejeweled.Events;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	public class AchievementTests
	{
		/// <summary>
		/// Found afresh on each use, so after GameRun.Restart it reads the HUD of the new run.
		/// </summary>
		static Transform Toaster { get { return Hud.Instance.transform.Find("AchievementToaster"); } }

		[Fact]
		public void ReachingATierShowsItsToastAndGrantsItsRewardOnce()
		{
			GameRun.Start(30);
			IPlayerInventory inventory = App.LocalPlayer.Profile.GetInventory();
			AchievementTierCompleted sent = null;
			// The handler keeps only the last event, so sent names the latest tier completed
			// before the asserts.
			App.Instance.EventManager.RegisterListenerForEvent<AchievementTierCompleted>(e => sent = e);

			StaticCharmList._4thofJuly_1_bbq.AwardThisCharm(1, CharmAwarded.Type.Achievement);
			Assert.Equal("CharmCollector", sent.achievement.Key());
			Assert.True(Toaster.Find("Toast").gameObject.activeSelf);
			Assert.Equal("Collect a charm", Toaster.Find("Toast/Description").GetComponent<TextMeshProUGUI>().text);
			Assert.Equal(1, inventory.QuantityInInventory(InventoryItems.FromKey("Hammer")));

			StaticCharmList._4thofJuly_2_unclesam.AwardThisCharm(1, CharmAwarded.Type.Achievement);
			App.LocalPlayer.Profile.GetCounters().Increment(Counters.ConstellationsCompleted);
			// The constellation tier is reached while the first toast still shows, so its reward,
			// the bronze charm, is not granted yet.
			Assert.False(inventory.IsUnlocked(StaticCharmList.achiever_bronze));

			// The next toast waits until the first has gone off screen.
			Engine.Run(300);
			Assert.False(Toaster.Find("Toast").gameObject.activeSelf);
			Assert.Equal("Complete a constellation", Toaster.Find("Toast/Description").GetComponent<TextMeshProUGUI>().text);
			Assert.True(inventory.IsUnlocked(StaticCharmList.achiever_bronze));
			// Still one Hammer after a second charm: the charm tier's reward is not granted again.
			Assert.Equal(1, inventory.QuantityInInventory(InventoryItems.FromKey("Hammer")));
			Assert.False(AchievementTracker.instance.AreAchievementAwardsPending());
		}

		[Fact]
		public void ATierReachedWithNoToastIsGrantedSilentlyAtTheNextStart()
		{
			GameRun.Start(30);
			// With the toaster inactive no toast can show, which leaves the reached tier's award
			// pending.
			Toaster.gameObject.SetActive(false);
			App.LocalPlayer.Profile.GetCounters().Increment(Counters.ConstellationsCompleted);
			Assert.True(AchievementTracker.instance.AreAchievementAwardsPending());
			// The restart grants the pending award with no toast of its own.
			GameRun.Restart(30);

			Assert.True(App.LocalPlayer.Profile.GetInventory().IsUnlocked(StaticCharmList.achiever_bronze));
			Assert.False(AchievementTracker.instance.AreAchievementAwardsPending());
			// The charm granted counts as a charm collected: that tier's toast shows, the silent one's does not.
			Assert.Equal("Collect a charm", Toaster.Find("Toast/Description").GetComponent<TextMeshProUGUI>().text);
		}
	}
}
