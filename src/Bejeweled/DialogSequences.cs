/*
 * Exposes a fixed catalogue of dialog sequences as static, read-only properties, so game code can
 * name a sequence directly instead of looking it up by string. The class plugs into a generic
 * content map whose type arguments tie it to a DialogSequenceList and to DialogSequence items. It
 * also keeps the name of a resource list in a private static field. Every public property is a
 * one-line getter that reads a private readonly field of the same name, prefixed with an
 * underscore, on the shared Instance. The entries fall into five prefix groups, Constellation_,
 * Level_, Map_, Misc_ and OptIn_, in name order, 83 property and field pairs in all.
 */
namespace Bejeweled
{
	/// <summary>
	/// Instance is not declared in this class, so it comes from the generic base. The getters below
	/// read private fields through it, which compiles only because its type is DialogSequences
	/// itself, the class passed as the first type argument. Because the class is sealed, no
	/// subclass can add entries or hide these getters, so a new sequence is added here as another
	/// property and field pair.
	/// </summary>
	public sealed class DialogSequences : Bejeweled.Content.GenericContentMap<Bejeweled.DialogSequences, Bejeweled.Content.DialogSequenceList, Bejeweled.Ui.DialogSequence>
    {
        //Resource File
        private static readonly string ResourceFile = "AllDialogSequences_List";

        #region Content Fields
        /// <summary>
        /// Constellation_BlazingSteed is the only entry in the Constellation_ group. The getter
        /// reads Instance afresh on every call and caches nothing, so whichever object Instance
        /// yields at that moment supplies the value. If Instance is null, the field access throws a
        /// NullReferenceException.
        /// </summary>
        public static Bejeweled.Ui.DialogSequence Constellation_BlazingSteed { get { return Instance._Constellation_BlazingSteed; } }
        /// <summary>
        /// Being readonly, this field can be assigned only in an initializer or a constructor of
        /// this class, and the reference stays fixed after that for the life of the instance. Since
        /// the static property has no setter either, callers cannot swap the sequence it returns.
        /// </summary>
        private readonly Bejeweled.Ui.DialogSequence _Constellation_BlazingSteed;
        /// <summary>
        /// The Level_ group runs from here to Level_Vines, 46 entries. Each pair must keep one
        /// rule: property X returns Instance._X. For example, if a copied line left Level_Alchemy
        /// returning Instance._Level_BlackHoles, both properties would hand back the BlackHoles
        /// sequence and _Level_Alchemy would never be read. The compiler would not report this.
        /// </summary>
        public static Bejeweled.Ui.DialogSequence Level_Alchemy { get { return Instance._Level_Alchemy; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Alchemy;
        public static Bejeweled.Ui.DialogSequence Level_BlackHoles { get { return Instance._Level_BlackHoles; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_BlackHoles;
        public static Bejeweled.Ui.DialogSequence Level_Bombs { get { return Instance._Level_Bombs; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Bombs;
        public static Bejeweled.Ui.DialogSequence Level_Butterflies { get { return Instance._Level_Butterflies; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Butterflies;
        public static Bejeweled.Ui.DialogSequence Level_CellSwapper { get { return Instance._Level_CellSwapper; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_CellSwapper;
        public static Bejeweled.Ui.DialogSequence Level_Chambers { get { return Instance._Level_Chambers; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Chambers;
        public static Bejeweled.Ui.DialogSequence Level_Clouds { get { return Instance._Level_Clouds; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Clouds;
        public static Bejeweled.Ui.DialogSequence Level_Crafting { get { return Instance._Level_Crafting; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Crafting;
        public static Bejeweled.Ui.DialogSequence Level_Crystal { get { return Instance._Level_Crystal; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Crystal;
        /// <summary>
        /// Crystal and Crystalx2 are two separate fields. The x2 suffix is only part of the
        /// identifier, not a parameter, so each property returns its own object. Stone and Stonex2
        /// further down work the same way.
        /// </summary>
        public static Bejeweled.Ui.DialogSequence Level_Crystalx2 { get { return Instance._Level_Crystalx2; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Crystalx2;
        public static Bejeweled.Ui.DialogSequence Level_Currents { get { return Instance._Level_Currents; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Currents;
        public static Bejeweled.Ui.DialogSequence Level_Detonator { get { return Instance._Level_Detonator; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Detonator;
        /// <summary>
        /// Level_Emoji_UnlockNotification and Map_Emoji_UnlockNotification in the Map_ group are
        /// distinct fields despite the shared suffix, so changing one leaves the other untouched.
        /// OptIn_Emojis near the end is a third, independent entry.
        /// </summary>
        public static Bejeweled.Ui.DialogSequence Level_Emoji_UnlockNotification { get { return Instance._Level_Emoji_UnlockNotification; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Emoji_UnlockNotification;
        public static Bejeweled.Ui.DialogSequence Level_FastForward { get { return Instance._Level_FastForward; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_FastForward;
        public static Bejeweled.Ui.DialogSequence Level_FirstDailyChallenge { get { return Instance._Level_FirstDailyChallenge; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_FirstDailyChallenge;
        public static Bejeweled.Ui.DialogSequence Level_FlameGems { get { return Instance._Level_FlameGems; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_FlameGems;
        public static Bejeweled.Ui.DialogSequence Level_FlutterGust { get { return Instance._Level_FlutterGust; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_FlutterGust;
        public static Bejeweled.Ui.DialogSequence Level_Glaciers { get { return Instance._Level_Glaciers; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Glaciers;
        public static Bejeweled.Ui.DialogSequence Level_GoalsTapAndHold { get { return Instance._Level_GoalsTapAndHold; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_GoalsTapAndHold;
        public static Bejeweled.Ui.DialogSequence Level_Gravel { get { return Instance._Level_Gravel; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Gravel;
        /// <summary>
        /// Hammer appears in three entries: Level_Hammer, Level_RememberHammer and
        /// Map_Unlock_Hammer. Each reads its own field, so renaming or removing one leaves the
        /// other two intact. FlameSwapper is split the same way between Level_RememberFlameSwapper
        /// and Map_Unlock_FlameSwapper.
        /// </summary>
        public static Bejeweled.Ui.DialogSequence Level_Hammer { get { return Instance._Level_Hammer; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Hammer;
        public static Bejeweled.Ui.DialogSequence Level_HyperSwapper { get { return Instance._Level_HyperSwapper; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_HyperSwapper;
        public static Bejeweled.Ui.DialogSequence Level_InstaCrafting { get { return Instance._Level_InstaCrafting; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_InstaCrafting;
        public static Bejeweled.Ui.DialogSequence Level_JetStreams { get { return Instance._Level_JetStreams; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_JetStreams;
        public static Bejeweled.Ui.DialogSequence Level_Match3 { get { return Instance._Level_Match3; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Match3;
        /// <summary>
        /// Match3 and Match3_End are separate entries. An underscore inside a name, as in _End or
        /// StarGem_SpecialSwap, is part of the identifier only and forms no subgroup in code.
        /// </summary>
        public static Bejeweled.Ui.DialogSequence Level_Match3_End { get { return Instance._Level_Match3_End; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Match3_End;
        public static Bejeweled.Ui.DialogSequence Level_MatchAllTypes { get { return Instance._Level_MatchAllTypes; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_MatchAllTypes;
        public static Bejeweled.Ui.DialogSequence Level_MicroScrambler { get { return Instance._Level_MicroScrambler; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_MicroScrambler;
        public static Bejeweled.Ui.DialogSequence Level_Moustache { get { return Instance._Level_Moustache; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Moustache;
        public static Bejeweled.Ui.DialogSequence Level_MysteryGem { get { return Instance._Level_MysteryGem; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_MysteryGem;
        public static Bejeweled.Ui.DialogSequence Level_Portals { get { return Instance._Level_Portals; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Portals;
        public static Bejeweled.Ui.DialogSequence Level_PositiveThinking { get { return Instance._Level_PositiveThinking; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_PositiveThinking;
        public static Bejeweled.Ui.DialogSequence Level_RememberFlameSwapper { get { return Instance._Level_RememberFlameSwapper; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_RememberFlameSwapper;
        public static Bejeweled.Ui.DialogSequence Level_RememberHammer { get { return Instance._Level_RememberHammer; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_RememberHammer;
        public static Bejeweled.Ui.DialogSequence Level_Scrambler { get { return Instance._Level_Scrambler; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Scrambler;
        /// <summary>
        /// SkyGems1 and SkyGems2 differ only by the digit in their names, and each has its own
        /// backing field. Level_SummerEventSkyGem further down is yet another separate field.
        /// </summary>
        public static Bejeweled.Ui.DialogSequence Level_SkyGems1 { get { return Instance._Level_SkyGems1; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_SkyGems1;
        public static Bejeweled.Ui.DialogSequence Level_SkyGems2 { get { return Instance._Level_SkyGems2; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_SkyGems2;
        public static Bejeweled.Ui.DialogSequence Level_SpecialSwaps { get { return Instance._Level_SpecialSwaps; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_SpecialSwaps;
        public static Bejeweled.Ui.DialogSequence Level_StarGem_SpecialSwap { get { return Instance._Level_StarGem_SpecialSwap; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_StarGem_SpecialSwap;
        public static Bejeweled.Ui.DialogSequence Level_StarSwapper { get { return Instance._Level_StarSwapper; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_StarSwapper;
        public static Bejeweled.Ui.DialogSequence Level_Stone { get { return Instance._Level_Stone; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Stone;
        public static Bejeweled.Ui.DialogSequence Level_Stonex2 { get { return Instance._Level_Stonex2; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Stonex2;
        public static Bejeweled.Ui.DialogSequence Level_SummerEventSkyGem { get { return Instance._Level_SummerEventSkyGem; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_SummerEventSkyGem;
        public static Bejeweled.Ui.DialogSequence Level_TideTurner { get { return Instance._Level_TideTurner; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_TideTurner;
        /// <summary>
        /// Level_Unlock_Crafting belongs to the Level_ group even though most Unlock_ entries sit
        /// under Map_. Its prefix decides where it falls in name order. Level_Crafting and
        /// Level_InstaCrafting are separate fields again.
        /// </summary>
        public static Bejeweled.Ui.DialogSequence Level_Unlock_Crafting { get { return Instance._Level_Unlock_Crafting; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Unlock_Crafting;
        public static Bejeweled.Ui.DialogSequence Level_Vines { get { return Instance._Level_Vines; } }
        private readonly Bejeweled.Ui.DialogSequence _Level_Vines;
        /// <summary>
        /// The Map_ group runs from here to Map_Unlock_TideTurner, 28 entries. Charms1 and Charms2
        /// are numbered variants with independent fields, like SkyGems1 and SkyGems2 above.
        /// </summary>
        public static Bejeweled.Ui.DialogSequence Map_Charms1 { get { return Instance._Map_Charms1; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Charms1;
        public static Bejeweled.Ui.DialogSequence Map_Charms2 { get { return Instance._Map_Charms2; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Charms2;
        public static Bejeweled.Ui.DialogSequence Map_Chests { get { return Instance._Map_Chests; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Chests;
        public static Bejeweled.Ui.DialogSequence Map_Constellations { get { return Instance._Map_Constellations; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Constellations;
        public static Bejeweled.Ui.DialogSequence Map_Corvus_Intro { get { return Instance._Map_Corvus_Intro; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Corvus_Intro;
        public static Bejeweled.Ui.DialogSequence Map_DailyChallenges { get { return Instance._Map_DailyChallenges; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_DailyChallenges;
        public static Bejeweled.Ui.DialogSequence Map_Emoji_UnlockNotification { get { return Instance._Map_Emoji_UnlockNotification; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Emoji_UnlockNotification;
        public static Bejeweled.Ui.DialogSequence Map_EndOfContent { get { return Instance._Map_EndOfContent; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_EndOfContent;
        public static Bejeweled.Ui.DialogSequence Map_QuestionOfTheDay { get { return Instance._Map_QuestionOfTheDay; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_QuestionOfTheDay;
        public static Bejeweled.Ui.DialogSequence Map_Start { get { return Instance._Map_Start; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Start;
        public static Bejeweled.Ui.DialogSequence Map_SurpriseChicken { get { return Instance._Map_SurpriseChicken; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_SurpriseChicken;
        /// <summary>
        /// The Map_Unlock_ entries run from here to the end of the Map_ group in name order, so a
        /// new unlock entry goes in its alphabetical slot to keep the region easy to scan. Several
        /// share a feature name with a Level_ entry, for example Map_Unlock_Detonator and
        /// Level_Detonator, but nothing in this code links them.
        /// </summary>
        public static Bejeweled.Ui.DialogSequence Map_Unlock_CellSwapper { get { return Instance._Map_Unlock_CellSwapper; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Unlock_CellSwapper;
        public static Bejeweled.Ui.DialogSequence Map_Unlock_DailyChallenges { get { return Instance._Map_Unlock_DailyChallenges; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Unlock_DailyChallenges;
        public static Bejeweled.Ui.DialogSequence Map_Unlock_Detonator { get { return Instance._Map_Unlock_Detonator; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Unlock_Detonator;
        public static Bejeweled.Ui.DialogSequence Map_Unlock_FastForward { get { return Instance._Map_Unlock_FastForward; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Unlock_FastForward;
        public static Bejeweled.Ui.DialogSequence Map_Unlock_FlameSwapper { get { return Instance._Map_Unlock_FlameSwapper; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Unlock_FlameSwapper;
        public static Bejeweled.Ui.DialogSequence Map_Unlock_FlutterGust { get { return Instance._Map_Unlock_FlutterGust; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Unlock_FlutterGust;
        public static Bejeweled.Ui.DialogSequence Map_Unlock_Hammer { get { return Instance._Map_Unlock_Hammer; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Unlock_Hammer;
        public static Bejeweled.Ui.DialogSequence Map_Unlock_HyperSwapper { get { return Instance._Map_Unlock_HyperSwapper; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Unlock_HyperSwapper;
        public static Bejeweled.Ui.DialogSequence Map_Unlock_MicroScrambler { get { return Instance._Map_Unlock_MicroScrambler; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Unlock_MicroScrambler;
        public static Bejeweled.Ui.DialogSequence Map_Unlock_Moustache { get { return Instance._Map_Unlock_Moustache; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Unlock_Moustache;
        public static Bejeweled.Ui.DialogSequence Map_Unlock_MysteryGem { get { return Instance._Map_Unlock_MysteryGem; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Unlock_MysteryGem;
        public static Bejeweled.Ui.DialogSequence Map_Unlock_PositiveThinking { get { return Instance._Map_Unlock_PositiveThinking; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Unlock_PositiveThinking;
        /// <summary>
        /// Unlock_QuestionOfTheDay, Unlock_DailyChallenges and Unlock_SurpriseChicken each have a
        /// matching OptIn_Unlock_ entry at the end. The Map_ and OptIn_ versions are separate
        /// fields that are read independently.
        /// </summary>
        public static Bejeweled.Ui.DialogSequence Map_Unlock_QuestionOfTheDay { get { return Instance._Map_Unlock_QuestionOfTheDay; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Unlock_QuestionOfTheDay;
        public static Bejeweled.Ui.DialogSequence Map_Unlock_Scrambler { get { return Instance._Map_Unlock_Scrambler; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Unlock_Scrambler;
        public static Bejeweled.Ui.DialogSequence Map_Unlock_StarSwapper { get { return Instance._Map_Unlock_StarSwapper; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Unlock_StarSwapper;
        public static Bejeweled.Ui.DialogSequence Map_Unlock_SurpriseChicken { get { return Instance._Map_Unlock_SurpriseChicken; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Unlock_SurpriseChicken;
        public static Bejeweled.Ui.DialogSequence Map_Unlock_TideTurner { get { return Instance._Map_Unlock_TideTurner; } }
        private readonly Bejeweled.Ui.DialogSequence _Map_Unlock_TideTurner;
        /// <summary>
        /// The Misc_ group holds four entries, from Misc_CompleteCharmSet to Misc_UnlimitedHearts.
        /// Like every pair, each getter dereferences Instance, so all of them behave the same when
        /// Instance is missing.
        /// </summary>
        public static Bejeweled.Ui.DialogSequence Misc_CompleteCharmSet { get { return Instance._Misc_CompleteCharmSet; } }
        private readonly Bejeweled.Ui.DialogSequence _Misc_CompleteCharmSet;
        public static Bejeweled.Ui.DialogSequence Misc_DarkcubeCreated { get { return Instance._Misc_DarkcubeCreated; } }
        private readonly Bejeweled.Ui.DialogSequence _Misc_DarkcubeCreated;
        public static Bejeweled.Ui.DialogSequence Misc_DuplicateCharmCollected { get { return Instance._Misc_DuplicateCharmCollected; } }
        private readonly Bejeweled.Ui.DialogSequence _Misc_DuplicateCharmCollected;
        public static Bejeweled.Ui.DialogSequence Misc_UnlimitedHearts { get { return Instance._Misc_UnlimitedHearts; } }
        private readonly Bejeweled.Ui.DialogSequence _Misc_UnlimitedHearts;
        /// <summary>
        /// The OptIn_ group closes the region with four entries. A pair added after these should
        /// stay inside the region and follow the same shape: a private readonly DialogSequence
        /// field, plus a public static get-only property that reads it through Instance.
        /// </summary>
        public static Bejeweled.Ui.DialogSequence OptIn_Emojis { get { return Instance._OptIn_Emojis; } }
        private readonly Bejeweled.Ui.DialogSequence _OptIn_Emojis;
        public static Bejeweled.Ui.DialogSequence OptIn_Unlock_DailyChallenges { get { return Instance._OptIn_Unlock_DailyChallenges; } }
        private readonly Bejeweled.Ui.DialogSequence _OptIn_Unlock_DailyChallenges;
        public static Bejeweled.Ui.DialogSequence OptIn_Unlock_QuestionOfTheDay { get { return Instance._OptIn_Unlock_QuestionOfTheDay; } }
        private readonly Bejeweled.Ui.DialogSequence _OptIn_Unlock_QuestionOfTheDay;
        public static Bejeweled.Ui.DialogSequence OptIn_Unlock_SurpriseChicken { get { return Instance._OptIn_Unlock_SurpriseChicken; } }
        private readonly Bejeweled.Ui.DialogSequence _OptIn_Unlock_SurpriseChicken;
        #endregion //Content Fields
	}
}
