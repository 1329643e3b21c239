namespace Bejeweled.Events
{
	// Sent by the DialogManager when the last open dialog has closed.
	public class LastDialogClosed
	{
	}
}
