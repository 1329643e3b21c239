using UnityEngine;

namespace Bejeweled
{
	/// <summary>
	/// Settings of this device's player, kept in PlayerPrefs.
	/// </summary>
	public static class LocalPlayerSettings
	{
		const string RedeemedFromHurryKey = "RedeemedFromHurry";

		public static bool GetRedeemedFromHurry()
		{
			return PlayerPrefs.GetInt(RedeemedFromHurryKey, 0) != 0;
		}

		public static void SetRedeemedFromHurry(bool redeemed)
		{
			PlayerPrefs.SetInt(RedeemedFromHurryKey, redeemed ? 1 : 0);
		}
	}
}
