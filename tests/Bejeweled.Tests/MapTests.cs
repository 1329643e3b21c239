/*
 * Exercises the saga map through AutomatedGame, with a fresh game per test that is disposed
 * afterwards. It reads the node hierarchy back as JSON, checks drag inertia and enters a level
 * from a node. It also covers the scroll on to the next node after a win, the out-of-lives dialog
 * with its coin refill, and the settings dialog. Wins are mostly recorded straight on the profile
 * with WinLevel before going to the map. Objects are then tapped by name through Tap, which runs
 * two frames after each tap.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	// The saga map, its HUD and its dialogs, from the game's start, tapped through the automation
	// server. The map's first node is the campaign's second level: the first is the one before it.
	public class MapTests : IDisposable
	{
		/// <summary>
		/// xUnit builds one instance per test, so each test gets its own game, closed in Dispose.
		/// </summary>
		private readonly AutomatedGame game = new AutomatedGame();

		public void Dispose()
		{
			game.Dispose();
		}

		/// <summary>
		/// The two frames let whatever the tap starts get under way before the next assertion.
		/// </summary>
		private string Tap(string name)
		{
			string reply = game.Tap(name);
			Engine.Run(2);
			return reply;
		}

		// The first level won, back on the map.
		private void WinFirstLevel()
		{
			var metagame = App.LocalPlayer.Metagame;
			// Index 0 is recorded as won with 0 stars and score 1000. That is enough to make
			// SagaMapNode_001, the campaign's second level, active.
			App.LocalPlayer.Profile.WinLevel(metagame.ActiveCampaign, metagame.DescriptionFromIndex(0), 0, 1000);
			App.SceneNavigator.GoToMap();
			Engine.Run(30);
		}

		[Fact]
		public void MapOpensWithItsLevelNodesAndHud()
		{
			App.SceneNavigator.GoToMap();
			Engine.Run(30);
			// The hierarchy comes back as a JSON tree. Single fails unless exactly one root object
			// has the map's name.
			JToken map = ((JArray)game.Request("GetMessageHierarchy")["JsonGameObjectList"]).Single(r => (string)r["Name"] == "SagaPassiveMapSmart1");

			JToken nodes = map["Children"].Single(c => (string)c["Name"] == "SagaMap")["Children"].Single(c => (string)c["Name"] == "Nodes");
			// The names are sorted before the comparison, so the hierarchy's order doesn't matter,
			// but exactly these five nodes must be present.
			Assert.Equal(new[] { "SagaMapNode_001", "SagaMapNode_002", "SagaMapNode_003", "SagaMapNode_004", "SagaMapNode_005" },
				nodes["Children"].Select(n => (string)n["Name"]).OrderBy(n => n));
			Assert.Contains(map["Children"], c => (string)c["Name"] == "MapHUD");
			// With nothing won, the first node is Locked.
			Assert.Equal(UIButtonMapLevelNode.MapLevelNodeState.Locked, GameObject.Find("SagaMapNode_001").GetComponentInChildren<UIButtonMapLevelNode>().NodeState);
		}

		[Fact]
		public void DraggingTheMapScrollsItOnWithInertia()
		{
			App.SceneNavigator.GoToMap();
			Engine.Run(30);
			MapTouchHandler mapControl = Bejeweled.Meta.Saga.SagaMap.Instance.mapControl;

			// The position is read the moment the drag ends. It must be past 0, and 10 frames
			// later it must have moved further on its own.
			Assert.Equal("Pass", (string)game.Request("Slide", ",\"Name\":\"SagaMap\",\"EndX\":440,\"EndY\":960")["TextResponseMessage"]);
			float released = mapControl.currentPosition;
			Engine.Run(10);

			Assert.True(released > 0);
			Assert.True(mapControl.currentPosition > released);
		}

		[Fact]
		public void TapOnTheFirstNodeEntersItsLevelWithALife()
		{
			WinFirstLevel();
			IPlayerInventory inventory = App.LocalPlayer.Profile.GetInventory();
			int lives = inventory.QuantityInInventory(InventoryItems.Life);
			Assert.Equal(UIButtonMapLevelNode.MapLevelNodeState.Active, GameObject.Find("SagaMapNode_001").GetComponentInChildren<UIButtonMapLevelNode>().NodeState);

			// Tapping SagaMapNode_002, which is not yet reached, opens no dialog.
			Assert.Equal("Pass", Tap("SagaMapNode_002"));
			Assert.False(DialogManager.Instance.AreDialogsOpen());
			Assert.Equal("Pass", Tap("SagaMapNode_001"));
			Assert.Equal("Pass", Tap("PlayButton"));
			Engine.Run(30);

			Assert.Equal("LEVEL_1_2", SceneManager.GetActiveScene().name);
			// Play from the first node's dialog loads LEVEL_1_2 and costs exactly one life.
			Assert.Equal(lives - 1, inventory.QuantityInInventory(InventoryItems.Life));
		}

		[Fact]
		public void BackOnTheMapAfterAWinItScrollsOnToTheNextLevel()
		{
			var metagame = App.LocalPlayer.Metagame;
			// Index 1 is won up front so that SagaMapNode_002 can be entered. Winning that level
			// in play then makes node 003 the next one.
			App.LocalPlayer.Profile.WinLevel(metagame.ActiveCampaign, metagame.DescriptionFromIndex(1), 1, 1000);
			WinFirstLevel();
			Tap("SagaMapNode_002");
			Tap("PlayButton");
			Engine.Run(30);
			App.GameState.NotifyGameScoringFinalized(true, 1000, 2);
			App.SceneNavigator.GoToMap();
			Engine.Run(12);
			Bejeweled.Meta.Saga.SagaMap map = Bejeweled.Meta.Saga.SagaMap.Instance;
			// Twelve frames after arrival, the map still sits at node position 1, before any
			// scroll.
			Assert.Equal(map.mapControl.GetNodePosition(1, map), map.mapControl.currentPosition, 4);

			Engine.Run(90);

			Assert.False(Hud.Instance.InputBlocker.activeSelf);
			// After 90 more frames, input is unblocked and the map has scrolled on to node
			// position 2.
			Assert.Equal(map.mapControl.GetNodePosition(2, map), map.mapControl.currentPosition, 4);
			Assert.NotEqual(map.mapControl.GetNodePosition(1, map), map.mapControl.currentPosition);
			// The light along the path is on its way from the day trigger's to the dusk trigger's.
			Assert.InRange(GameObject.Find("MapLight").GetComponent<Light>().intensity, 0.61f, 0.99f);
			Assert.Equal(UIButtonMapLevelNode.MapLevelNodeState.Active, GameObject.Find("SagaMapNode_003").GetComponentInChildren<UIButtonMapLevelNode>().NodeState);
		}

		[Fact]
		public void WithNoLivesLeftTheOutOfLivesDialogOpens()
		{
			WinFirstLevel();
			// Lives drop to 0 after reaching the map, so only the Play tap meets the empty
			// inventory.
			App.LocalPlayer.Profile.GetInventory().SetInventoryDirectForCheat(InventoryItems.Life, 0);

			Tap("SagaMapNode_001");
			Tap("PlayButton");
			Engine.Run(30);

			// Without a life the game stays on the map, and the dialog's countdown reads 29
			// minutes and some seconds.
			Assert.True(App.SceneNavigator.IsOnMap);
			OutOfLivesDialog dialog = UnityEngine.Object.FindObjectOfType<OutOfLivesDialog>();
			Assert.Matches(@"^29:[0-5][0-9]$", dialog.transform.Find("Countdown").GetComponent<TMPro.TextMeshProUGUI>().text);
			Assert.Equal("Pass", Tap("CloseButton"));
			Assert.False(DialogManager.Instance.AreDialogsOpen());
		}

		[Fact]
		public void OutOfLivesCoinsRefillTheLives()
		{
			WinFirstLevel();
			IPlayerInventory inventory = App.LocalPlayer.Profile.GetInventory();
			inventory.SetInventoryDirectForCheat(InventoryItems.Life, 0);
			// With 1000 gold, the coin button refills lives to 5 and leaves 100 gold, a cost of
			// 900. It also closes the dialogs.
			inventory.SetInventoryDirectForCheat(Currencies.Gold, 1000);
			Tap("SagaMapNode_001");
			Tap("PlayButton");

			Assert.Equal("Pass", Tap("CoinButton"));
			Engine.Run(60);

			Assert.Equal(5, inventory.QuantityInInventory(InventoryItems.Life));
			Assert.Equal(100, inventory.QuantityInInventory(Currencies.Gold));
			Assert.False(DialogManager.Instance.AreDialogsOpen());
		}

		[Fact]
		public void SettingsDialogOpensFromTheMapHud()
		{
			App.SceneNavigator.GoToMap();
			Engine.Run(30);
			Assert.Equal("Pass", Tap("SettingsButton"));

			Assert.True(DialogManager.Instance.AreDialogsOpen());
			// The dialog is parented to the HUD's modal dialog anchor.
			Assert.Same(Hud.Instance.ModalDialogAnchor, UnityEngine.Object.FindObjectOfType<Dialog>().transform.parent);
		}
	}
}
