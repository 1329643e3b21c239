/*
 * Exposes a fixed set of named stat descriptors as static properties of Stats, a sealed subclass
 * of GenericContentMap<Stats, StatList, StatDescription>. Each property getter reads the inherited
 * static Instance and returns one private readonly StatDescription field of that object. Callers
 * therefore write Stats.LevelsBeatProfileAbsolute and never reach the map object themselves. The
 * class holds no logic of its own. Each property is paired with a field of the same name plus a
 * leading underscore, and the two lists are kept in the same order.
 */
namespace Bejeweled
{
using Bejeweled.Content;
/// <summary>
/// Stats passes itself as the first type argument, which lets the base class type its static
/// members by the derived class. That is why Instance._X compiles below: a private field of Stats
/// can be read only through an expression whose static type is Stats. The class is sealed, so no
/// subclass can add stats or hide these properties.
/// </summary>
public sealed class Stats : GenericContentMap<Stats, StatList, StatDescription>
{
/// <summary>
/// The constructor is public and parameterless, and its body sets nothing, so any work done at
/// construction happens in the base class constructor.
/// </summary>
public Stats 
()
{
}
/// <summary>
/// Each getter evaluates Instance anew on every call and returns the field's current reference.
/// Nothing is cached in the property, and if Instance is null at that moment the field access
/// throws NullReferenceException.
/// </summary>
public static StatDescription 
BeatLevelWithNoMovesProfileAbsolute 
{
get
{
return Instance._BeatLevelWithNoMovesProfileAbsolute;
}
}
/// <summary>
/// Eight gem families appear as pairs here: Birthday, Bunny, Spooktacular_2, GemsRoses, Harvest,
/// Ladybug, Turkey and Winter. Each family has an EarnedProfileAbsolute entry and a
/// PendingGameSessionAbsolute entry, and a new family added here needs both a property and a
/// backing field for each entry.
/// </summary>
public static StatDescription 
BirthdayGemsEarnedProfileAbsolute 
{
get
{
return Instance._BirthdayGemsEarnedProfileAbsolute;
}
}
public static StatDescription 
BirthdayGemsPendingGameSessionAbsolute 
{
get
{
return Instance._BirthdayGemsPendingGameSessionAbsolute;
}
}
/// <summary>
/// Every name ends in one of four suffixes: ProfileAbsolute, GameSessionAbsolute, ProfileMax or
/// GameSessionMax. The getters treat them all alike, so nothing in this class depends on the
/// suffix.
/// </summary>
public static StatDescription 
BoostUnlocksProfileMax 
{
get
{
return Instance._BoostUnlocksProfileMax;
}
}
public static StatDescription 
BoostUnlocksUsedProfileMax 
{
get
{
return Instance._BoostUnlocksUsedProfileMax;
}
}
/// <summary>
/// ActiveBoostsUsed is listed under both a GameSession suffix and a Profile suffix. The two
/// properties read different fields, so changing one leaves the other untouched.
/// </summary>
public static StatDescription 
ActiveBoostsUsedGameSessionMax 
{
get
{
return Instance._ActiveBoostsUsedGameSessionMax;
}
}
public static StatDescription 
ActiveBoostsUsedProfileMax 
{
get
{
return Instance._ActiveBoostsUsedProfileMax;
}
}
public static StatDescription 
BronzeTreatUsedProfileAbsolute 
{
get
{
return Instance._BronzeTreatUsedProfileAbsolute;
}
}
public static StatDescription 
BunnyGemsEarnedProfileAbsolute 
{
get
{
return Instance._BunnyGemsEarnedProfileAbsolute;
}
}
public static StatDescription 
BunnyGemsPendingGameSessionAbsolute 
{
get
{
return Instance._BunnyGemsPendingGameSessionAbsolute;
}
}
/// <summary>
/// CatGemsCollected comes in GameSession and Profile forms, like ActiveBoostsUsed above, and each
/// form has its own field.
/// </summary>
public static StatDescription 
CatGemsCollectedGameSessionAbsolute 
{
get
{
return Instance._CatGemsCollectedGameSessionAbsolute;
}
}
public static StatDescription 
CatGemsCollectedProfileAbsolute 
{
get
{
return Instance._CatGemsCollectedProfileAbsolute;
}
}
public static StatDescription 
CharmsCollectedProfileAbsolute 
{
get
{
return Instance._CharmsCollectedProfileAbsolute;
}
}
/// <summary>
/// The underscore and digit are part of the identifier. Property and field share the spelling
/// Spooktacular_2, so a rename must change both along with every caller.
/// </summary>
public static StatDescription 
Spooktacular_2GemsEarnedProfileAbsolute 
{
get
{
return Instance._Spooktacular_2GemsEarnedProfileAbsolute;
}
}
public static StatDescription 
Spooktacular_2GemsPendingGameSessionAbsolute 
{
get
{
return Instance._Spooktacular_2GemsPendingGameSessionAbsolute;
}
}
public static StatDescription 
ConstellationsCompletedProfileAbsolute 
{
get
{
return Instance._ConstellationsCompletedProfileAbsolute;
}
}
public static StatDescription 
CraftedHammersProfileMax 
{
get
{
return Instance._CraftedHammersProfileMax;
}
}
public static StatDescription 
CraftedItemsProfileMax 
{
get
{
return Instance._CraftedItemsProfileMax;
}
}
public static StatDescription 
CraftedScramblesProfileMax 
{
get
{
return Instance._CraftedScramblesProfileMax;
}
}
public static StatDescription 
CurrencySpentProfileMax 
{
get
{
return Instance._CurrencySpentProfileMax;
}
}
public static StatDescription 
DailyChallengeLevelsBeatProfileAbsolute 
{
get
{
return Instance._DailyChallengeLevelsBeatProfileAbsolute;
}
}
public static StatDescription 
DarkcubesCreatedProfileMax 
{
get
{
return Instance._DarkcubesCreatedProfileMax;
}
}
public static StatDescription 
DarkcubesDetonatedProfileAbsolute 
{
get
{
return Instance._DarkcubesDetonatedProfileAbsolute;
}
}
public static StatDescription 
DuplicateCharmsCollectedProfileAbsolute 
{
get
{
return Instance._DuplicateCharmsCollectedProfileAbsolute;
}
}
public static StatDescription 
FlameGemsDetonatedProfileAbsolute 
{
get
{
return Instance._FlameGemsDetonatedProfileAbsolute;
}
}
public static StatDescription 
GemsCollectedProfileAbsolute 
{
get
{
return Instance._GemsCollectedProfileAbsolute;
}
}
public static StatDescription 
GemsRosesGemsEarnedProfileAbsolute 
{
get
{
return Instance._GemsRosesGemsEarnedProfileAbsolute;
}
}
public static StatDescription 
GemsRosesGemsPendingGameSessionAbsolute 
{
get
{
return Instance._GemsRosesGemsPendingGameSessionAbsolute;
}
}
public static StatDescription 
HammersUsedProfileAbsolute 
{
get
{
return Instance._HammersUsedProfileAbsolute;
}
}
public static StatDescription 
HarvestGemsEarnedProfileAbsolute 
{
get
{
return Instance._HarvestGemsEarnedProfileAbsolute;
}
}
public static StatDescription 
HarvestGemsPendingGameSessionAbsolute 
{
get
{
return Instance._HarvestGemsPendingGameSessionAbsolute;
}
}
/// <summary>
/// Hypercubes and Darkcubes both have a created entry and a detonated entry, but with different
/// suffixes. HypercubesCreated is GameSessionMax, while DarkcubesCreated is ProfileMax.
/// </summary>
public static StatDescription 
HypercubesCreatedGameSessionMax 
{
get
{
return Instance._HypercubesCreatedGameSessionMax;
}
}
public static StatDescription 
HypercubesDetonatedProfileAbsolute 
{
get
{
return Instance._HypercubesDetonatedProfileAbsolute;
}
}
public static StatDescription 
LadybugGemsEarnedProfileAbsolute 
{
get
{
return Instance._LadybugGemsEarnedProfileAbsolute;
}
}
public static StatDescription 
LadybugGemsPendingGameSessionAbsolute 
{
get
{
return Instance._LadybugGemsPendingGameSessionAbsolute;
}
}
public static StatDescription 
LevelsBeatProfileAbsolute 
{
get
{
return Instance._LevelsBeatProfileAbsolute;
}
}
public static StatDescription 
MaxCharmsInASetProfileAbsolute 
{
get
{
return Instance._MaxCharmsInASetProfileAbsolute;
}
}
public static StatDescription 
MessagesSentProfileAbsolute 
{
get
{
return Instance._MessagesSentProfileAbsolute;
}
}
public static StatDescription 
PurchasesProfileAbsolute 
{
get
{
return Instance._PurchasesProfileAbsolute;
}
}
public static StatDescription 
SpecialGemsSwappedTogetherProfileAbsolute 
{
get
{
return Instance._SpecialGemsSwappedTogetherProfileAbsolute;
}
}
public static StatDescription 
StarGemsDetonatedProfileAbsolute 
{
get
{
return Instance._StarGemsDetonatedProfileAbsolute;
}
}
public static StatDescription 
SwapperFlameUsedProfileAbsolute 
{
get
{
return Instance._SwapperFlameUsedProfileAbsolute;
}
}
public static StatDescription 
TurkeyGemsEarnedProfileAbsolute 
{
get
{
return Instance._TurkeyGemsEarnedProfileAbsolute;
}
}
public static StatDescription 
TurkeyGemsPendingGameSessionAbsolute 
{
get
{
return Instance._TurkeyGemsPendingGameSessionAbsolute;
}
}
public static StatDescription 
WinterGemsEarnedProfileAbsolute 
{
get
{
return Instance._WinterGemsEarnedProfileAbsolute;
}
}
/// <summary>
/// This is the last accessor. The properties are listed in the same order as the fields below, so
/// placing a new stat at the same position in both lists keeps the pairing easy to check.
/// </summary>
public static StatDescription 
WinterGemsPendingGameSessionAbsolute 
{
get
{
return Instance._WinterGemsPendingGameSessionAbsolute;
}
}
/// <summary>
/// The field is private and static, so the type holds one shared copy and only code inside Stats
/// can read it. Being readonly, its value is fixed once, when the type is initialized.
/// </summary>
private static readonly string ResourceFile = "AllStats_List";
/// <summary>
/// These are instance fields, one for each property above. Because they are readonly, C# allows
/// assigning them only in a field initializer or a constructor of Stats, so after construction each
/// keeps the reference it held then.
/// </summary>
private readonly StatDescription _BeatLevelWithNoMovesProfileAbsolute;
private readonly StatDescription _BirthdayGemsEarnedProfileAbsolute;
private readonly StatDescription _BirthdayGemsPendingGameSessionAbsolute;
private readonly StatDescription _BoostUnlocksProfileMax;
private readonly StatDescription _BoostUnlocksUsedProfileMax;
private readonly StatDescription _ActiveBoostsUsedGameSessionMax;
private readonly StatDescription _ActiveBoostsUsedProfileMax;
private readonly StatDescription _BronzeTreatUsedProfileAbsolute;
private readonly StatDescription _BunnyGemsEarnedProfileAbsolute;
private readonly StatDescription _BunnyGemsPendingGameSessionAbsolute;
private readonly StatDescription _CatGemsCollectedGameSessionAbsolute;
private readonly StatDescription _CatGemsCollectedProfileAbsolute;
private readonly StatDescription _CharmsCollectedProfileAbsolute;
private readonly StatDescription _Spooktacular_2GemsEarnedProfileAbsolute;
private readonly StatDescription _Spooktacular_2GemsPendingGameSessionAbsolute;
private readonly StatDescription _ConstellationsCompletedProfileAbsolute;
private readonly StatDescription _CraftedHammersProfileMax;
private readonly StatDescription _CraftedItemsProfileMax;
private readonly StatDescription _CraftedScramblesProfileMax;
private readonly StatDescription _CurrencySpentProfileMax;
private readonly StatDescription _DailyChallengeLevelsBeatProfileAbsolute;
private readonly StatDescription _DarkcubesCreatedProfileMax;
private readonly StatDescription _DarkcubesDetonatedProfileAbsolute;
private readonly StatDescription _DuplicateCharmsCollectedProfileAbsolute;
private readonly StatDescription _FlameGemsDetonatedProfileAbsolute;
private readonly StatDescription _GemsCollectedProfileAbsolute;
private readonly StatDescription _GemsRosesGemsEarnedProfileAbsolute;
private readonly StatDescription _GemsRosesGemsPendingGameSessionAbsolute;
private readonly StatDescription _HammersUsedProfileAbsolute;
private readonly StatDescription _HarvestGemsEarnedProfileAbsolute;
private readonly StatDescription _HarvestGemsPendingGameSessionAbsolute;
private readonly StatDescription _HypercubesCreatedGameSessionMax;
private readonly StatDescription _HypercubesDetonatedProfileAbsolute;
private readonly StatDescription _LadybugGemsEarnedProfileAbsolute;
private readonly StatDescription _LadybugGemsPendingGameSessionAbsolute;
private readonly StatDescription _LevelsBeatProfileAbsolute;
private readonly StatDescription _MaxCharmsInASetProfileAbsolute;
private readonly StatDescription _MessagesSentProfileAbsolute;
private readonly StatDescription _PurchasesProfileAbsolute;
private readonly StatDescription _SpecialGemsSwappedTogetherProfileAbsolute;
private readonly StatDescription _StarGemsDetonatedProfileAbsolute;
private readonly StatDescription _SwapperFlameUsedProfileAbsolute;
private readonly StatDescription _TurkeyGemsEarnedProfileAbsolute;
private readonly StatDescription _TurkeyGemsPendingGameSessionAbsolute;
private readonly StatDescription _WinterGemsEarnedProfileAbsolute;
/// <summary>
/// Each field name must exactly match the expression its getter returns, because the getters read
/// the fields by name. Renaming one without the other breaks compilation.
/// </summary>
private readonly StatDescription _WinterGemsPendingGameSessionAbsolute;
}
}
