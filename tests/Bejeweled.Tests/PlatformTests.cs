using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	public class PlatformTests
	{
		// The game starts again on the same data, without quitting first (as when it is killed).
		private static void Restart()
		{
			string data = Engine.PersistentDataPath;
			Engine.Reset();
			Engine.PersistentDataPath = data;
			Program.Boot();
			Engine.Run(3);
		}

		[Fact]
		public void ARegistryValueOutlivesARestart()
		{
			GameRun.Start();
			Assert.Same(impl.PlugIns.Instance, App.Instance.PlugIns);
			Assert.Equal(string.Empty, App.Instance.PlugIns.GetValueFromRegistry("FacebookAccessToken", string.Empty, true));

			App.Instance.PlugIns.SaveValueToRegistry("FacebookAccessToken", "token-1", true);
			Restart();

			Assert.Equal("token-1", impl.PlugIns.Instance.GetValueFromRegistry("FacebookAccessToken", string.Empty, true));
		}

		[Fact]
		public void ARegistryArrayFindsEachValueAtItsPositionAfterARestart()
		{
			GameRun.Start();
			Assert.Equal(-1, App.Instance.PlugIns.GetValueIndexFromArrayInRegistry("thr", "t1"));

			App.Instance.PlugIns.SaveValueToArrayInRegistry("thr", "t1");
			App.Instance.PlugIns.SaveValueToArrayInRegistry("thr", "t2");
			Restart();

			Assert.Equal(0, App.Instance.PlugIns.GetValueIndexFromArrayInRegistry("thr", "t1"));
			Assert.Equal(1, App.Instance.PlugIns.GetValueIndexFromArrayInRegistry("thr", "t2"));
			Assert.Equal(-1, App.Instance.PlugIns.GetValueIndexFromArrayInRegistry("thr", "t3"));
			Assert.Equal(-1, App.Instance.PlugIns.GetValueIndexFromArrayInRegistry("other", "t1"));
		}
	}
}
