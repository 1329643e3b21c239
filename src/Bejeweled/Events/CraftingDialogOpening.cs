namespace Bejeweled.Events
{
	// Sent when the crafting dialog opens.
	public class CraftingDialogOpening
	{
	}
}
