/*
 * Plain struct of a social user's ID, names, picture, locale and currency, plus an install status.
 */
namespace Bejeweled 
{
	public struct SocialProfile
	{
		public string uid;
		public string name;
		public string firstName;
		public string lastName;
		public string pictureUrl;
		public bool silhouette;
		public UnityEngine.Texture texture;
		public string locale;
		public string currency;
		public SocialInstallType installed;
	}
}
