using Bejeweled.Content;

namespace Bejeweled.Events
{
	/// <summary>
	/// Sent when the player reaches a tier of an achievement.
	/// </summary>
	public class AchievementTierCompleted
	{
		public readonly IAchievement achievement;

		public AchievementTierCompleted(IAchievement achievement)
		{
			this.achievement = achievement;
		}
	}
}
