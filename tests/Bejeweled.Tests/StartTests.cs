/*
 * Starts the game for a new player and checks that it lands on the first intro scene. A listener
 * behaviour then shows that events on the app's event bus reach a scene object only while it is
 * registered, and quitting ends the engine run after one frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	public class StartTests
	{
		private class Ping { }

		private class PingListener : MonoBehaviour
		{
			public int Heard;
			private void Start() { App.Instance.EventManager.RegisterListenerForEvent<Ping>(OnPing); }
			private void OnDestroy() { App.Instance.EventManager.UnregisterListenerForEvent<Ping>(OnPing); }
			private void OnPing(Ping ping) { Heard++; }
		}

		[Fact]
		public void StartTakesANewPlayerToTheIntroAndItsEventBusReachesTheScene()
		{
			GameRun.Start(30);

			Assert.True(App.Instance.IsInitialized);
			Assert.Equal("Intro_page_1", SceneManager.GetActiveScene().name);
			Assert.NotNull(GameObject.Find("App"));

			PingListener listener = new GameObject("Listener").AddComponent<PingListener>();
			// The step runs the listener's Start, which registers it before the first event is
			// sent.
			Engine.Step();
			App.Instance.EventManager.SendEvent<Ping>();
			Assert.Equal(1, listener.Heard);

			Object.Destroy(listener.gameObject);
			// The step lets the destroyed listener's OnDestroy unregister it, so the second event
			// is not heard.
			Engine.Step();
			App.Instance.EventManager.SendEvent(new Ping());
			Assert.Equal(1, listener.Heard);

			Application.Quit();
			Assert.Equal(1, Engine.Run(100));
		}
	}
}
