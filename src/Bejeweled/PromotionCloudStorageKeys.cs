/*
 * Constant key names and prefixes for promotion cloud storage; as const strings, their values are
 * copied into every assembly that uses them.
 */
namespace Bejeweled
{
	using UnityEngine;

	public static class PromotionCloudStorageKeys
	{
		public const string Match3Indentifier = "match3";
		public const string MonetizerKey = "mon";
		public const string MaxLevelKey = "maxLevel";
		public const string LastSessionKey = "lastSessionTimestamp";
		public const string BejeweledPrefix = "bjs";
		public const string PetsPrefix = "pets";
	}
}
