using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Bejeweled.Content;
using Bejeweled.Meta.Proto.Constellations;
using Bejeweled.Ui;
using Bejeweled.View;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	// The first-time experience and what goes with it (the boost wheel, the tutorial, the cinematics,
	// the map's friends), from the game's start, tapped through the automation server.
	public class FueTests : IDisposable
	{
		private readonly TcpClient client;

		public FueTests()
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
			return Request("{\"TapMoving\":{\"Type\":\"TapMoving\",\"Name\":\"" + name + "\"}}");
		}

		private string Request(string json)
		{
			byte[] body = Encoding.UTF8.GetBytes(json);
			client.GetStream().Write(BitConverter.GetBytes(body.Length).Concat(body).ToArray(), 0, body.Length + 4);
			return (string)JObject.Parse(Encoding.UTF8.GetString(Read(BitConverter.ToInt32(Read(4), 0))))["ResponseMessage"]["TextResponseMessage"];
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

		private static void EnterLevel(int index)
		{
			App.SceneNavigator.GoToLevel(App.LocalPlayer.Metagame.DescriptionFromIndex(index));
			Engine.Run(60);
		}

		// The campaign's first levels won, as the game reports a level's result.
		private static void WinLevels(int count)
		{
			for (int won = 0; won < count; won++)
			{
				App.GameState.TriggerOnGameplayEnter(App.LocalPlayer.Metagame.DescriptionFromIndex(won));
				App.GameState.NotifyGameWon();
				App.GameState.NotifyGameScoringFinalized(true, 1000, 1);
				App.GameState.TriggerOnGameplayExit();
			}
		}

		[Fact]
		public void AHammerPickedOnTheWheelIsPlayedOnTheGemTappedAndSpent()
		{
			BoostDescription hammer = Boosts.All.Items().Find(b => b._Key == "Hammer");
			((ConstellationsMetagame)App.LocalPlayer.Metagame).UnlockPlayerSelectedBoost(hammer);
			App.LocalPlayer.Profile.GetInventory().AddInventory(Recipes.Hammer.Output, 1);
			EnterLevel(0);
			ViewBoard board = ViewBoard.Instance;
			for (int frames = 0; frames < 3000 && !board.IsStill; frames++) Engine.Step();
			Bejeweled.Model.ModelPiece hit = board.Model.QueryXY(3, 3).Piece;

			Assert.Equal("Pass", Tap("CraftingTabButton"));
			Assert.Equal("Pass", Tap("BoostIcon(Clone)"));
			Assert.Same(hammer, BoardTouchControl.Instance.HammerBoost);
			Assert.True(GameObject.Find("BoostIcon(Clone)").transform.Find("Selected").gameObject.activeSelf);
			Assert.Equal("Pass", Request("{\"Slide\":{\"Type\":\"Slide\",\"Name\":\"" + board.FindCell(3, 3).Piece.name + "\"}}"));
			Engine.Run(120);
			Assert.DoesNotContain(hit, board.Model.ActiveCells().ConvertAll(c => c.Piece));
			Assert.Equal(0, App.LocalPlayer.Profile.GetInventory().QuantityInInventory(Recipes.Hammer.Output));
		}

		[Fact]
		public void TheChunksTutorialDueAfterItsLevelIsWonBlocksAndHighlightsItsCellsAndEndsAtItsLastOK()
		{
			WinLevels(4);
			EnterLevel(4);

			Assert.True(Hud.Instance.fueHelper.InFUEMode());
			Assert.True(GameObject.Find("Blocker").activeSelf);
			Assert.True(GameObject.Find("DarkBoardOverlay").activeSelf);
			CellHighlightBorderHelper[] borders = GameObject.Find("WorldSpaceCanvas").GetComponentsInChildren<CellHighlightBorderHelper>();
			Assert.Equal(new[] { true, false, false }, new[] { borders[1].Top.activeSelf, borders[1].Left.activeSelf, borders[1].Right.activeSelf });
			Assert.Equal("Pass", Tap("OkButton"));
			Engine.Run(5);
			Assert.Null(GameObject.Find("DarkBoardOverlay"));
			Assert.True(GameObject.Find("BlockerTransparent").activeSelf);
			Assert.Equal("Pass", Tap("OkButton"));
			Engine.Run(5);
			Assert.False(Hud.Instance.fueHelper.InFUEMode());
			Assert.True(App.LocalPlayer.Profile.GetInventory().IsUnlocked(DialogSequences.Level_FlameGems));
		}

		[Fact]
		public void ANewPlayersTapsThroughTheIntroLoadTheCampaignsFirstLevel()
		{
			Engine.Run(60);
			Assert.Equal("Pass", Request("{\"Tap\":{\"Type\":\"Tap\",\"Name\":\"IntroPage1\",\"X\":540,\"Y\":960,\"RenderInfo\":\"Overlay\"}}"));
			Engine.Run(60);
			Assert.Equal("Pass", Request("{\"Tap\":{\"Type\":\"Tap\",\"Name\":\"IntroPage2\",\"X\":540,\"Y\":960,\"RenderInfo\":\"Overlay\"}}"));
			Engine.Run(60);
			Assert.Equal("LEVEL_1_1", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		}

		[Fact]
		public void AMoveScrollsTheLevelsBackgroundOn()
		{
			EnterLevel(0);
			ViewBoard board = ViewBoard.Instance;
			for (int frames = 0; frames < 3000 && !board.IsStill; frames++) Engine.Step();
			Transform near = LevelBackgroundController.Instance.transform.Find("Near");
			float start = near.localPosition.x;
			Bejeweled.Model.IPossibleMove move = board.Model.MoveFinder.GetAllPossibleMoves(board.Model)[0];
			Transform b = board.FromHandle(move.B()).Piece.transform;
			Assert.Equal("Pass", Request("{\"Slide\":{\"Type\":\"Slide\",\"Name\":\"" + board.FromHandle(move.A()).Piece.name + "\",\"EndX\":" + b.position.x + ",\"EndY\":" + b.position.y + "}}"));
			Engine.Run(60);

			Assert.Equal(start - 600f / 20, near.localPosition.x, 3);
		}

		[Fact]
		public void WithNobodyLoggedInTheMapShowsTheBouquetsLoginAndThePlayersOwnPicture()
		{
			WinLevels(2);
			SocialFactory.socialFeaturesEnabled = true;
			App.SceneNavigator.GoToMap();
			Engine.Run(60);

			Assert.NotNull(GameObject.Find("SagaMapNode_002").transform.Find("Friend_DEFAULT"));
			Assert.Null(GameObject.Find("FriendTop"));
			Assert.Equal("Pass", Tap("LoginButton"));
			Engine.Run(5);
			Assert.True(GameObject.Find("LoginButton").activeSelf);
			Assert.Null(GameObject.Find("FriendTop"));
		}
	}
}
