using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// The metagame's settings: the main campaign (all its levels in Campaign, its island chunks in
	/// MainCampaign), the daily challenge campaigns, the lives' refill time and the price of time.
	/// </summary>
	public class MetagameDescription : ScriptableObject
	{
		public CampaignDescription Campaign;
		public CampaignList MainCampaign;
		public List<DailyChallengeCampaignDescription> DailyChallengeCampaigns;
		public int MinutesPerLife;
		public int CoinsPerHour;
		public int KeysPerHour;
	}
}
