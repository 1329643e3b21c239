/*
 * Social dialog kinds, with None as the default zero value.
 */
namespace Bejeweled 
{
	public enum SocialDialogType
	{
		None,
		Achievements,
		LeaderBoards,
		AchievementsAndLeaderBoards,
		AppRequest,
		MFS
	}
}
