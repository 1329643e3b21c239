using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Bejeweled.Events;
using Bejeweled.Meta.Saga;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	// The charm browser and the treasure chests, from the map, tapped through the automation server.
	public class CharmBrowserTests : IDisposable
	{
		private readonly TcpClient client;

		public CharmBrowserTests()
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			GameRun.Start(3, port);
			App.SceneNavigator.GoToMap();
			Engine.Run(30);
			client = new TcpClient("127.0.0.1", port);
		}

		public void Dispose()
		{
			client.Dispose();
		}

		private string Tap(string name)
		{
			byte[] body = Encoding.UTF8.GetBytes("{\"TapMoving\":{\"Type\":\"TapMoving\",\"Name\":\"" + name + "\"}}");
			client.GetStream().Write(BitConverter.GetBytes(body.Length).Concat(body).ToArray(), 0, body.Length + 4);
			byte[] length = Read(4);
			string reply = (string)JObject.Parse(Encoding.UTF8.GetString(Read(BitConverter.ToInt32(length, 0))))["ResponseMessage"]["TextResponseMessage"];
			Engine.Run(3);
			return reply;
		}

		private byte[] Read(int count)
		{
			byte[] data = new byte[count];
			Stopwatch clock = Stopwatch.StartNew();
			for (int got = 0; got < count; )
			{
				Assert.True(clock.Elapsed.TotalSeconds < 10, "no reply from the automation server");
				if (client.Client.Poll(1000, SelectMode.SelectRead)) got += client.GetStream().Read(data, got, count - got);
				else Engine.Step();
			}
			return data;
		}

		private static string[] Shown(string state)
		{
			return UnityEngine.Object.FindObjectsOfType<CharmWidget>().Where(w => w.gameObject.activeInHierarchy)
				.Where(w => w.LockedIcon.activeSelf == (state == "locked")).Select(w => w.NameLabel.text).ToArray();
		}

		[Fact]
		public void TheCharmBrowserShowsACategorysCharmsOwnedOrLockedAndTheirTooltips()
		{
			App.LocalPlayer.Profile.GetInventory().Unlock(ConstellationUnlockables.CharmsFeatureUnlock);
			StaticCharmList.accoutrements_2_lipstick.AwardThisCharm(1, CharmAwarded.Type.Achievement);
			Assert.Equal("Pass", Tap("CharmsButton"));

			Assert.Empty(Shown("owned"));
			Assert.Equal(6, Shown("locked").Length);
			Assert.Equal("Pass", Tap("Accoutrements"));
			Assert.Equal(new[] { "accoutrements_2_lipstick" }, Shown("owned"));
			Assert.Equal(5, Shown("locked").Length);

			Assert.Equal("Pass", Tap("Holidays"));
			Assert.Equal("Pass", Tap("CharmWidget(Clone)"));
			Assert.Equal("Found in Common Red Chests.", UnityEngine.Object.FindObjectOfType<TooltipText>().tooltip.text);
		}

		[Fact]
		public void AWonLevelSpawnsAChestOnTheMapThatOpensForItsKeysAndAwardsACharmOfItsRarity()
		{
			IPlayerInventory inventory = App.LocalPlayer.Profile.GetInventory();
			CharmAwarded awarded = null;
			App.Instance.EventManager.RegisterListenerForEvent<CharmAwarded>(e => awarded = e);
			App.SceneNavigator.GoToLevel(App.LocalPlayer.Metagame.DescriptionFromIndex(0));
			Engine.Run(30);
			App.GameState.NotifyGameScoringFinalized(true, 1000, 3);
			App.SceneNavigator.GoToMap();
			Engine.Run(30);

			TreasureChestSpawner.TreasureChestInstance chest = TreasureChestSpawner.PendingChest;
			GameObject button = UnityEngine.Object.FindObjectOfType<CharmsHubWidget>().chestButton;
			Assert.True(button.activeSelf);
			Assert.Equal("Pass", Tap("ChestButton"));
			Assert.Same(chest, TreasureChestSpawner.PendingChest);
			inventory.AddInventory(Recipes.TreasureChestKey.Output, 10);
			int cost = new CharmRewardChestControlData.ChestOpenOffer(chest.openTime, Recipes.TreasureChestKey.Output).Cost();
			Assert.Equal("Pass", Tap("ChestButton"));

			Assert.Null(TreasureChestSpawner.PendingChest);
			Assert.False(button.activeSelf);
			Assert.Equal(10 - cost, inventory.QuantityInInventory(Recipes.TreasureChestKey.Output));
			Assert.Equal(CharmAwarded.Type.PurchasedChest, awarded.awardType);
			Assert.NotNull(chest.chest.chestColor.lootTables[chest.rarity].GetLootFromKey(awarded.charm.Key(), false));
			Assert.True(inventory.IsUnlocked(awarded.charm));

			// One whose time is up opens free.
			SagaMap.Instance.RollForTreasureChest(3, App.LocalPlayer.Metagame.DescriptionFromIndex(0), false, null);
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
			Assert.Null(data.RollForChest(0));
			Assert.Equal(-1, data.latestRarityIndex);
			data.dropPercentagesPerStar[1] = -1f;
			Assert.Null(data.RollForChest(2));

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
