using System.IO;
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

		// Runs frames until the level's board is still; the board.
		public static Bejeweled.View.ViewBoard UntilStill()
		{
			for (int frames = 0; frames < 3000 && !Bejeweled.View.ViewBoard.Instance.IsStill; frames++) {
				Engine.Step();
			}
			return Bejeweled.View.ViewBoard.Instance;
		}
	}
}
