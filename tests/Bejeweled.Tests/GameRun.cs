using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Bejeweled.Content;
using Bejeweled.View;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// The engine stand-in is one static world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bejeweled.Tests
{
	// Starts the game as the player does, in a fresh world and a fresh data folder (or the one given),
	// saving to the cloud-save stand-in at cloudUrl when one is given, and
	// loading the asset bundles from the CDN stand-in at cdnUrl when one is given.
	public static class GameRun
	{
		public static void Start(int frames = 3, int automationPort = 0, string automationWebSocket = null, string dataFolder = null, string cloudUrl = null, string cdnUrl = null)
		{
			Engine.Reset();
			Engine.PersistentDataPath = dataFolder ?? Path.Combine(Path.GetTempPath(), "bejeweled-tests", Path.GetRandomFileName());
			Bejeweled.Persistence.EndureStorage.EndureURL = cloudUrl;
			Bejeweled.Bundles.AssetBundleManager.CdnURL = cdnUrl;
			Program.Boot(automationPort, automationWebSocket);
			Engine.Run(frames);
		}

		// The game quits and starts again on the same data folder.
		public static void Restart(int frames = 3)
		{
			string folder = Engine.PersistentDataPath;
			Application.Quit();
			Engine.Run(1);
			Start(frames, 0, null, folder);
		}

		// Runs frames until the condition holds (10 s at most).
		public static void RunUntil(Func<bool> condition)
		{
			Stopwatch clock = Stopwatch.StartNew();
			while (!condition() && clock.Elapsed.TotalSeconds < 10) {
				Engine.Step();
				Thread.Sleep(5);
			}
			Assert.True(condition());
		}

		// Runs frames until the level's board is still; the board.
		public static ViewBoard UntilStill()
		{
			for (int frames = 0; frames < 3000 && !ViewBoard.Instance.IsStill; frames++) {
				Engine.Step();
			}
			return ViewBoard.Instance;
		}

		// The level entered as the map enters one (through the scene navigator); its board, once still.
		public static ViewBoard EnterLevel(LevelDescription level)
		{
			App.SceneNavigator.GoToLevel(level);
			Engine.Run(60);
			return UntilStill();
		}

		// A level won as the game reports it: entered, won, scored and left.
		public static void Win(LevelDescription level, int stars, int score = 1000)
		{
			App.GameState.TriggerOnGameplayEnter(level);
			App.GameState.NotifyGameWon();
			App.GameState.NotifyGameScoringFinalized(true, score, stars);
			App.GameState.TriggerOnGameplayExit();
		}
	}
}
