/*
 * Social screens to show; SocialDialogType has these same kinds plus None and MFS.
 */
namespace Bejeweled
{
	public enum SocialViewType
	{
		Achievements,
		LeaderBoards,
		AchievementsAndLeaderBoards,
		AppRequest,
	}
}
