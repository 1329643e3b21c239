namespace Bejeweled.Events
{
	// Sent when the dialog that veiled the screen has gone.
	public class ScreenVeilDisabled
	{
	}
}
