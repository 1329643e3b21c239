/*
 * Choices between a custom dialog and the system dialog for social prompts.
 */
namespace Bejeweled
{
	public enum SocialDialogAppearance 
	{
		Default,
		PreferCustomDialog,
		OnlyCustomDialog,
		ForceSystemDialog
	}
}
