/*
 * Reports whether a social dialog succeeded, with accompanying text.
 */
namespace Bejeweled
{
	public delegate void SocialDialogCallback(bool success, string text);
}
