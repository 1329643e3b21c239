using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Bejeweled.Events;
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
	}
}
