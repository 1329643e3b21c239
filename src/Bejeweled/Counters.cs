/*
 * Declares a fixed set of player statistic counters, each held as one read-only CounterDescription
 * field on a single Counters object and published through a static property of the same name.
 * Every static property reads the field through the shared Instance, so callers write
 * Counters.LevelsBeat and never hold a Counters reference themselves. The class adds no lookup or
 * update logic of its own: it only stores and returns the descriptions. The base class
 * GenericContentMap receives Counters, CounterList and CounterDescription as type arguments and
 * supplies Instance to the getters below.
 */
using System;
using Bejeweled.Content;

namespace Bejeweled
{
    /// <summary>
    /// Sealed, so no subclass can add counters or change how they are reached. Counters names
    /// itself as the first type argument of its base. The getters below read private fields through
    /// Instance, and C# only allows that when Instance has the static type Counters, so the base
    /// must expose Instance typed as that first argument.
    /// </summary>
    public sealed class Counters : GenericContentMap<Counters, CounterList, CounterDescription>
    {
        /// <summary>
        /// Public and parameterless, so an instance can be built from outside this class. It
        /// assigns none of the readonly fields below, and its body does nothing beyond the base
        /// constructor call that C# makes implicitly.
        /// </summary>
        public Counters()

        {
        }

        /// <summary>
        /// One field per counter, all readonly, so none can be reassigned through ordinary code
        /// once construction ends. Each has a static getter further down with the same name minus
        /// the leading underscore. Adding a counter means adding both the field and its getter,
        /// because nothing here maps one to the other automatically.
        /// </summary>
        readonly CounterDescription _ActiveBoostsUsed;
        readonly CounterDescription _BeatLevelWithNoMoves;
        /// <summary>
        /// Seasonal gem kinds come as Earned and Pending pairs under one prefix, such as Birthday,
        /// Bunny, Harvest, Ladybug, Turkey and Winter. The two halves are separate descriptions,
        /// and no code in this class links them.
        /// </summary>
        readonly CounterDescription _BirthdayGemsEarned;
        readonly CounterDescription _BirthdayGemsPending;
        readonly CounterDescription _BoostUnlocks;
        readonly CounterDescription _BoostUnlocksUsed;
        readonly CounterDescription _BronzeTreatUsed;
        readonly CounterDescription _BunnyGemsEarned;
        readonly CounterDescription _BunnyGemsPending;
        readonly CounterDescription _CatGemsCollected;
        readonly CounterDescription _CharmsCollected;
        readonly CounterDescription _CloudMoves;
        /// <summary>
        /// The Spooktacular_2 pair sits among the C entries rather than under S. The field order
        /// carries no meaning in the shown code, because every getter names its field directly.
        /// </summary>
        readonly CounterDescription _Spooktacular_2GemsEarned;
        readonly CounterDescription _Spooktacular_2GemsPending;
        readonly CounterDescription _ConstellationsCompleted;
        readonly CounterDescription _CraftedHammers;
        readonly CounterDescription _CraftedItems;
        readonly CounterDescription _CraftedScrambles;
        readonly CounterDescription _CurrencySpent;
        readonly CounterDescription _DailyChallengeLevelsBeat;
        readonly CounterDescription _DarkcubesCreated;
        readonly CounterDescription _DarkcubesDetonated;
        readonly CounterDescription _DuplicateCharmsCollected;
        readonly CounterDescription _FlameGemsCreated;
        readonly CounterDescription _FlameGemsDetonated;
        readonly CounterDescription _FlamexFlameCount;
        readonly CounterDescription _FlamexStarCount;
        readonly CounterDescription _GemsCollected;
        readonly CounterDescription _GemsRosesGemsEarned;
        readonly CounterDescription _GemsRosesGemsPending;
        readonly CounterDescription _HammersUsed;
        readonly CounterDescription _HarvestGemsEarned;
        readonly CounterDescription _HarvestGemsPending;
        readonly CounterDescription _HypercubesCreated;
        readonly CounterDescription _HypercubesDetonated;
        readonly CounterDescription _HyperxFlameCount;
        readonly CounterDescription _HyperxHyperCount;
        readonly CounterDescription _HyperxStarCount;
        readonly CounterDescription _LadybugGemsEarned;
        readonly CounterDescription _LadybugGemsPending;
        readonly CounterDescription _LevelsBeat;
        readonly CounterDescription _LevelsPlayed;
        readonly CounterDescription _MaxCharmsInASet;
        readonly CounterDescription _MessagesSent;
        readonly CounterDescription _Purchases;
        readonly CounterDescription _SpecialGemsSwappedTogether;
        readonly CounterDescription _StarGemsCreated;
        readonly CounterDescription _StarGemsDetonated;
        readonly CounterDescription _StarxStarCount;
        readonly CounterDescription _SwapperFlameUsed;
        readonly CounterDescription _TurkeyGemsEarned;
        readonly CounterDescription _TurkeyGemsPending;
        readonly CounterDescription _WinterGemsEarned;
        readonly CounterDescription _WinterGemsPending;

        /// <summary>
        /// A constant resource name, set once when the type is initialized and shared by every
        /// instance. No member shown here reads it.
        /// </summary>
        private static readonly String ResourceFile = "AllCounters_List";

        /// <summary>
        /// Each getter evaluates Instance on every call and reads the matching field from whatever
        /// object Instance returns, with no caching of its own. For example,
        /// Counters.ActiveBoostsUsed fetches Instance and then returns that object's
        /// _ActiveBoostsUsed. Callers therefore always see the field values of the current shared
        /// instance.
        /// </summary>
        public static CounterDescription ActiveBoostsUsed { get { return Instance._ActiveBoostsUsed; } }
        public static CounterDescription BeatLevelWithNoMoves { get { return Instance._BeatLevelWithNoMoves; } }
        public static CounterDescription BirthdayGemsEarned { get { return Instance._BirthdayGemsEarned; } }
        public static CounterDescription BirthdayGemsPending { get { return Instance._BirthdayGemsPending; } }
        public static CounterDescription BoostUnlocks { get { return Instance._BoostUnlocks; } }
        public static CounterDescription BoostUnlocksUsed { get { return Instance._BoostUnlocksUsed; } }
        public static CounterDescription BronzeTreatUsed { get { return Instance._BronzeTreatUsed; } }
        public static CounterDescription BunnyGemsEarned { get { return Instance._BunnyGemsEarned; } }
        public static CounterDescription BunnyGemsPending { get { return Instance._BunnyGemsPending; } }
        public static CounterDescription CatGemsCollected { get { return Instance._CatGemsCollected; } }
        public static CounterDescription CharmsCollected { get { return Instance._CharmsCollected; } }
        public static CounterDescription CloudMoves { get { return Instance._CloudMoves; } }
        /// <summary>
        /// Public names keep the field spelling exactly, including the underscore and digit in
        /// Spooktacular_2. Any rename has to change the field and the getter together.
        /// </summary>
        public static CounterDescription Spooktacular_2GemsEarned { get { return Instance._Spooktacular_2GemsEarned; } }
        public static CounterDescription Spooktacular_2GemsPending { get { return Instance._Spooktacular_2GemsPending; } }
        public static CounterDescription ConstellationsCompleted { get { return Instance._ConstellationsCompleted; } }
        public static CounterDescription CraftedHammers { get { return Instance._CraftedHammers; } }
        public static CounterDescription CraftedItems { get { return Instance._CraftedItems; } }
        public static CounterDescription CraftedScrambles { get { return Instance._CraftedScrambles; } }
        public static CounterDescription CurrencySpent { get { return Instance._CurrencySpent; } }
        public static CounterDescription DailyChallengeLevelsBeat { get { return Instance._DailyChallengeLevelsBeat; } }
        public static CounterDescription DarkcubesCreated { get { return Instance._DarkcubesCreated; } }
        public static CounterDescription DarkcubesDetonated { get { return Instance._DarkcubesDetonated; } }
        public static CounterDescription DuplicateCharmsCollected { get { return Instance._DuplicateCharmsCollected; } }
        public static CounterDescription FlameGemsCreated { get { return Instance._FlameGemsCreated; } }
        public static CounterDescription FlameGemsDetonated { get { return Instance._FlameGemsDetonated; } }
        public static CounterDescription FlamexFlameCount { get { return Instance._FlamexFlameCount; } }
        public static CounterDescription FlamexStarCount { get { return Instance._FlamexStarCount; } }
        /// <summary>
        /// GemsCollected is a separate description from CatGemsCollected and from the per-season
        /// Earned counters. Nothing in this class adds any of them together.
        /// </summary>
        public static CounterDescription GemsCollected { get { return Instance._GemsCollected; } }
        public static CounterDescription GemsRosesGemsEarned { get { return Instance._GemsRosesGemsEarned; } }
        public static CounterDescription GemsRosesGemsPending { get { return Instance._GemsRosesGemsPending; } }
        public static CounterDescription HammersUsed { get { return Instance._HammersUsed; } }
        public static CounterDescription HarvestGemsEarned { get { return Instance._HarvestGemsEarned; } }
        public static CounterDescription HarvestGemsPending { get { return Instance._HarvestGemsPending; } }
        public static CounterDescription HypercubesCreated { get { return Instance._HypercubesCreated; } }
        public static CounterDescription HypercubesDetonated { get { return Instance._HypercubesDetonated; } }
        public static CounterDescription HyperxFlameCount { get { return Instance._HyperxFlameCount; } }
        public static CounterDescription HyperxHyperCount { get { return Instance._HyperxHyperCount; } }
        public static CounterDescription HyperxStarCount { get { return Instance._HyperxStarCount; } }
        public static CounterDescription LadybugGemsEarned { get { return Instance._LadybugGemsEarned; } }
        public static CounterDescription LadybugGemsPending { get { return Instance._LadybugGemsPending; } }
        public static CounterDescription LevelsBeat { get { return Instance._LevelsBeat; } }
        public static CounterDescription LevelsPlayed { get { return Instance._LevelsPlayed; } }
        /// <summary>
        /// MaxCharmsInASet is read through the same getter pattern as the running counters. How its
        /// value is recorded is decided by whatever code uses the returned CounterDescription, not
        /// here.
        /// </summary>
        public static CounterDescription MaxCharmsInASet { get { return Instance._MaxCharmsInASet; } }
        public static CounterDescription MessagesSent { get { return Instance._MessagesSent; } }
        public static CounterDescription Purchases { get { return Instance._Purchases; } }
        public static CounterDescription SpecialGemsSwappedTogether { get { return Instance._SpecialGemsSwappedTogether; } }
        public static CounterDescription StarGemsCreated { get { return Instance._StarGemsCreated; } }
        public static CounterDescription StarGemsDetonated { get { return Instance._StarGemsDetonated; } }
        public static CounterDescription StarxStarCount { get { return Instance._StarxStarCount; } }
        public static CounterDescription SwapperFlameUsed { get { return Instance._SwapperFlameUsed; } }
        public static CounterDescription TurkeyGemsEarned { get { return Instance._TurkeyGemsEarned; } }
        public static CounterDescription TurkeyGemsPending { get { return Instance._TurkeyGemsPending; } }
        public static CounterDescription WinterGemsEarned { get { return Instance._WinterGemsEarned; } }
        /// <summary>
        /// The last getter closes the list. Every field declared above has exactly one static
        /// getter, in the same order, so the two lists can be checked against each other line by
        /// line when editing.
        /// </summary>
        public static CounterDescription WinterGemsPending { get { return Instance._WinterGemsPending; } }
    }
}
