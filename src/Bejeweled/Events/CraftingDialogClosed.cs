namespace Bejeweled.Events
{
	// Sent when the crafting tab of the HUD has closed.
	public class CraftingDialogClosed
	{
	}
}
