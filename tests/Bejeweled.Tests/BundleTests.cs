using System.Net;
using System.Net.Sockets;
using System.Threading;
using AssetCdn.StandIn;
using Bejeweled.Bundles;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	public class BundleTests
	{
		[Fact]
		public void AConceptLoadsFromItsBundleInTheLocalFolder()
		{
			GameRun.Start();

			Assert.Equal("work_3_chart_large", Load("work_3_chart_large").name);
			Assert.Null(Load("no_such_concept"));
		}

		// The charms bundle comes from the CDN after the bundle it depends on; that one stays in while
		// one of its concepts is used, and is unloaded with the last.
		[Fact]
		public void AConceptLoadsFromItsBundleOnTheCdnAndItsDependencyStaysWhileUsed()
		{
			using (AssetCdnServer cdn = new AssetCdnServer(FreePort(), ConceptFile.StreamingAssetsFullPath)) {
				GameRun.Start(cdnUrl: cdn.Url);
				Assert.Equal("work_3_chart_large", Load("work_3_chart_large").name);
			}

			Assert.NotNull(Load("charm_large_frame"));
			AssetBundleManager.Instance.UnloadAsset("work_3_chart_large");
			Assert.NotNull(Load("charm_large_frame"));
			AssetBundleManager.Instance.UnloadAsset("charm_large_frame");
			AssetBundleManager.Instance.UnloadAsset("charm_large_frame");
			Assert.Null(Load("charm_large_frame"));
		}

		// Loads the concept as the game does, running frames until it comes.
		private static Object Load(string conceptID)
		{
			bool done = false;
			Object loaded = null;
			AssetBundleManager.Instance.LoadAsset<Sprite>(conceptID, (id, asset) => { done = true; loaded = asset; });
			for (int i = 0; i < 500 && !done; i++) {
				Engine.Step();
				Thread.Sleep(5);
			}
			Assert.True(done);
			return loaded;
		}

		private static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int free = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return free;
		}
	}
}
