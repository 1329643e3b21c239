/*
 * Exercises the game's automation server end to end. Each test gets a game started through
 * AutomatedGame with 30 frames on a free loopback port, sends length-prefixed JSON requests to it
 * and reads each reply's ResponseMessage with its ResquestType and TextResponseMessage fields. The
 * engine advances only in Engine.Run, in the GameRun helpers or while AutomatedGame.Reply waits,
 * so a test steps frames before it asserts on scenes, HUD text or the map. The requests cover
 * taps, scrolls, slides, screenshots, the object hierarchy, cheats, keep-alive and quit, as well
 * as malformed input, the frame size cap and the game's outgoing WebSocket client.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Bejeweled.Tests
{
	// The automation server, driven as its user drives it: a client on loopback TCP talking to a game
	// started as the player starts it.
	public class AutomationTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own started game and
		/// connected client, released in Dispose.
		/// </summary>
		private readonly AutomatedGame game = new AutomatedGame(30);

		public void Dispose()
		{
			game.Dispose();
		}

		// The first level won, on the map.
		private static void OnTheMap()
		{
			// Records a win of the campaign's first level with 1000 points, then steps 30 frames
			// so the map scene is loaded before any request names its objects.
			var metagame = App.LocalPlayer.Metagame;
			App.LocalPlayer.Profile.WinLevel(metagame.ActiveCampaign, metagame.DescriptionFromIndex(0), 0, 1000);
			App.SceneNavigator.GoToMap();
			Engine.Run(30);
		}

		// A tap at an object's position (as the hierarchy gives it); the reply.
		private JToken TapAt(string name)
		{
			// X and Y are the same numbers the hierarchy reply gives as PosX and PosY, sent with
			// the RenderInfo it reports for overlay UI.
			Vector3 at = GameObject.Find(name).transform.position;
			return game.Request("Tap", ",\"Name\":\"" + name + "\",\"X\":" + at.x + ",\"Y\":" + at.y + ",\"RenderInfo\":\"Overlay\"");
		}

		[Fact]
		public void TapAndTapMovingOpenALevelFromTheMapAndPickABoost()
		{
			// A Hammer in stock, so the BoostHammer button tapped later has a boost to pick.
			App.LocalPlayer.Profile.GetInventory().AddInventory(Recipes.Hammer.Output, 1);
			OnTheMap();

			JToken tap = TapAt("SagaMapNode_001");
			// Two frames are enough for the tapped node to open its ObjectiveBanner.
			Engine.Run(2);
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<ObjectiveBanner>());
			// The key is in lower case, unlike the keys Request builds; the server matches keys
			// without regard to case, as the "Unknown Request Type fly" reply in
			// UnknownOrBadRequestsGetTheErrorReply also shows.
			game.Send("{\"tapmoving\":{\"Type\":\"TapMoving\",\"Name\":\"PlayButton\"}}");
			JToken tapMoving = game.Reply()["ResponseMessage"];
			// Sixty frames carry the play button's scene change through to LEVEL_1_2.
			Engine.Run(60);
			Assert.Equal("LEVEL_1_2", SceneManager.GetActiveScene().name);
			// Waits for the board to settle before the boost is tapped.
			GameRun.UntilStill();
			Assert.Equal("Pass", (string)TapAt("BoostHammer")["TextResponseMessage"]);
			// No object is named Nothing, so the tap is not sent.
			JToken missed = game.Request("Tap", ",\"Name\":\"Nothing\",\"X\":10,\"Y\":10");
			// With the event system off, a tap on an object that does exist fails too, so taps
			// reach the game through that event system.
			UnityEngine.EventSystems.EventSystem.current.enabled = false;
			JToken unsent = TapAt("BoostHammer");

			Assert.Equal("Tap", (string)tap["ResquestType"]);
			Assert.Equal("Pass", (string)tap["TextResponseMessage"]);
			Assert.Equal("TapMoving", (string)tapMoving["ResquestType"]);
			Assert.Equal("Pass", (string)tapMoving["TextResponseMessage"]);
			Assert.Equal("Hammer", Bejeweled.BoardTouchControl.Instance.HammerBoost.name);
			Assert.StartsWith("Fail - tap not sent. Name:Nothing", (string)missed["TextResponseMessage"]);
			Assert.StartsWith("Fail - tap not sent. Name:BoostHammer", (string)unsent["TextResponseMessage"]);
		}

		[Fact]
		public void ScrollDragsTheMapAndRepliesWhenDone()
		{
			OnTheMap();
			MapTouchHandler map = Bejeweled.Meta.Saga.SagaMap.Instance.mapControl;
			float before = map.currentPosition;

			float sent = Time.time;
			// A 100-pixel drag to the left on SagaMap, from (540, 960) to (440, 960).
			JToken scroll = game.Request("Scroll", ",\"Name\":\"SagaMap\",\"RenderInfo\":\"Overlay\",\"ItemX\":540,\"ItemY\":960,"
				+ "\"StartX\":540,\"StartY\":960,\"EndX\":440,\"EndY\":960");
			Assert.Equal("Scroll", (string)scroll["ResquestType"]);
			Assert.Equal("Pass", (string)scroll["TextResponseMessage"]);
			// The reply comes only when the drag is over, at least one second of game time after
			// it was sent.
			Assert.True(Time.time - sent >= 1f);
			Assert.True(map.currentPosition > before);

			// Slide looks its object up by name as well and reports a missing one in its text.
			Assert.Equal("Fail: Unable to process slide No game object found with name: Nothing",
				(string)game.Request("Slide", ",\"Name\":\"Nothing\"")["TextResponseMessage"]);
		}

		[Fact]
		public void ScreenshotIsABlankPngOfTheScreenSize()
		{
			game.Send("{\"Screenshot\":{\"Type\":\"Screenshot\"}}");
			byte[] png = Convert.FromBase64String((string)game.Reply()["ResponseMessage"]["TextResponseMessage"]);

			// The first four bytes of the PNG signature.
			Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
			// Bytes 16 to 23 are the IHDR chunk's width and height, big-endian, after the 8-byte
			// signature, a 4-byte length and the 4-byte type; a width of 1080 is the bytes 0, 0,
			// 4, 56.
			Assert.Equal(Screen.width, (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19]);
			Assert.Equal(Screen.height, (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23]);
		}

		[Fact]
		public void HierarchyIsTheLiveObjectTree()
		{
			App.LocalPlayer.Profile.GetInventory().AddInventory(Recipes.Hammer.Output, 1);
			// Opens the first level, whose HUD holds the boost buttons and the Score text.
			GameRun.EnterLevel(App.LocalPlayer.Metagame.DescriptionFromIndex(0));

			JArray roots = (JArray)game.Request("GetMessageHierarchy")["JsonGameObjectList"];

			// The roots are the top-level objects with their children nested inside them.
			Assert.Contains(roots, r => (string)r["Name"] == "App");
			// A boost's button is named with its boost.
			JToken hammer = roots.SelectToken("$..[?(@.Name == 'BoostHammer_Hammer')]");
			Vector3 at = GameObject.Find("BoostHammer").transform.position;
			// PosX and PosY are compared exactly, as floats, with the transform's world position.
			Assert.Equal(at.x, (float)hammer["PosX"]);
			Assert.Equal(at.y, (float)hammer["PosY"]);
			Assert.Equal("Overlay", (string)hammer["RenderInfo"]);
			Assert.True((bool)hammer["Visible"]);
			Assert.True((bool)hammer["Tappable"]);
			Assert.Equal("Score 0", (string)roots.SelectToken("$..[?(@.Name == 'Score')]")["Text"]);
		}

		[Fact]
		public void CheatTogglesThePerformanceMetricsWithFiguresOfThisMachine()
		{
			game.Send("{\"Cheat\":{\"Type\":\"Cheat\",\"CheatKey\":\"TogglePerformanceMetricsCheat\"}}");
			Assert.Equal("Pass", (string)game.Reply()["ResponseMessage"]["TextResponseMessage"]);
			// Forty frames give the metrics display time to appear and fill in its figures.
			Engine.Run(40);
			string metrics = GameObject.Find("PerformanceMetrics").GetComponent<Text>().text;
			Assert.Matches(@"^FPS 30 \(now \d+, min \d+, under 15: 0\) CPU \d+% Memory \d+\.\d MB$", metrics);
			// The memory figure must be a measured one, not zero.
			Assert.NotEqual("Memory 0.0 MB", metrics.Substring(metrics.IndexOf("Memory")));

			game.Send("{\"Cheat\":{\"Type\":\"Cheat\",\"CheatKey\":\"TogglePerformanceMetricsCheat\"}}");
			game.Reply();
			// A second toggle removes the display object altogether.
			Assert.Null(GameObject.Find("PerformanceMetrics"));
			game.Send("{\"Cheat\":{\"Type\":\"Cheat\",\"CheatKey\":\"WinGame\"}}");
			// An unknown cheat key gets a Fail text in a normal Cheat reply, not the error reply.
			Assert.Equal("Fail - unknown cheat: WinGame", (string)game.Reply()["ResponseMessage"]["TextResponseMessage"]);
		}

		[Fact]
		public void KeepAliveHasNoReplyAndQuitStopsTheGameAndTheServer()
		{
			game.Send("{\"KeepAlive\":{\"Type\":\"KeepAlive\"}}");
			game.Send("{\"Cheat\":{\"Type\":\"Cheat\",\"CheatKey\":\"none\"}}");
			// KeepAlive gets no reply, so the first reply read is the cheat's.
			Assert.Equal("Cheat", (string)game.Reply()["ResponseMessage"]["ResquestType"]);

			game.Send("{\"Quit\":{\"Type\":\"Quit\"}}");
			// Null means the server closed the connection after Quit; the refused connect below
			// shows the listener has stopped as well.
			Assert.Null(game.Reply());
			Assert.True(Engine.IsQuitting);
			Assert.Throws<SocketException>(() => game.Connect());
		}

		[Fact]
		public void QuitWhileNoClientIsConnectedStopsTheServer()
		{
			int idlePort = AutomatedGame.FreePort();
			// A second game on its own port that no client ever connects to.
			GameRun.Start(3, idlePort);
			// The sleeps give the listener thread time to start and then to stop after the quit.
			Thread.Sleep(100);
			Application.Quit();
			Thread.Sleep(100);
			Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", idlePort));
		}

		[Fact]
		public void UnknownOrBadRequestsGetTheErrorReply()
		{
			// An unknown key gets the error reply even though its Type names a known request.
			game.Send("{\"Fly\":{\"Type\":\"Tap\"}}");
			JToken unknown = game.Reply()["ResponseMessage"];
			game.Send("{\"Tap\": nope");
			JToken badJson = game.Reply()["ResponseMessage"];
			// A known key with no Type field.
			game.Send("{\"Tap\":{\"Name\":\"PlayButton\"}}");
			JToken noType = game.Reply()["ResponseMessage"];
			// X must be a number.
			game.Send("{\"Tap\":{\"Type\":\"Tap\",\"X\":\"left\"}}");
			JToken badField = game.Reply()["ResponseMessage"];
			// An object with no request in it at all.
			game.Send("{}");
			JToken empty = game.Reply()["ResponseMessage"];

			Assert.Equal("Assets.Scripts.AutomationServer.AutomationRequestError", (string)unknown["ResquestType"]);
			Assert.Equal("Unknown Request Type fly", (string)unknown["TextResponseMessage"]);
			Assert.StartsWith("Error parsing data", (string)badJson["TextResponseMessage"]);
			Assert.Equal("None", (string)noType["ResquestType"]);
			Assert.Equal("Unsupported Request Type or Invalid Json", (string)noType["TextResponseMessage"]);
			Assert.StartsWith("Error parsing data", (string)badField["TextResponseMessage"]);
			Assert.Equal("AutomationReuqest was null", (string)empty["TextResponseMessage"]);
		}

		[Fact]
		public void FramesAreLengthPrefixedAndAFrameOverTheCapDropsOnlyThatClient()
		{
			// In UTF-8 é takes two bytes, so the length prefix has to count bytes, not characters.
			byte[] one = AutomatedGame.Frame("{\"Cheat\":{\"Type\":\"Cheat\",\"CheatKey\":\"é\"}}");
			byte[] two = AutomatedGame.Frame("{\"Cheat\":{\"Type\":\"Cheat\",\"CheatKey\":\"b\"}}");
			byte[] both = one.Concat(two).ToArray();
			// The first 3 bytes end inside the 4-byte length, and the rest carries both frames in
			// one write, so the server must hold a partial prefix and then split two frames out of
			// a single read.
			game.Client.GetStream().Write(both, 0, 3);
			Thread.Sleep(50);
			game.Client.GetStream().Write(both, 3, both.Length - 3);
			Assert.Equal("Fail - unknown cheat: é", (string)game.Reply()["ResponseMessage"]["TextResponseMessage"]);
			Assert.Equal("Fail - unknown cheat: b", (string)game.Reply()["ResponseMessage"]["TextResponseMessage"]);

			// A length of 1048576 + 1, one byte over the cap, closes this connection before any
			// body is sent.
			game.Client.GetStream().Write(BitConverter.GetBytes(1048576 + 1), 0, 4);
			Assert.Null(game.Reply());

			game.Client.Dispose();
			// A fresh connection is still served, so only the client that broke the cap was
			// dropped.
			game.Client = game.Connect();
			game.Send("{\"Cheat\":{\"Type\":\"Cheat\",\"CheatKey\":\"c\"}}");
			Assert.Equal("Fail - unknown cheat: c", (string)game.Reply()["ResponseMessage"]["TextResponseMessage"]);
		}

		[Fact]
		public void WebSocketClientConnectsOutAndServesTheSameRequests()
		{
			// Here the game is the client: the test listens with HttpListener and the game
			// connects out to it.
			int clientPort = AutomatedGame.FreePort();
			using (HttpListener listener = new HttpListener())
			{
				listener.Prefixes.Add("http://127.0.0.1:" + clientPort + "/");
				listener.Start();
				Task<HttpListenerContext> request = listener.GetContextAsync();
				// The last argument gives the address the game's WebSocket client connects to.
				GameRun.Start(3, 0, "127.0.0.1:" + clientPort);
				// Both waits step the engine, since the game's connect coroutine moves on only as
				// frames run.
				var socket = Pump(Pump(request).AcceptWebSocketAsync(null)).WebSocket;

				byte[] hierarchy = Encoding.UTF8.GetBytes("{\"GetMessageHierarchy\":{\"Type\":\"GetMessageHierarchy\"}}");
				Task sent = socket.SendAsync(new ArraySegment<byte>(hierarchy), WebSocketMessageType.Text, true, CancellationToken.None);
				GameRun.RunUntil(() => sent.IsCompleted);
				byte[] buffer = new byte[65536];
				// One receive is taken as the whole reply, read into a 64 KiB buffer.
				int length = Pump(socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None)).Count;
				JObject reply = JObject.Parse(Encoding.UTF8.GetString(buffer, 0, length));

				Assert.Equal("GetMessageHierarchy", (string)reply["ResponseMessage"]["ResquestType"]);
				Assert.Contains(reply["ResponseMessage"]["JsonGameObjectList"], r => (string)r["Name"] == "App");
			}
		}

		/// <summary>
		/// Steps frames until the task has finished, then returns its result, so a wait that needs
		/// the game to make progress does not block it.
		/// </summary>
		private static T Pump<T>(Task<T> task)
		{
			GameRun.RunUntil(() => task.IsCompleted);
			return task.Result;
		}
	}
}
