// Stand-in for Fabric's EventManager (Tazman Audio's Fabric audio middleware): it accepts the events
// posted by name; nothing plays.
namespace Fabric
{
	public class EventManager
	{
		private static readonly EventManager s_Instance = new EventManager();

		public static EventManager Instance { get { return s_Instance; } }

		public bool PostEvent(string eventName) { return !string.IsNullOrEmpty(eventName); }
	}
}
