using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// A Leader Board definition for the game
	/// </summary>
	public interface ILeaderBoard : IContentItem 
	{
		/// <summary>
		/// The display name of the LeaderBoard
		/// </summary>
		string Name();

		/// <summary>
		/// A description of the LeaderBoard
		/// </summary>
		string Description();

		/// <summary>
		/// The ID of the LeaderBoard for a particular social network
		/// </summary>
		/// <param name="network">The social network whose ID to grab</param>
		/// <returns>The ID of the leaderboard</returns>
		string ID(SocialNetwork network);
	}	
}
