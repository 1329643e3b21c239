/*
 * A campaign asset holding an ordered list of levels, along with its island theme, completion
 * reward and FUE triggers. Initialize must run before most queries: it builds the name-to-position
 * map, caches the level count and creates the FUE controller. Until then, GetLevelCount returns 0
 * and FUEReadyToTrigger is false. StartingLevelIndex is set from outside to place this campaign's
 * levels within a larger numbering, and IndexFromKey adds it unless told not to. Star totals skip
 * the first level when skipFirstIndexWhenPerformingCalculations is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using Bejeweled.Content;
using System.Linq;
using Bejeweled.Map;
using Bejeweled.Persistence;
using Bejeweled.FUE;

namespace Bejeweled.Content
{
	public class CampaignDescription : ScriptableObject, IStringExporter
	{
		// A convenience for marking (almost) all of the Campaign labels should be marked for translation consideration
		public string Title;
		
		public List<LevelDescription> LevelDescriptions;

		[SerializeField] FUETrigger[] fueTriggers;
		[SerializeField] string islandConceptID;
		[SerializeField] IslandTheme theme;
		[SerializeField] bool skipFirstIndexWhenPerformingCalculations;
		[SerializeField] OfferDescription completionReward;
		[SerializeField] string completionDialogConceptId;

		Dictionary<string, int> LevelsByName;

		int TotalNumberOfLevelsInCampaign;

		int StartingLevelIndex;

		IFUEController fueController;
		public bool FUEReadyToTrigger { get { return fueController != null && fueController.ShouldShowFUE(fueTriggers); } }
        public string ConceptID { get { return islandConceptID; } }
        public IslandTheme Theme { get { return theme; } }
		public OfferDescription CompletionRewardOffer { get { return completionReward; } }
		public string CompletionDialogConceptId { get { return completionDialogConceptId; } }

        public void  Initialize()
		{
			CacheLevelsByName();
			TotalNumberOfLevelsInCampaign = LevelDescriptions.Count;
			fueController = new FUEController(this);
		}

		public int GetLevelCount()
		{
			return this.TotalNumberOfLevelsInCampaign;
		}

		public void SetStartingLevelIndex(int index)
		{
			StartingLevelIndex = index;
		}

		public int GetStartingLevelIndex()
		{
			return StartingLevelIndex;
		}

		public FUETrigger[] GetFueTriggerList()
		{
			return fueTriggers;
		}

		void CacheLevelsByName()
		{
			if (null == LevelsByName)
			{
				LevelsByName = new Dictionary<string, int>();
				for (var index = 0; index < LevelDescriptions.Count; index++)
				{
		        	// Levels are keyed by asset name, and a repeated name keeps the later
		        	// position. The map is built only once, so later edits to LevelDescriptions
		        	// are not seen.
		        	LevelsByName[LevelDescriptions[index].name] = index;
				}
			}
		}


		public int IndexFromLevelDescription(LevelDescription level, bool errorIfMissing)
		{
			return IndexFromKey(level.name, errorIfMissing);
		}

		public int IndexFromKey(string key, bool errorIfMissing, bool includeStartLevelIndex = true)
		{
			// Builds the map on demand, so lookups work even before Initialize has run.
			CacheLevelsByName();
			var index = -1;
			if (LevelsByName.ContainsKey(key))
			{
				index = LevelsByName[key];
			}

			//Bah, the offset is included in the normal functionality, but the new Map UI does NOT want it included
			//(world island homescreen, )
			if (index >= 0)
			{
				// A missing key stays -1, with no offset added. For example, with
				// StartingLevelIndex 20 and the key at position 3, this returns 23, or 3 when
				// includeStartLevelIndex is false.
				index += includeStartLevelIndex ? StartingLevelIndex : 0;
			}

			return index;
		}

		public LevelDescription LevelDescriptionFromKey(string key) 
		{
			// The offset is left out because the result indexes this campaign's own
			// LevelDescriptions list.
			var levelIndex = IndexFromKey(key, true, false);
			return LevelDescriptionFromIndex(levelIndex);
		}	

		public LevelDescription LevelDescriptionFromIndex(int index)
		{
			if ((index >= 0) && (index < LevelDescriptions.Count))
			{
				return LevelDescriptions[index];
			}
			return null;
		}

		public int GetCurrentStarCount()
		{
			var progress = App.LocalPlayer.Profile.GetLevelProgress();
			var starCount = 0;
			var levelCount = LevelDescriptions.Count;
			for(var i = skipFirstIndexWhenPerformingCalculations ? 1 : 0; i < levelCount; i++)
			{
				starCount += progress.GetStarsEarnedForLevel(LevelDescriptions[i].SceneFilename);
			}

			return starCount;
		}

		public int GetTotalStarCount()
		{
			int skipPenalty = skipFirstIndexWhenPerformingCalculations ? -1 : 0;
			// Three stars per counted level, so 10 levels with the skip flag set gives (10 - 1) *
			// 3 = 27.
			return (LevelDescriptions.Count + skipPenalty) * 3;
		}

        public string GenerateTitleStringID()
        {
            return this.name + "_TitleText";
        }

        public void TriggerFUE()
		{
			if(FUEReadyToTrigger)
			{
				fueController.ShowFUE(fueTriggers);
			}
		}
	}
}
