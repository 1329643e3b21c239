/*
 * Serializable data for a daily challenge campaign: its campaign content, a day, month and year
 * start date, a loop flag, an ID and FUE priority.
 */
namespace Bejeweled.Content
{
	using System;	
	using UnityEngine;

	[Serializable]
	public struct DailyChallengeCampaignDescription
	{
		public CampaignDescription campaign;
		public DailyChallengeCampaignStartDate startDate;
		public bool loop;
		public int campaignID;
		public bool hasPriorityOverFUE;
	}

	[Serializable]
	public struct DailyChallengeCampaignStartDate
	{
		public int day;
		public int month;
		public int year;
	}
}
