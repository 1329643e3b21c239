namespace Bejeweled
{
	/// <summary>
	/// Builds social dialogs from their configurations: the kind of dialog and how it is to appear.
	/// </summary>
	public class SocialDialogBuilder
	{
		public class Configurations
		{
			public SocialDialogType DialogType;
			public SocialDialogAppearance DialogAppearance;
		}
	}
}
