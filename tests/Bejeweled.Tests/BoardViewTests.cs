using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Bejeweled.Content;
using Bejeweled.Model;
using Bejeweled.Persistence;
using Bejeweled.View;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Bejeweled.Tests
{
	// The board's view in a level's scene, entered as the game enters it, played through the
	// automation server as its client plays it.
	public class BoardViewTests : IDisposable
	{
		private readonly TcpClient client;

		public BoardViewTests()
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

		// The first level entered as the map enters a level (through the scene navigator), its board
		// filled and still.
		private static ViewBoard EnterFirstLevel()
		{
			App.SceneNavigator.GoToLevel(App.LocalPlayer.Metagame.DescriptionFromIndex(0));
			Engine.Run(60);
			return UntilStill();
		}

		private static ViewBoard UntilStill()
		{
			for (int frames = 0; frames < 3000 && !ViewBoard.Instance.IsStill; frames++) {
				Engine.Step();
			}
			return ViewBoard.Instance;
		}

		private JToken Request(string type, string fields = "")
		{
			byte[] body = Encoding.UTF8.GetBytes("{\"" + type + "\":{\"Type\":\"" + type + "\"" + fields + "}}");
			client.GetStream().Write(BitConverter.GetBytes(body.Length), 0, 4);
			client.GetStream().Write(body, 0, body.Length);
			byte[] length = Read(4);
			return JObject.Parse(Encoding.UTF8.GetString(Read(BitConverter.ToInt32(length, 0))))["ResponseMessage"];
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

		// A slide from a gem of a move that matches to its neighbour; the reply's text.
		private string SlideAMatch(ViewBoard board)
		{
			IPossibleMove move = board.Model.MoveFinder.GetAllPossibleMoves(board.Model)[0];
			ViewPiece a = board.FromHandle(move.A()).Piece, b = board.FromHandle(move.B()).Piece;
			JToken slide = Request("Slide", ",\"Name\":\"" + a.name + "\",\"EndX\":" + b.transform.position.x + ",\"EndY\":" + b.transform.position.y);
			UntilStill();
			return (string)slide["TextResponseMessage"];
		}

		private static string Label(string name)
		{
			return GameObject.Find("Level").transform.Find("LevelHud/" + name).GetComponent<Text>().text;
		}

		[Fact]
		public void TheFirstLevelsBoardIsInTheHierarchyFilledWithoutAMatch()
		{
			ViewBoard board = EnterFirstLevel();

			JToken level = ((JArray)Request("GetMessageHierarchy")["JsonGameObjectList"]).Single(r => (string)r["Name"] == "Level");
			JToken cells = level["Children"].Single(c => (string)c["Name"] == "Board")["Children"];
			Assert.Equal(64, cells.Count(c => ((string)c["Name"]).StartsWith("Cell_") && !((string)c["Name"]).EndsWith("_-1")));
			JToken corner = cells.Single(c => (string)c["Name"] == "Cell_7_7")["Children"].Single();
			Assert.Matches("^Gem_7_7_(Red|Orange|Yellow|Green|Blue)$", (string)corner["Name"]);
			Assert.True(board.Model.ActiveCells().TrueForAll(c => c.Piece != null && board.FindCell(c.X, c.Y).Piece.Model == c.Piece));
			Assert.False(board.Model.GetMatchMaker().TestMatches(board.Model.ActiveCells()));
			Assert.Equal("Score 0", Label("Score"));
		}

		[Fact]
		public void ASlideThatMatchesChangesTheBoardAndTheScoreShown()
		{
			ViewBoard board = EnterFirstLevel();

			Assert.Equal("Pass", SlideAMatch(board));
			Assert.NotEqual("Score 0", Label("Score"));
			Assert.Equal("Moves 19", Label("Limits"));
			Assert.True(board.Model.ActiveCells().TrueForAll(c => c.Piece != null && board.FindCell(c.X, c.Y).Piece.Model == c.Piece));
		}

		[Fact]
		public void WinningByTheGoalAndLosingByTheLimitRecordTheResultAndOpenTheGameOverDialog()
		{
			LevelDescription level = App.LocalPlayer.Metagame.DescriptionFromIndex(0);
			LevelProgress progress = App.LocalPlayer.Profile.GetLevelProgress();
			float luck = App.Instance.LuckModifier.GetLuckValue().PlayerLuck;
			level.Goals[0].Target = 1;
			SlideAMatch(EnterFirstLevel());
			Engine.Run(5);

			Transform dialog = GameObject.Find("GameOverDialog").transform;
			Assert.Equal("Level Complete", dialog.Find("Title").GetComponent<Text>().text);
			Assert.True(progress.GetStarsEarnedForLevel("LEVEL_1_1") >= 1);
			Assert.True(App.Instance.LuckModifier.GetLuckValue().PlayerLuck <= luck);

			Assert.Equal("Pass", Request("TapMoving", ",\"Name\":\"OkButton\"")["TextResponseMessage"].ToString());
			Engine.Run(60);
			Assert.True(App.SceneNavigator.IsOnMap);
			level.Goals[0].Target = 1000000;
			level.Limits[0].Target = 1;
			SlideAMatch(EnterFirstLevel());
			Engine.Run(5);

			Assert.Equal("OutOfMoves", GameObject.Find("GameOverDialog").transform.Find("Title").GetComponent<Text>().text);
			Assert.Equal(2, progress.GetTotalAttemptsForLevel("LEVEL_1_1"));
			Assert.Equal(1, progress.GetLossCount("LEVEL_1_1"));
			Assert.True(App.Instance.LuckModifier.GetLuckValue().PlayerLuck > luck);
		}
	}
}
