/*
 * Social and game services; Null is the default zero value.
 */
namespace Bejeweled 
{
	public enum SocialNetwork
	{
		Null,
		Facebook,
		Twitter,
		GoogleGameService,
		AmazonGameCircle,
		AppleGameCenter,
	}
}
