/*
 * Exposes a fixed set of named SpawnPalette values as static properties, using the same pattern as
 * SpawnPaletteSequences: private readonly instance fields read through the inherited Instance
 * member. Some names, such as SummerEventFourGems, appear in both maps. The two classes share no
 * fields, however, and each getter resolves only through its own class's Instance.
 */
using Bejeweled.Content;

namespace Bejeweled
{
    /// <summary>
    /// Passing SpawnPalettes as the first type argument and sealing the class means Instance must
    /// yield this exact type for the private field reads below to bind.
    /// </summary>
    public sealed class SpawnPalettes : GenericContentMap<SpawnPalettes, SpawnPaletteList, SpawnPalette>
    {
        /// <summary>
        /// Fields are in ordinal order. _StPattyEvent_FourGems comes before _SummerEventFourGems
        /// ('t' before 'u'), and _TwoGems follows every TimeBomb entry ('w' after 'i'). Being
        /// readonly, each field can be set only while its instance is constructed.
        /// </summary>
        private readonly SpawnPalette _FiveButterflies;
        private readonly SpawnPalette _FiveGems;
        private readonly SpawnPalette _FourButterflies;
        private readonly SpawnPalette _FourGems;
        private readonly SpawnPalette _HalloweenEventFourGems;
        private readonly SpawnPalette _Hypercubes;
        private readonly SpawnPalette _SevenButterflies;
        private readonly SpawnPalette _SevenGems;
        private readonly SpawnPalette _SixButterflies;
        private readonly SpawnPalette _SixButterfliesHeavy;
        private readonly SpawnPalette _SixGems;
        private readonly SpawnPalette _StPattyEvent_FourGems;
        private readonly SpawnPalette _SummerEventFourGems;
        private readonly SpawnPalette _SummerEventRWBGems;
        private readonly SpawnPalette _SummerEventRWBPGems;
        private readonly SpawnPalette _ThreeGems;
        private readonly SpawnPalette _TimeBombGemsFiveToEight;
        private readonly SpawnPalette _TimeBombGemsFiveToEight_Diamond;
        private readonly SpawnPalette _TimeBombGemsThreeToSix_Diamond;
        private readonly SpawnPalette _TimeBombGemsTwoToFour_Diamond;
        private readonly SpawnPalette _TwoGems;
        private readonly SpawnPalette _WinterEvent_FiveGems;

        /// <summary>
        /// This string is held on the type rather than on Instance, so it is available without any
        /// instance. Its text differs from the ResourceFile string in SpawnPaletteSequences.
        /// </summary>
        private static readonly string ResourceFile = "AllSpawnPalettes_List";

		/// <summary>
		/// Each getter returns, at call time, the field with the same name plus a leading
		/// underscore from the object Instance yields. There is no caching or null handling.
		/// </summary>
		public static SpawnPalette FiveButterflies
		{
			get 
			{ 
				return Instance._FiveButterflies;
			}
		}
		public static SpawnPalette FiveGems
		{
			get 
			{ 
				return Instance._FiveGems;
			}
		}
		public static SpawnPalette FourButterflies
		{
			get 
			{ 
				return Instance._FourButterflies;
			}
		}
		public static SpawnPalette FourGems
		{
			get 
			{ 
				return Instance._FourGems;
			}
		}
		public static SpawnPalette HalloweenEventFourGems
		{
			get 
			{ 
				return Instance._HalloweenEventFourGems;
			}
		}
        public static SpawnPalette Hypercubes
        {
            get 
            { 
                return Instance._Hypercubes;
            }
        }
		public static SpawnPalette SevenButterflies
		{
			get 
			{ 
				return Instance._SevenButterflies;
			}
		}
		public static SpawnPalette SevenGems
		{
			get 
			{ 
				return Instance._SevenGems;
			}
		}
		public static SpawnPalette SixButterflies
		{
			get 
			{ 
				return Instance._SixButterflies;
			}
		}
		/// <summary>
		/// SixButterfliesHeavy and SixButterflies are read from independent fields and share no
		/// state with each other.
		/// </summary>
		public static SpawnPalette SixButterfliesHeavy
		{
			get 
			{ 
				return Instance._SixButterfliesHeavy;
			}
		}
		public static SpawnPalette SixGems
		{
			get 
			{ 
				return Instance._SixGems;
			}
		}
		public static SpawnPalette StPattyEvent_FourGems
		{
			get 
			{ 
				return Instance._StPattyEvent_FourGems;
			}
		}
		public static SpawnPalette SummerEventFourGems
		{
			get 
			{ 
				return Instance._SummerEventFourGems;
			}
		}
		public static SpawnPalette SummerEventRWBGems
		{
			get 
			{ 
				return Instance._SummerEventRWBGems;
			}
		}
		public static SpawnPalette SummerEventRWBPGems
		{
			get 
			{ 
				return Instance._SummerEventRWBPGems;
			}
		}
		public static SpawnPalette ThreeGems
		{
			get 
			{ 
				return Instance._ThreeGems;
			}
		}
		public static SpawnPalette TimeBombGemsFiveToEight
		{
			get 
			{ 
				return Instance._TimeBombGemsFiveToEight;
			}
		}
		public static SpawnPalette TimeBombGemsFiveToEight_Diamond
		{
			get 
			{ 
				return Instance._TimeBombGemsFiveToEight_Diamond;
			}
		}
		public static SpawnPalette TimeBombGemsThreeToSix_Diamond
		{
			get 
			{ 
				return Instance._TimeBombGemsThreeToSix_Diamond;
			}
		}
		public static SpawnPalette TimeBombGemsTwoToFour_Diamond
		{
			get 
			{ 
				return Instance._TimeBombGemsTwoToFour_Diamond;
			}
		}
		public static SpawnPalette TwoGems
		{
			get 
			{ 
				return Instance._TwoGems;
			}
		}
		/// <summary>
		/// Last entry in the map. A new palette needs both a readonly field above and a static
		/// getter like this one; otherwise its value stays private to the instance.
		/// </summary>
		public static SpawnPalette WinterEvent_FiveGems
		{
			get 
			{ 
				return Instance._WinterEvent_FiveGems;
			}
		}
    }
}
