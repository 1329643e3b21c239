/*
 * An event with a Facebook user id, gender, friend count and age bounds.
 */
namespace Bejeweled.Events
{
	public class FacebookLoggedIn
	{
		public string FacebookUserID;
		public string Gender;
		public int NumAppUserFriends;
		public int AgeRangeUpper;
		public int AgeRangeLower;
	}
}
