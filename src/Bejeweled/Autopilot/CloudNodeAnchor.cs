namespace Bejeweled.Autopilot
{
	// A group of cells dragged together, and its anchor (named by the command and transition factories).
	public class CloudNodeAnchor
	{
	}
}
