/*
 * Whether a social app is installed, not installed, or unsupported.
 */
namespace Bejeweled 
{
	public enum SocialInstallType
	{
		Installed,
		NotInstalled,
		NotSupported,
	}
}
