using UnityEngine;
using Bejeweled.Content;

namespace Bejeweled.Map
{
	/// <summary>
	/// Possible types of user swipe input
	/// </summary>
	public	enum SwipeType
	{
		None,
		Left,
		Right,
		Tap
	}

	/// <summary>
	/// Public interface for the component that controls the map scene.
	/// </summary>
	public interface IMapController
	{
		int HighlightedIndex { get; }

		int CurrentIndex { get; }

		float TransitionTime { get; }

		/// <summary>
		/// Called once when the map scene starts.
		/// </summary>
		void Initialize();

		/// <summary>
		/// Called once when the map scene ends.
		/// </summary>
		void Destroy();

		/// <summary>
		/// Replaces the existing campaign list with a new campaign list.
		/// The campaign changes after a clean up is called.
		/// </summary>
		/// <param name="newCampaign"> The next campaign list </param>
		/// <returns> True if the list will be changed next clean up phase. False if not able to </returns>
		bool ChangeActiveCampaign(CampaignList newCampaign);

		void SwitchToCampaignChunk(CampaignDescription nextCampaign);

		/// <summary>
		///	Part 1 of the Cleanup(). Switches the map to a new campaign.
		///	This function is only called by the DailyChallengeController's cleanup 
		///	because this need to be done before the milestone function.
		/// </summary>
		void SwitchToCampaignChunk (int nextCampaignIndex);


		void UpdateDataToCampaignIndex(int index);

		/// <summary>
		/// Returns true if the user recently swiped on the map to a differnt campaign chunk. 
		/// The next swipe is disabled until the map transition is completed.
		/// Otherwise the map scene can handle users making a concurrent swipes.
		/// </summary>
		bool BlockAllMapInput();
	}
}
