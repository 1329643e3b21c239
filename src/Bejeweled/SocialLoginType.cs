/*
 * Login states reported by OnSocialNetworkLoginChangedDelegate, including error and unknown.
 */
namespace Bejeweled
{
	public enum SocialLoginType 
	{ 
		AutoLogin, 
		LogIn, 
		LogOut, 
		Error, 
		Unknown
	}
}
