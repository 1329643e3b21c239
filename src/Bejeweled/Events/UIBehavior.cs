namespace Bejeweled.Events
{
	// A tap or screen the analytics record.
	public class UIBehavior
	{
		public string Source;
		public string Subtype;
		public string Subtype2;
		public string EventType;
	}
}
