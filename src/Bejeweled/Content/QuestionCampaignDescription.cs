/*
 * Serializable question campaign data: a question list and loot table, with the daily challenge
 * start date type.
 */
namespace Bejeweled.Content
{
	using System;
	
	using UnityEngine;

	[Serializable]
	public struct QuestionCampaignDescription
	{
		public QuestionListDescription campaign;
		public SurpriseLootTableDescription lootTable;
		public DailyChallengeCampaignStartDate startDate;
		public bool loop;
		public int campaignID;
	}
}
