namespace Bejeweled.Events
{
	// Sent when the out-of-lives dialog opens.
	public class OutOfLivesDialogShown
	{
	}
}
