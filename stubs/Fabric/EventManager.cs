// Stand-in for Fabric's EventManager (Tazman Audio's Fabric audio middleware): it accepts the events
// posted by name for a game object; nothing plays.
namespace Fabric
{
	public class EventManager
	{
		private static readonly EventManager s_Instance = new EventManager();

		public static EventManager Instance { get { return s_Instance; } }

		public bool PostEvent(string eventName, UnityEngine.GameObject parentGameObject) { return !string.IsNullOrEmpty(eventName); }
	}
}
