using AssetCdn.StandIn;
using Bejeweled.Bundles;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	public class BundleTests
	{
		// The boot's splash has the charms' art from the local bundles before the game goes on to the intro.
		[Fact]
		public void AConceptLoadsFromItsBundleInTheLocalFolder()
		{
			GameRun.Start(30);
			Assert.Equal("Intro_page_1", SceneManager.GetActiveScene().name);
			Assert.Equal(1f, CharmWidget.GetCurrentAllCharmsDownloadProgress());

			Assert.Equal("work_3_chart_large", Load("work_3_chart_large").name);
			Assert.Null(Load("no_such_concept"));
		}

		// From the CDN, the splash's progress fills before the game goes on. The charms bundle comes after
		// the bundle it depends on; that one stays in while one of its concepts is used.
		[Fact]
		public void AConceptLoadsFromItsBundleOnTheCdnAndItsDependencyStaysWhileUsed()
		{
			using (AssetCdnServer cdn = new AssetCdnServer(AutomatedGame.FreePort(), ConceptFile.StreamingAssetsFullPath)) {
				GameRun.Start(cdnUrl: cdn.Url);
				Assert.Equal(0f, CharmWidget.GetCurrentAllCharmsDownloadProgress());
				GameRun.RunUntil(() => SceneManager.GetActiveScene().name == "Intro_page_1");
				Assert.Equal(1f, CharmWidget.GetCurrentAllCharmsDownloadProgress());

				Assert.Equal("work_3_chart_large", Load("work_3_chart_large").name);
			}

			Assert.NotNull(Load("charm_large_frame"));
			AssetBundleManager.Instance.UnloadAsset("work_3_chart_large");
			Assert.NotNull(Load("charm_large_frame"));
			AssetBundleManager.Instance.UnloadAsset("charm_large_frame");
			AssetBundleManager.Instance.UnloadAsset("charm_large_frame");
			Assert.Null(Load("charm_large_frame"));
		}

		// A download that fails shows the asset error dialog; once it is closed the game goes on to the intro.
		[Fact]
		public void AFailedDownloadShowsTheErrorDialogAndItsCloseGoesOnToTheIntro()
		{
			GameRun.Start(cdnUrl: "http://127.0.0.1:" + AutomatedGame.FreePort());
			GameRun.RunUntil(() => GameObject.Find("CloseButton") != null);
			Assert.NotEqual("Intro_page_1", SceneManager.GetActiveScene().name);

			GameObject.Find("CloseButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
			GameRun.RunUntil(() => SceneManager.GetActiveScene().name == "Intro_page_1");
			Assert.Null(GameObject.Find("CloseButton"));
		}

		// Loads the concept as the game does, running frames until it comes.
		private static UnityEngine.Object Load(string conceptID)
		{
			bool done = false;
			UnityEngine.Object loaded = null;
			AssetBundleManager.Instance.LoadAsset<Sprite>(conceptID, (id, asset) => { done = true; loaded = asset; });
			GameRun.RunUntil(() => done);
			return loaded;
		}

	}
}
