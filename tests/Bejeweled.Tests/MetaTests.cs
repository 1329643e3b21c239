using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Bejeweled.Crafting;
using Bejeweled.Platform;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	// The meta game's screens from the game's start, tapped through the automation server.
	public class MetaTests : IDisposable
	{
		private readonly TcpClient client;

		public MetaTests()
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			GameRun.Start(3, port);
			Stopwatch clock = Stopwatch.StartNew();
			while (client == null)
			{
				try { client = new TcpClient("127.0.0.1", port); }
				catch (SocketException) { Assert.True(clock.Elapsed.TotalSeconds < 10); Thread.Sleep(10); }
			}
		}

		public void Dispose()
		{
			client.Dispose();
		}

		// A tap on the object of that name; the reply's text.
		private string Tap(string name)
		{
			byte[] body = Encoding.UTF8.GetBytes("{\"TapMoving\":{\"Type\":\"TapMoving\",\"Name\":\"" + name + "\"}}");
			client.GetStream().Write(BitConverter.GetBytes(body.Length).Concat(body).ToArray(), 0, body.Length + 4);
			byte[] length = Read(4);
			return (string)JObject.Parse(Encoding.UTF8.GetString(Read(BitConverter.ToInt32(length, 0))))["ResponseMessage"]["TextResponseMessage"];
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

		[Fact]
		public void ACraftBegunOnTheCraftingTabCompletesOnTheHeartbeatAndIsRedeemed()
		{
			ICraftLab lab = App.LocalPlayer.Metagame.CraftingLabs().GetLab(0);
			ILocalNotifications notifications = App.Instance.Platform.LocalNotifications;
			IPlayerInventory inventory = App.LocalPlayer.Profile.GetInventory();

			Assert.Equal("Pass", Tap("CraftingTabButton"));
			Assert.True(Hud.Instance.GetCrafting().IsOpen());
			Assert.Equal("Pass", Tap("Hammer"));
			Assert.Equal("Hammer", lab.CurrentRecipe().name);
			// Ready when the craft is, and a reminder three days on.
			Assert.Equal(new[] { NotificationCategories.Crafting.ID_Number, NotificationCategories.CraftingReEngage.ID_Number },
				notifications.GetAllScheduledLocalNotifications().Select(n => n.category));
			Assert.Equal(lab.TimeStarted().ToLocalTime().AddHours(1), notifications.GetAllScheduledLocalNotifications()[0].fireDate);

			lab.ReduceTimeRemaining(TimeSpan.FromHours(1));
			Engine.Run(40);
			Assert.True(lab.IsComplete());
			Assert.Empty(notifications.GetAllScheduledLocalNotifications());
			Assert.Equal("Pass", Tap("Hammer"));

			Assert.False(lab.IsBusy());
			Assert.Equal(1, inventory.QuantityInInventory(Recipes.Hammer.Output));
		}

		[Fact]
		public void ACraftGoesOnAfterARestart()
		{
			string folder = Engine.PersistentDataPath;
			ICraftLab lab = App.LocalPlayer.Metagame.CraftingLabs().GetLab(0);
			lab.BeginCrafting(Recipes.Detonator, true);
			lab.ReduceTimeRemaining(TimeSpan.FromMinutes(30));
			Application.Quit();
			Engine.Run(1);

			GameRun.Start(3, 0, null, folder);
			ICraftLab resumed = App.LocalPlayer.Metagame.CraftingLabs().GetLab(0);
			Assert.Same(Recipes.Detonator, resumed.CurrentRecipe());
			Assert.Equal(lab.TimeStarted(), resumed.TimeStarted());
			Assert.InRange(resumed.TimeRemaining().TotalMinutes, 29, 30);
		}
	
		[Fact]
		public void ADeepLinkGivenToThePlugInsRunsItsCommandOnTheSchemesItIsRegisteredFor()
		{
			var plugIns = (Bejeweled.impl.PlugIns)App.Instance.PlugIns;
			IPlayerInventory inventory = App.LocalPlayer.Profile.GetInventory();

			plugIns.OpenDeepLink("bejskies-ext://grant?item0=CraftFactory&quantity0=1");
			plugIns.OpenDeepLink("bejskies://grant?item0=CraftFactory&quantity0=2&item1=InfiniteLives&quantity1=1&item2=Nothing&quantity2=1#");

			Assert.Equal(3, inventory.QuantityInInventory(InventoryItems.CraftFactory));
			Assert.True(App.LocalPlayer.Profile.GetTemporals().IsActive(TemporalItems.InfiniteLives));
		}

		[Fact]
		public void DeepLinkParametersReachTheirCommandsEvents()
		{
			var plugIns = (Bejeweled.impl.PlugIns)App.Instance.PlugIns;
			var promos = new System.Collections.Generic.List<Bejeweled.Events.PromoDeepLink>();
			var notifications = new System.Collections.Generic.List<Bejeweled.Events.LocalNotificationAccepted>();
			App.Instance.EventManager.RegisterListenerForEvent<Bejeweled.Events.PromoDeepLink>(promos.Add);
			App.Instance.EventManager.RegisterListenerForEvent<Bejeweled.Events.LocalNotificationAccepted>(notifications.Add);

			plugIns.OpenDeepLink("bejskies://promo?promo=spring");
			plugIns.OpenDeepLink("bejskies-ext://promo?source=mail");
			plugIns.OpenDeepLink("bejskies-ext://promo?promo=spring&source=mail");
			plugIns.OpenDeepLink("bejskies://localNotification?category=1&running=false");
			plugIns.OpenDeepLink("bejskies://localNotification?category=2");

			Assert.Equal("spring", promos.Single().promo);
			Assert.Equal("mail", promos.Single().args.Single(a => a.Key == "source").Value);
			Assert.Equal("1", notifications.Single().category);
			Assert.True(notifications.Single().coldStart);
		}

		[Fact]
		public void ASaleDeepLinkEndsInTheStoresAnswerAndItsOkClosesTheDialogs()
		{
			((Bejeweled.impl.PlugIns)App.Instance.PlugIns).OpenDeepLink("bejskies://sale?sku=LivesRefill");
			Engine.Run(3);
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<StoreConfirmationDialog>());

			Assert.Equal("Pass", Tap("OkButton"));
			Engine.Step();

			Assert.False(DialogManager.Instance.AreDialogsOpen());
		}
	
		[Fact]
		public void ALiveHubBadgeShowsWhatThePlayerHasAndOpensTheHubAtItsPage()
		{
			App.SceneNavigator.GoToMap();
			Engine.Run(30);
			Transform badge = UnityEngine.GameObject.Find("SagaPassiveMapSmart1/MapHUD/LiveHubBadges/CharmsBadge").transform;
			Assert.True(badge.Find("CharmsLocked").gameObject.activeSelf);

			App.LocalPlayer.Profile.GetInventory().Unlock(ConstellationUnlockables.CharmsFeatureUnlock);
			CharmList.instance.Items()[0].AwardThisCharm(1, Bejeweled.Events.CharmAwarded.Type.Achievement);
			Assert.True(badge.Find("CharmsNotification").gameObject.activeSelf);
			Assert.True(UnityEngine.GameObject.Find("SagaPassiveMapSmart1/MapHUD/LiveHubButton/LiveHubNotification").activeSelf);
			Assert.Equal("Pass", Tap("CharmsButton"));
			Engine.Step();

			LiveHub hub = UnityEngine.Object.FindObjectOfType<LiveHub>();
			Assert.Equal(new[] { "CharmsPage" }, hub.Pages.Where(p => p.activeSelf).Select(p => p.name));
			Assert.Equal("Pass", Tap("LiveHubCloseButton"));
			Engine.Step();
			Assert.False(DialogManager.Instance.AreDialogsOpen());
		}
	}
}
