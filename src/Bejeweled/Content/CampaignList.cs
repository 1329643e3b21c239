using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using Bejeweled.Content;
using System.Linq;
using Bejeweled.Map;

namespace Bejeweled.Content
{
	public class CampaignList : ScriptableObject
	{
		[SerializeField] CampaignDescription[] campaignList;
		[SerializeField] public bool ResetProgressionOnLoss;
		[SerializeField] public bool OnlyPlayCurrentStage;

		[NonSerialized]
		public bool DisplayUsingOneIndex;
		[NonSerialized]
		public string SpecialEventName;

		public List<LevelDescription> AllLevelDescriptions { get; private set; }

		Dictionary<string, int> aggregatedLevelsByName;

		public int Count
		{ 
			get { return campaignList.Length; } 
		} 

		public void Initialize()
		{
			// This should only happen once, since the list shouldn't be changing, but you never know.
			if (null == aggregatedLevelsByName)
			{
				var levelStartOffset = 0;

				AllLevelDescriptions = new List<LevelDescription>();
				aggregatedLevelsByName = new Dictionary<string, int>();

				//We are parsing the CampaignList ourselves because Unity won't serialize Interfaces, and the nested structure is
				//required for setting the LevelManager independantly. make a flattened list that combines the Campaigns
				//setting the starting level offset and keeping the locking functionality for the buttons
				for (var campaignIndex = 0; campaignIndex < campaignList.Length; campaignIndex++) {
					var campaign = campaignList [campaignIndex];
					campaign.Initialize ();
					campaign.SetStartingLevelIndex (levelStartOffset);

					levelStartOffset += campaign.GetLevelCount ();
					AllLevelDescriptions.AddRange (campaign.LevelDescriptions);
				}

				// Add each level in turn for fast lookup
				for(var i = 0; i < AllLevelDescriptions.Count; i++)
				{
					aggregatedLevelsByName[AllLevelDescriptions[i].name] = i;
				}
			}
		}

		public CampaignDescription GetCampaignForIndex(int index)
		{
			return campaignList[index];
		}


		//when looking for a campaign, start back at the last CampaignDescription and find the first one with a startingLevelIndex that is
		//small enough
		//but yeah I know this is fairly dumb.
		public CampaignDescription GetCampaignForLevelIndex(int levelIndex)
		{
			var numberOfCampaigns = campaignList.Length;
			for (var campaignIndex = numberOfCampaigns-1; campaignIndex >= 0; campaignIndex--)
			{
				if(campaignList[campaignIndex].GetStartingLevelIndex() <= levelIndex)
				{
                    return campaignList[campaignIndex];
				}
			}
            return campaignList[0];
		}

		public int GetCampaignIndexForLevelIndex(int levelIndex)
		{
			var numberOfCampaigns = campaignList.Length;
			for (var campaignIndex = numberOfCampaigns-1; campaignIndex >= 0; campaignIndex--)
			{
				if(campaignList[campaignIndex].GetStartingLevelIndex() <= levelIndex)
				{
					return campaignIndex;
				}
			}

			return 0;
		}

		public int GetIndexForCampaign(CampaignDescription campaign)
		{
			return Array.FindIndex(campaignList, x => x == campaign);
		}

		public int GetDisplayIndexFromLevelDescription(LevelDescription level, bool errorIfMissing)
		{
			var indexOffset = DisplayUsingOneIndex ? 1 : 0;
			return IndexFromLevelDescription(level, errorIfMissing) + indexOffset;
		}
		// Gets index absolute offset against all CampaignDescriptions
		public int IndexFromLevelDescription(LevelDescription level, bool errorIfMissing)
		{
			return IndexFromKey(level.name, errorIfMissing);
		}

		public int IndexFromKey(string key, bool errorIfMissing)
		{
			int index = -1;

			// Check for this level's index, returning -1 if actually missing
			if (!aggregatedLevelsByName.TryGetValue(key, out index))
			{
				return -1;
			}

			return index;
		}

		public LevelDescription LevelDescriptionFromKey(string key) 
		{
			var levelIndex = IndexFromKey(key, true);
			return LevelDescriptionFromIndex(levelIndex);
		}	

		// Index is absolute offset against all CampaignDescriptions
		public LevelDescription LevelDescriptionFromIndex(int index)
		{
			if ((index >= 0) && (index < AllLevelDescriptions.Count))
			{
				return AllLevelDescriptions[index];
			}
			return null;
		}

		public OfferDescription GetCampaignCompletionRewards()
		{
			OfferDescription ret = null;
			for (int i = campaignList.Length - 1; i >= 0 && ret == null; i--)
			{
				ret = campaignList[i].CompletionRewardOffer;
			}
			return ret;
		}
	}
}
