/*
 * Saves two values into a named registry array through the app's plug-ins, restarts, and checks
 * that each value is found at its insertion position. A missing value or an unknown array name
 * gives -1, both before any save and after the restart.
 */
using Xunit;

namespace Bejeweled.Tests
{
	public class PlatformTests
	{
		[Fact]
		public void ARegistryArrayFindsEachValueAtItsPositionAfterARestart()
		{
			GameRun.Start();
			Assert.Equal(-1, App.Instance.PlugIns.GetValueIndexFromArrayInRegistry("thr", "t1"));

			App.Instance.PlugIns.SaveValueToArrayInRegistry("thr", "t1");
			App.Instance.PlugIns.SaveValueToArrayInRegistry("thr", "t2");
			GameRun.Restart();

			Assert.Equal(0, App.Instance.PlugIns.GetValueIndexFromArrayInRegistry("thr", "t1"));
			Assert.Equal(1, App.Instance.PlugIns.GetValueIndexFromArrayInRegistry("thr", "t2"));
			Assert.Equal(-1, App.Instance.PlugIns.GetValueIndexFromArrayInRegistry("thr", "t3"));
			Assert.Equal(-1, App.Instance.PlugIns.GetValueIndexFromArrayInRegistry("other", "t1"));
		}
	}
}
