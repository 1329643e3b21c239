using LanroNix.Audio;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	public class ServicesTests
	{
		// A limited event is held while its instances sound; the engine's end-of-event callback,
		// which carries the event's ID, frees it on the next frame.
		[Fact]
		public void SoundEventReachesTheEngineWithItsId()
		{
			GameRun.Start();
			AudioEvent flyby = AudioEventList.PLAY_GEM_DESTROY_FLYBY;

			for (int i = 0; i < 10 && flyby.CanPlay(); i++) {
				App.SoundManager.PlaySoundEvent(flyby, null);
			}
			Assert.False(flyby.CanPlay());

			Engine.Step();
			Assert.True(flyby.CanPlay());
		}
	}
}
