/*
 * Drives meta-game features through AutomatedGame, created for each test and disposed after it. It
 * covers a craft begun from the crafting tab, with the local notifications it schedules and
 * clears, and a craft that goes on across a restart on the same data folder. It also covers deep
 * links and a live hub badge. Crafting checks read lab 0 from the metagame's crafting labs.
 * Deep-link checks cast App.Instance.PlugIns to the concrete PlugIns type to call OpenDeepLink
 * directly, then look at the inventory, the events raised or the dialogs that opened.
 */
using System;
using System.Linq;
using Bejeweled.Crafting;
using Bejeweled.Platform;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	// The meta game's screens from the game's start, tapped through the automation server.
	public class MetaTests : IDisposable
	{
		/// <summary>
		/// Each test's own game, closed in Dispose.
		/// </summary>
		private readonly AutomatedGame game = new AutomatedGame();

		public void Dispose()
		{
			game.Dispose();
		}

		[Fact]
		public void ACraftBegunOnTheCraftingTabCompletesOnTheHeartbeatAndIsRedeemed()
		{
			ICraftLab lab = App.LocalPlayer.Metagame.CraftingLabs().GetLab(0);
			ILocalNotifications notifications = App.Instance.Platform.LocalNotifications;
			IPlayerInventory inventory = App.LocalPlayer.Profile.GetInventory();

			Assert.Equal("Pass", game.Tap("CraftingTabButton"));
			Assert.True(Hud.Instance.GetCrafting().IsOpen());
			Assert.Equal("Pass", game.Tap("Hammer"));
			// Tapping the Hammer recipe starts it in lab 0.
			Assert.Equal("Hammer", lab.CurrentRecipe().name);
			// Ready when the craft is, and a reminder three days on.
			Assert.Equal(new[] { NotificationCategories.Crafting.ID_Number, NotificationCategories.CraftingReEngage.ID_Number },
				notifications.GetAllScheduledLocalNotifications().Select(n => n.category));
			// The first reminder fires one hour after the lab's start, in local time. Cutting an
			// hour below is therefore what completes the craft.
			Assert.Equal(lab.TimeStarted().ToLocalTime().AddHours(1), notifications.GetAllScheduledLocalNotifications()[0].fireDate);
			Assert.Equal("Your Hammer is ready!", notifications.GetAllScheduledLocalNotifications()[0].alertBody);

			lab.ReduceTimeRemaining(TimeSpan.FromHours(1));
			// Forty frames let the heartbeat see the craft done. Both of its notifications are
			// cleared at that point.
			Engine.Run(40);
			Assert.True(lab.IsComplete());
			Assert.Empty(notifications.GetAllScheduledLocalNotifications());
			// A second laboratory's craft keeps its reminders when the first one's is taken.
			inventory.AddInventory(InventoryItems.CraftFactory, 1);
			Assert.Equal("Pass", game.Tap("Detonator"));
			Assert.Equal("Pass", game.Tap("Hammer"));
			Assert.Equal(2, notifications.GetScheduledLocalNotificationCount());

			// Lab 0 is free again, and its Hammer is in the inventory as one item.
			Assert.False(lab.IsBusy());
			Assert.Equal(1, inventory.QuantityInInventory(Recipes.Hammer.Output));
		}

		[Fact]
		public void ACraftGoesOnAfterARestart()
		{
			ICraftLab lab = App.LocalPlayer.Metagame.CraftingLabs().GetLab(0);
			lab.BeginCrafting(Recipes.Detonator, true);
			lab.ReduceTimeRemaining(TimeSpan.FromMinutes(30));
			// Restart reuses the same data folder, so lab 0 is read back from what was saved.
			GameRun.Restart();

			ICraftLab resumed = App.LocalPlayer.Metagame.CraftingLabs().GetLab(0);
			Assert.Same(Recipes.Detonator, resumed.CurrentRecipe());
			Assert.Equal(lab.TimeStarted(), resumed.TimeStarted());
			// After 30 minutes were cut, between 29 and 30 remain, so the clock keeps running from
			// the saved start time.
			Assert.InRange(resumed.TimeRemaining().TotalMinutes, 29, 30);
		}
	
		[Fact]
		public void ADeepLinkGivenToThePlugInsRunsItsCommandOnTheSchemesItIsRegisteredFor()
		{
			var plugIns = (Bejeweled.impl.PlugIns)App.Instance.PlugIns;
			IPlayerInventory inventory = App.LocalPlayer.Profile.GetInventory();

			plugIns.OpenDeepLink("bejskies-ext://grant?item0=CraftFactory&quantity0=1");
			plugIns.OpenDeepLink("bejskies://grant?item0=CraftFactory&quantity0=2&item1=InfiniteLives&quantity1=1&item2=Nothing&quantity2=1#");

			// Both schemes grant: 1 from the bejskies-ext link plus 2 from the bejskies link gives
			// 3. The unknown item Nothing and the trailing # don't stop InfiniteLives from being
			// granted.
			Assert.Equal(3, inventory.QuantityInInventory(InventoryItems.CraftFactory));
			Assert.True(App.LocalPlayer.Profile.GetTemporals().IsActive(TemporalItems.InfiniteLives));
			// The test fails if a link with no scheme throws.
			plugIns.OpenDeepLink("x");
		}

		[Fact]
		public void ABotdDeepLinkOpensTheLiveHubsDailyChallengeOnTheMap()
		{
			var plugIns = (Bejeweled.impl.PlugIns)App.Instance.PlugIns;
			// The link arrives before the map is loaded, and the hub opens on its daily challenge
			// page once the map is up. With the map already showing, the second link opens the
			// page within a frame.
			plugIns.OpenDeepLink("bejskies://botd");
			App.SceneNavigator.GoToMap();
			Engine.Run(30);
			LiveHub hub = UnityEngine.Object.FindObjectOfType<LiveHub>();
			Assert.True(hub.transform.Find("Pages/DailyChallengePage").gameObject.activeSelf);
			hub.Close();
			Engine.Run(1);

			plugIns.OpenDeepLink("bejskies://botd");
			Engine.Run(1);
			Assert.True(GameObject.Find("DailyChallengePage").activeSelf);
		}

		[Fact]
		public void DeepLinkParametersReachTheirCommandsEvents()
		{
			var plugIns = (Bejeweled.impl.PlugIns)App.Instance.PlugIns;
			var promos = new System.Collections.Generic.List<Bejeweled.Events.PromoDeepLink>();
			var notifications = new System.Collections.Generic.List<Bejeweled.Events.LocalNotificationAccepted>();
			// Each event is added to a list, so the checks can require exactly one of each with
			// Single.
			App.Instance.EventManager.RegisterListenerForEvent<Bejeweled.Events.PromoDeepLink>(promos.Add);
			App.Instance.EventManager.RegisterListenerForEvent<Bejeweled.Events.LocalNotificationAccepted>(notifications.Add);

			plugIns.OpenDeepLink("bejskies://promo?promo=spring");
			plugIns.OpenDeepLink("bejskies-ext://promo?source=mail");
			plugIns.OpenDeepLink("bejskies-ext://promo?promo=spring&source=mail");
			plugIns.OpenDeepLink("bejskies://localNotification?category=1&running=false");
			plugIns.OpenDeepLink("bejskies://localNotification?category=2");

			// The single promo event comes from the bejskies-ext link that carries both promo and
			// source. The single notification event comes from the link with category 1 and
			// running=false, which is read as a cold start.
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
			// Three frames after the LivesRefill sale link, a StoreConfirmationDialog is up. Its
			// OK then closes every dialog.
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<StoreConfirmationDialog>());

			Assert.Equal("Pass", game.Tap("OkButton"));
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

			// The charms feature is unlocked before a charm is awarded. The award lights the
			// charms badge and the live hub button's notification.
			App.LocalPlayer.Profile.GetInventory().Unlock(ConstellationUnlockables.CharmsFeatureUnlock);
			CharmList.instance.Items()[0].AwardThisCharm(1, Bejeweled.Events.CharmAwarded.Type.Achievement);
			Assert.True(badge.Find("CharmsNotification").gameObject.activeSelf);
			Assert.True(UnityEngine.GameObject.Find("SagaPassiveMapSmart1/MapHUD/LiveHubButton/LiveHubNotification").activeSelf);
			Assert.Equal("Pass", game.Tap("CharmsButton"));
			Engine.Step();

			LiveHub hub = UnityEngine.Object.FindObjectOfType<LiveHub>();
			// Opened from the badge, the hub has CharmsPage as its only active page.
			Assert.Equal(new[] { "CharmsPage" }, hub.Pages.Where(p => p.activeSelf).Select(p => p.name));
			Assert.Equal("Pass", game.Tap("LiveHubCloseButton"));
			Engine.Step();
			Assert.False(DialogManager.Instance.AreDialogsOpen());
		}
	}
}
