namespace Bejeweled.Events
{
	// Sent when the crafting tab of the HUD opens.
	public class CraftingDialogOpening
	{
	}
}
