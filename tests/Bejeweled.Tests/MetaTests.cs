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
	}
}
