/*
 * Tests the charm browser, the treasure chests and the chest roll on the map. The constructor
 * records a win on the first level and goes to the map, so every test starts with that win. UI
 * tests tap objects through the automation client, running three frames after each tap, and read
 * widget state through Shown. The chest tests follow a chest from the win that spawns it, to
 * opening with keys, to opening free once its time is past. The roll test changes the loaded
 * CharmRewardChestControlData asset's percentages in place.
 */
using System;
using System.Linq;
using Bejeweled.Events;
using Bejeweled.Meta.Saga;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	// The charm browser and the treasure chests, from the map, tapped through the automation server.
	public class CharmBrowserTests : IDisposable
	{
		private readonly AutomatedGame game = new AutomatedGame();

		// The first level won, on the map.
		public CharmBrowserTests()
		{
			var metagame = App.LocalPlayer.Metagame;
			// The win is recorded directly on the profile, without playing the level.
			App.LocalPlayer.Profile.WinLevel(metagame.ActiveCampaign, metagame.DescriptionFromIndex(0), 0, 1000);
			App.SceneNavigator.GoToMap();
			Engine.Run(30);
		}

		public void Dispose()
		{
			game.Dispose();
		}

		private string Tap(string name)
		{
			string reply = game.Tap(name);
			// Three frames let the UI react before the test reads it.
			Engine.Run(3);
			return reply;
		}

		private static string[] Shown(string state)
		{
			// Only active widgets count. Any state other than "locked" selects the widgets whose
			// locked icon is hidden. Names come from the widgets' labels.
			return UnityEngine.Object.FindObjectsOfType<CharmWidget>().Where(w => w.gameObject.activeInHierarchy)
				.Where(w => w.LockedIcon.activeSelf == (state == "locked")).Select(w => w.NameLabel.text).ToArray();
		}

		[Fact]
		public void TheCharmBrowserShowsACategorysCharmsOwnedOrLockedAndTheirTooltips()
		{
			// The charms feature is unlocked before the hub is opened, and one charm is awarded so
			// one category has an owned charm.
			App.LocalPlayer.Profile.GetInventory().Unlock(ConstellationUnlockables.CharmsFeatureUnlock);
			StaticCharmList.accoutrements_2_lipstick.AwardThisCharm(1, CharmAwarded.Type.Achievement);
			Assert.Equal("Pass", Tap("CharmsButton"));

			// The category shown first has six charms, all locked. Accoutrements then shows the
			// awarded charm owned and five locked.
			Assert.Empty(Shown("owned"));
			Assert.Equal(6, Shown("locked").Length);
			Assert.Equal("Pass", Tap("Accoutrements"));
			Assert.Equal(new[] { "accoutrements_2_lipstick" }, Shown("owned"));
			Assert.Equal(5, Shown("locked").Length);

			Assert.Equal("Pass", Tap("Holidays"));
			Assert.Equal("Pass", Tap("CharmWidget(Clone)"));
			Assert.Equal("Found in Common Red Chests.", UnityEngine.Object.FindObjectOfType<TooltipText>().tooltip.text);

			// The tooltip goes on a tap on its text, and with the hub; the map's nodes then take taps.
			Assert.Equal("Pass", Tap("Title"));
			Assert.Null(UnityEngine.Object.FindObjectOfType<TooltipDialog>());
			Assert.Equal("Pass", Tap("CharmWidget(Clone)"));
			Assert.Equal("Pass", Tap("LiveHubCloseButton"));
			// Closing the hub with the tooltip open leaves no dialog open.
			Assert.False(DialogManager.Instance.AreDialogsOpen());
			Assert.Equal("Pass", Tap("SagaMapNode_001"));
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<ObjectiveBanner>());
		}

		[Fact]
		public void AWonLevelSpawnsAChestOnTheMapThatOpensForItsKeysAndAwardsACharmOfItsRarity()
		{
			IPlayerInventory inventory = App.LocalPlayer.Profile.GetInventory();
			CharmAwarded awarded = null;
			App.Instance.EventManager.RegisterListenerForEvent<CharmAwarded>(e => awarded = e);
			App.SceneNavigator.GoToLevel(App.LocalPlayer.Metagame.DescriptionFromIndex(0));
			Engine.Run(30);
			// The win is reported straight to the game state, then the map is entered again to
			// spawn the chest.
			App.GameState.NotifyGameScoringFinalized(true, 1000, 3);
			App.SceneNavigator.GoToMap();
			Engine.Run(30);

			TreasureChestSpawner.TreasureChestInstance chest = TreasureChestSpawner.PendingChest;
			GameObject button = UnityEngine.Object.FindObjectOfType<CharmsHubWidget>().chestButton;
			Assert.True(button.activeSelf);
			// Without keys, the tap leaves the same chest pending.
			Assert.Equal("Pass", Tap("ChestButton"));
			Assert.Same(chest, TreasureChestSpawner.PendingChest);
			inventory.AddInventory(Recipes.TreasureChestKey.Output, 10);
			// The key cost is computed from the chest's open time, just before the tap, so the
			// expected remainder is 10 minus this cost.
			int cost = new CharmRewardChestControlData.ChestOpenOffer(chest.openTime, Recipes.TreasureChestKey.Output).Cost();
			Assert.Equal("Pass", Tap("ChestButton"));

			Assert.Null(TreasureChestSpawner.PendingChest);
			Assert.False(button.activeSelf);
			Assert.Equal(10 - cost, inventory.QuantityInInventory(Recipes.TreasureChestKey.Output));
			Assert.Equal(CharmAwarded.Type.PurchasedChest, awarded.awardType);
			// The awarded charm must be in the loot table of the chest's colour at the rolled
			// rarity.
			Assert.NotNull(chest.chest.chestColor.lootTables[chest.rarity].GetLootFromKey(awarded.charm.Key(), false));
			Assert.True(inventory.IsUnlocked(awarded.charm));

			// One whose time is up opens free.
			SagaMap.Instance.RollForTreasureChest(3, App.LocalPlayer.Metagame.DescriptionFromIndex(0), false, null);
			// An open time three hours in the past makes the next tap open the chest without
			// spending keys.
			TreasureChestSpawner.PendingChest.openTime = DateTime.UtcNow.AddHours(-3);
			Engine.Run(1);
			Assert.Equal("Pass", Tap("ChestButton"));
			Assert.Null(TreasureChestSpawner.PendingChest);
			Assert.Equal(10 - cost, inventory.QuantityInInventory(Recipes.TreasureChestKey.Output));
		}

		[Fact]
		public void TheChestRollDropsByStarsAndTakesTheFirstRarityThresholdAboveItsRoll()
		{
			var data = Resources.Load<CharmRewardChestControlData>("CharmRewardChestControlData");
			// Zero stars rolls no chest and leaves latestRarityIndex at -1.
			Assert.Null(data.RollForChest(0));
			Assert.Equal(-1, data.latestRarityIndex);
			// Setting entry 1 to -1 stops two-star rolls from dropping a chest.
			data.dropPercentagesPerStar[1] = -1f;
			Assert.Null(data.RollForChest(2));

			// With every threshold at -1, the roll falls to the last rarity, index 2. With {-1, 2,
			// 2} it takes index 1. With {2, 2, 2} it takes index 0. This is the first threshold
			// above the roll.
			data.rarityPercentages = new[] { -1f, -1f, -1f };
			Assert.Same(data.potentialChests[0], data.RollForChest(3));
			Assert.Equal(2, data.latestRarityIndex);
			data.rarityPercentages = new[] { -1f, 2f, 2f };
			data.RollForChest(3);
			Assert.Equal(1, data.latestRarityIndex);
			data.rarityPercentages = new[] { 2f, 2f, 2f };
			data.RollForChest(3);
			Assert.Equal(0, data.latestRarityIndex);
		}
	}
}
