namespace Bejeweled.Events
{
	// Sent when the crafting dialog has closed.
	public class CraftingDialogClosed
	{
	}
}
