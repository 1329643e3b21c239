namespace Bejeweled.Events
{
	// Sent when a dialog veils the screen.
	public class ScreenVeilEnabled
	{
	}
}
