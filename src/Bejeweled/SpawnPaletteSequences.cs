/*
 * Exposes a fixed set of named SpawnPaletteSequence values as static properties, so callers can
 * write SpawnPaletteSequences.FourGemOnlySequence without holding a reference to the map object.
 * Each value lives in a private readonly instance field. Its public getter reads that field from
 * the object returned by Instance, a static member inherited from GenericContentMap. No field is
 * assigned anywhere in this class, so what each getter returns depends entirely on the object
 * Instance supplies. The only other state is the ResourceFile string, which is held on the type
 * rather than on that object.
 */
using Bejeweled.Content;

namespace Bejeweled
{
    /// <summary>
    /// The class passes itself as the first type argument of GenericContentMap, and the getters
    /// below read private fields through Instance, so Instance must yield a SpawnPaletteSequences
    /// for those reads to bind. Because the class is sealed, no subclass can add fields or stand in
    /// as that instance. SpawnPaletteSequence is the type of every field and property here;
    /// SpawnPaletteSequenceList appears in this class only as a type argument.
    /// </summary>
    public sealed class SpawnPaletteSequences : GenericContentMap<SpawnPaletteSequences, SpawnPaletteSequenceList, SpawnPaletteSequence>
    {
        /// <summary>
        /// Readonly means each of these can be assigned only while its instance is being
        /// constructed. Once the object behind Instance exists, repeated reads of one property
        /// return the same value from that object. Every field here has exactly one matching public
        /// getter below.
        /// </summary>
        private readonly SpawnPaletteSequence _DefaultButterflySequence;
        private readonly SpawnPaletteSequence _FiveButterfliesSequence;
        private readonly SpawnPaletteSequence _FiveButterfliesSequenceHeavy;
        private readonly SpawnPaletteSequence _FiveGemHeavyBlueWhite;
        private readonly SpawnPaletteSequence _FiveGemOnlySequence;
        private readonly SpawnPaletteSequence _FiveToSevenIn10Sequence;
        private readonly SpawnPaletteSequence _FiveToSevenIn20Sequence;
        /// <summary>
        /// The _easy and _hard entries differ only in their suffix, but they are separate fields
        /// with separate getters, so editing one never affects the other.
        /// </summary>
        private readonly SpawnPaletteSequence _FiveToSevenIn25Sequence_easy;
        private readonly SpawnPaletteSequence _FiveToSevenIn25Sequence_hard;
        private readonly SpawnPaletteSequence _FiveToSixIn10Sequence;
        private readonly SpawnPaletteSequence _FiveToSixIn15Sequence;
        private readonly SpawnPaletteSequence _FiveToSixIn20Sequence;
        /// <summary>
        /// Fields are sorted by ordinal string comparison, not by numeric value. For example,
        /// _FiveToSixIn5Sequence comes after _FiveToSixIn20Sequence because, at the first character
        /// where they differ, '5' sorts after '2'.
        /// </summary>
        private readonly SpawnPaletteSequence _FiveToSixIn5Sequence;
        private readonly SpawnPaletteSequence _FourButterfliesSequence;
        private readonly SpawnPaletteSequence _FourGemOnlySequence;
        private readonly SpawnPaletteSequence _FourToFiveIn10Sequence;
        private readonly SpawnPaletteSequence _FourToFiveIn20Sequence;
        private readonly SpawnPaletteSequence _FourToFiveIn3Sequence;
        /// <summary>
        /// Names in this list do not follow one pattern. _FourToSixIn1 lacks the Sequence suffix
        /// that _FourToSixIn10Sequence_1 carries, so find an entry by its exact name rather than by
        /// building one.
        /// </summary>
        private readonly SpawnPaletteSequence _FourToSixIn1;
        private readonly SpawnPaletteSequence _FourToSixIn10Sequence_1;
        private readonly SpawnPaletteSequence _FourToSixIn20Sequence;
        /// <summary>
        /// Names outside the numeric groups still follow ordinal order, so _HalloweenEventSequence
        /// sits between the Four entries and _HeavyButterflySequence ('a' before 'e').
        /// </summary>
        private readonly SpawnPaletteSequence _HalloweenEventSequence;
        private readonly SpawnPaletteSequence _HeavyButterflySequence;
        private readonly SpawnPaletteSequence _SevenButterfliesSequence;
        private readonly SpawnPaletteSequence _SevenButterflySequenceDelay;
        private readonly SpawnPaletteSequence _SevenGemOnlySequence;
        private readonly SpawnPaletteSequence _SixGemOnlySequence;
        private readonly SpawnPaletteSequence _SixToSevenIn10Sequence;
        private readonly SpawnPaletteSequence _SixToSevenIn15Sequence;
        private readonly SpawnPaletteSequence _SixToSevenIn20Sequence;
        private readonly SpawnPaletteSequence _StPattyFourGemOnlySequence;
        private readonly SpawnPaletteSequence _SummerEventFourGems;
        private readonly SpawnPaletteSequence _SummerEventRWBGems;
        private readonly SpawnPaletteSequence _SummerEventRWBPGems;
        private readonly SpawnPaletteSequence _ThreeGemOnlySequence;
        private readonly SpawnPaletteSequence _ThreeToFiveIn30Sequence;
        private readonly SpawnPaletteSequence _ThreeToSixIn1;
        /// <summary>
        /// The TimeBomb group continues the ordinal order, so the Drop words sort alphabetically
        /// (Four, Six, Three, Two) rather than by the counts they spell.
        /// </summary>
        private readonly SpawnPaletteSequence _TimeBombFiveToEightDropFour;
        private readonly SpawnPaletteSequence _TimeBombFiveToEightDropSix;
        private readonly SpawnPaletteSequence _TimeBombFiveToEightDropThree;
        private readonly SpawnPaletteSequence _TimeBombFiveToEightDropThree_Delay4;
        private readonly SpawnPaletteSequence _TimeBombFiveToEightDropThree_Diamond;
        private readonly SpawnPaletteSequence _TimeBombFiveToEightDropThree_Long;
        private readonly SpawnPaletteSequence _TimeBombFiveToEightDropThree_X;
        private readonly SpawnPaletteSequence _TimeBombFiveToEightDropTwo;
        private readonly SpawnPaletteSequence _TimeBombFiveToEightDropTwo_DIamond;
        /// <summary>
        /// Lowercase 'f' has a higher ordinal code than uppercase 'T', so
        /// _TimeBombFiveToEightDropfive_Diamond comes after _TimeBombFiveToEightDropTwo_DIamond.
        /// Both the lowercase "five" and the mixed DIamond/Diamond casing are part of the names and
        /// must be written exactly in any reference.
        /// </summary>
        private readonly SpawnPaletteSequence _TimeBombFiveToEightDropfive_Diamond;
        private readonly SpawnPaletteSequence _TimeBombThreeToSixDropTwo_DIamond;
        private readonly SpawnPaletteSequence _TimeBombTwoToFourDropTwo_DIamond;

        /// <summary>
        /// As a private static readonly field, this string belongs to the type rather than to the
        /// object behind Instance, and it is fixed once during type initialization. It is the only
        /// member in the class that does not go through Instance.
        /// </summary>
        private static readonly string ResourceFile = "AllSpawnPaletteSequences_List";

		/// <summary>
		/// Every property in this class is a static getter that returns the instance field whose
		/// name is its own with a leading underscore. The field is read from Instance on each call
		/// and nothing is cached here, so the result always follows whatever object Instance yields
		/// at that moment.
		/// </summary>
		public static SpawnPaletteSequence DefaultButterflySequence
		{
			get 
			{ 
				return Instance._DefaultButterflySequence;
			}
		}
        public static SpawnPaletteSequence FiveButterfliesSequence
        {
            get 
            { 
                return Instance._FiveButterfliesSequence;
            }
        }
        public static SpawnPaletteSequence FiveButterfliesSequenceHeavy
        {
            get 
            { 
                return Instance._FiveButterfliesSequenceHeavy;
            }
        }
        public static SpawnPaletteSequence FiveGemHeavyBlueWhite
        {
            get 
            { 
                return Instance._FiveGemHeavyBlueWhite;
            }
        }
        public static SpawnPaletteSequence FiveGemOnlySequence
        {
            get 
            { 
                return Instance._FiveGemOnlySequence;
            }
        }
        /// <summary>
        /// Properties appear in the same ordinal order as their fields. When adding an entry,
        /// placing the field and its getter at matching positions keeps the two lists easy to
        /// compare.
        /// </summary>
        public static SpawnPaletteSequence FiveToSevenIn10Sequence
        {
            get 
            { 
                return Instance._FiveToSevenIn10Sequence;
            }
        }
        public static SpawnPaletteSequence FiveToSevenIn20Sequence
        {
            get 
            { 
                return Instance._FiveToSevenIn20Sequence;
            }
        }
        public static SpawnPaletteSequence FiveToSevenIn25Sequence_easy
        {
            get 
            { 
                return Instance._FiveToSevenIn25Sequence_easy;
            }
        }
        public static SpawnPaletteSequence FiveToSevenIn25Sequence_hard
        {
            get 
            { 
                return Instance._FiveToSevenIn25Sequence_hard;
            }
        }
        public static SpawnPaletteSequence FiveToSixIn10Sequence
        {
            get 
            { 
                return Instance._FiveToSixIn10Sequence;
            }
        }
        public static SpawnPaletteSequence FiveToSixIn15Sequence
        {
            get 
            { 
                return Instance._FiveToSixIn15Sequence;
            }
        }
        public static SpawnPaletteSequence FiveToSixIn20Sequence
        {
            get 
            { 
                return Instance._FiveToSixIn20Sequence;
            }
        }
        public static SpawnPaletteSequence FiveToSixIn5Sequence
        {
            get 
            { 
                return Instance._FiveToSixIn5Sequence;
            }
        }
        public static SpawnPaletteSequence FourButterfliesSequence
        {
            get 
            { 
                return Instance._FourButterfliesSequence;
            }
        }
        public static SpawnPaletteSequence FourGemOnlySequence
        {
            get 
            { 
                return Instance._FourGemOnlySequence;
            }
        }
        public static SpawnPaletteSequence FourToFiveIn10Sequence
        {
            get 
            { 
                return Instance._FourToFiveIn10Sequence;
            }
        }
        public static SpawnPaletteSequence FourToFiveIn20Sequence
        {
            get 
            { 
                return Instance._FourToFiveIn20Sequence;
            }
        }
        public static SpawnPaletteSequence FourToFiveIn3Sequence
        {
            get 
            { 
                return Instance._FourToFiveIn3Sequence;
            }
        }
        public static SpawnPaletteSequence FourToSixIn1
        {
            get 
            { 
                return Instance._FourToSixIn1;
            }
        }
        public static SpawnPaletteSequence FourToSixIn10Sequence_1
        {
            get 
            { 
                return Instance._FourToSixIn10Sequence_1;
            }
        }
        public static SpawnPaletteSequence FourToSixIn20Sequence
        {
            get 
            { 
                return Instance._FourToSixIn20Sequence;
            }
        }
		/// <summary>
		/// Like every getter here, this one has no null check or fallback. Whatever
		/// _HalloweenEventSequence holds on the Instance object is passed straight to the caller.
		/// </summary>
		public static SpawnPaletteSequence HalloweenEventSequence
		{
			get 
			{ 
				return Instance._HalloweenEventSequence;
			}
		}
        public static SpawnPaletteSequence HeavyButterflySequence
        {
            get 
            { 
                return Instance._HeavyButterflySequence;
            }
        }
        public static SpawnPaletteSequence SevenButterfliesSequence
        {
            get 
            { 
                return Instance._SevenButterfliesSequence;
            }
        }
        /// <summary>
        /// The singular Butterfly in this name differs from the plural in SevenButterfliesSequence
        /// above. They are distinct entries backed by distinct fields, and confusing the two
        /// spellings would select the other sequence.
        /// </summary>
        public static SpawnPaletteSequence SevenButterflySequenceDelay
        {
            get 
            { 
                return Instance._SevenButterflySequenceDelay;
            }
        }
        public static SpawnPaletteSequence SevenGemOnlySequence
        {
            get 
            { 
                return Instance._SevenGemOnlySequence;
            }
        }
        public static SpawnPaletteSequence SixGemOnlySequence
        {
            get 
            { 
                return Instance._SixGemOnlySequence;
            }
        }
        public static SpawnPaletteSequence SixToSevenIn10Sequence
        {
            get 
            { 
                return Instance._SixToSevenIn10Sequence;
            }
        }
        public static SpawnPaletteSequence SixToSevenIn15Sequence
        {
            get 
            { 
                return Instance._SixToSevenIn15Sequence;
            }
        }
        public static SpawnPaletteSequence SixToSevenIn20Sequence
        {
            get 
            { 
                return Instance._SixToSevenIn20Sequence;
            }
        }
        public static SpawnPaletteSequence StPattyFourGemOnlySequence
        {
            get 
            { 
                return Instance._StPattyFourGemOnlySequence;
            }
        }
        public static SpawnPaletteSequence SummerEventFourGems
        {
            get 
            { 
                return Instance._SummerEventFourGems;
            }
        }
		/// <summary>
		/// SummerEventRWBGems and SummerEventRWBPGems are read from separate fields and share no
		/// state, so changing what one holds leaves the other untouched.
		/// </summary>
		public static SpawnPaletteSequence SummerEventRWBGems
		{
			get 
			{ 
				return Instance._SummerEventRWBGems;
			}
		}
		public static SpawnPaletteSequence SummerEventRWBPGems
		{
			get 
			{ 
				return Instance._SummerEventRWBPGems;
			}
		}
		public static SpawnPaletteSequence ThreeGemOnlySequence
        {
            get 
            { 
                return Instance._ThreeGemOnlySequence;
            }
        }
        public static SpawnPaletteSequence ThreeToFiveIn30Sequence
        {
            get 
            { 
                return Instance._ThreeToFiveIn30Sequence;
            }
        }
        public static SpawnPaletteSequence ThreeToSixIn1
        {
            get 
            { 
                return Instance._ThreeToSixIn1;
            }
        }
        /// <summary>
        /// The TimeBomb getters follow the same ordinal order as their fields. DropFour, DropSix,
        /// DropThree and DropTwo therefore appear alphabetically here too.
        /// </summary>
        public static SpawnPaletteSequence TimeBombFiveToEightDropFour
        {
            get 
            { 
                return Instance._TimeBombFiveToEightDropFour;
            }
        }
        public static SpawnPaletteSequence TimeBombFiveToEightDropSix
        {
            get 
            { 
                return Instance._TimeBombFiveToEightDropSix;
            }
        }
        public static SpawnPaletteSequence TimeBombFiveToEightDropThree
        {
            get 
            { 
                return Instance._TimeBombFiveToEightDropThree;
            }
        }
        public static SpawnPaletteSequence TimeBombFiveToEightDropThree_Delay4
        {
            get 
            { 
                return Instance._TimeBombFiveToEightDropThree_Delay4;
            }
        }
        /// <summary>
        /// The _Delay4, _Diamond, _Long and _X variants of DropThree each map to their own field.
        /// The base name TimeBombFiveToEightDropThree stays a separate entry of its own.
        /// </summary>
        public static SpawnPaletteSequence TimeBombFiveToEightDropThree_Diamond
        {
            get 
            { 
                return Instance._TimeBombFiveToEightDropThree_Diamond;
            }
        }
        public static SpawnPaletteSequence TimeBombFiveToEightDropThree_Long
        {
            get 
            { 
                return Instance._TimeBombFiveToEightDropThree_Long;
            }
        }
        public static SpawnPaletteSequence TimeBombFiveToEightDropThree_X
        {
            get 
            { 
                return Instance._TimeBombFiveToEightDropThree_X;
            }
        }
        public static SpawnPaletteSequence TimeBombFiveToEightDropTwo
        {
            get 
            { 
                return Instance._TimeBombFiveToEightDropTwo;
            }
        }
        /// <summary>
        /// This property name repeats the DIamond capitalization of its field exactly. A rename
        /// must change both the field and the getter together, or the getter will no longer
        /// compile.
        /// </summary>
        public static SpawnPaletteSequence TimeBombFiveToEightDropTwo_DIamond
        {
            get 
            { 
                return Instance._TimeBombFiveToEightDropTwo_DIamond;
            }
        }
        public static SpawnPaletteSequence TimeBombFiveToEightDropfive_Diamond
        {
            get 
            { 
                return Instance._TimeBombFiveToEightDropfive_Diamond;
            }
        }
        public static SpawnPaletteSequence TimeBombThreeToSixDropTwo_DIamond
        {
            get 
            { 
                return Instance._TimeBombThreeToSixDropTwo_DIamond;
            }
        }
        /// <summary>
        /// Last entry in the map. Adding a sequence means declaring a readonly field above and a
        /// matching static getter like this one, because callers can reach only values that a
        /// getter exposes.
        /// </summary>
        public static SpawnPaletteSequence TimeBombTwoToFourDropTwo_DIamond
        {
            get 
            { 
                return Instance._TimeBombTwoToFourDropTwo_DIamond;
            }
        }
    }
}
