/*
 * Exposes a fixed set of named Descriptor values as static members, so game code can refer to each
 * one by name instead of looking it up. Each name has three parts that stay in step: a private
 * readonly Descriptor field on the instance, a static int property that returns that field's
 * IntValue, and a static d-prefixed property that returns the field itself. Every static property
 * reads through the inherited Instance. If Instance were null, every property here would throw
 * NullReferenceException, so whatever creates it must run before any of them is read.
 */
namespace Bejeweled
{
    /// <summary>
    /// Passes itself as the first type argument of GenericContentMap. The properties below read
    /// private fields such as _Accordion straight off Instance. That compiles only because the
    /// inherited Instance has Descriptors as its static type, which this self-referencing type
    /// argument makes possible. Sealed, so that type is always exactly this class.
    /// </summary>
    public sealed class Descriptors : Content.GenericContentMap<Descriptors, Content.DescriptorList, Descriptor>
    {
        #region Constructors

        /// <summary>
        /// Private and static, so one value is shared by every instance and is visible only inside
        /// this class. Being readonly, it is set once when the type is initialized and cannot be
        /// reassigned afterwards.
        /// </summary>
        private static readonly string ResourceFile = "AllDescriptors_List";

        /// <summary>
        /// The body is empty, so all construction work comes from the base GenericContentMap
        /// constructor, which C# calls implicitly before this body runs.
        /// </summary>
        public Descriptors()
        {
        }

        #endregion Constructors

        #region Properties
        /// <summary>
        /// Integer view of each descriptor. Each getter fetches Instance and then reads IntValue
        /// from the matching field on every call, rather than storing the number in this class. Use
        /// these where an int is expected, and use the d-prefixed twins below when the Descriptor
        /// object itself is needed.
        /// </summary>
        public static int Accordion { get { return Instance._Accordion.IntValue; } }
        public static int Alchemy { get { return Instance._Alchemy.IntValue; } }
        /// <summary>
        /// AllowsMatchlessSwaps and AllowsMatchlessSwapsMove read two separate fields, so neither
        /// value is computed from the other.
        /// </summary>
        public static int AllowsMatchlessSwaps { get { return Instance._AllowsMatchlessSwaps.IntValue; } }
        public static int AllowsMatchlessSwapsMove { get { return Instance._AllowsMatchlessSwapsMove.IntValue; } }
        public static int BaseGem { get { return Instance._BaseGem.IntValue; } }
        public static int BlocksDamage { get { return Instance._BlocksDamage.IntValue; } }
        public static int BlocksMatches { get { return Instance._BlocksMatches.IntValue; } }
        /// <summary>
        /// The plain colour names (Blue, Green, Orange, Purple, Red, White, Yellow) are separate
        /// fields from the Crafting and Glass entries that carry the same colour suffix. Each
        /// property returns only its own field's value, and none is derived from another.
        /// </summary>
        public static int Blue { get { return Instance._Blue.IntValue; } }
        public static int Bomb { get { return Instance._Bomb.IntValue; } }
        public static int Buttercup { get { return Instance._Buttercup.IntValue; } }
        public static int Butterfly { get { return Instance._Butterfly.IntValue; } }
        public static int Cage { get { return Instance._Cage.IntValue; } }
        public static int Cannon { get { return Instance._Cannon.IntValue; } }
        public static int Cocoon { get { return Instance._Cocoon.IntValue; } }
        public static int CollectionEvent { get { return Instance._CollectionEvent.IntValue; } }
        public static int Crafting { get { return Instance._Crafting.IntValue; } }
        /// <summary>
        /// The Crafting colour set has seven suffixes, including Orange. The Glass set further down
        /// has six and no Orange member, so code that maps a colour to its Glass property cannot
        /// assume a GlassOrange exists.
        /// </summary>
        public static int CraftingBlue { get { return Instance._CraftingBlue.IntValue; } }
        public static int CraftingGreen { get { return Instance._CraftingGreen.IntValue; } }
        public static int CraftingOrange { get { return Instance._CraftingOrange.IntValue; } }
        public static int CraftingPurple { get { return Instance._CraftingPurple.IntValue; } }
        public static int CraftingRed { get { return Instance._CraftingRed.IntValue; } }
        public static int CraftingWhite { get { return Instance._CraftingWhite.IntValue; } }
        public static int CraftingYellow { get { return Instance._CraftingYellow.IntValue; } }
        public static int Crystal { get { return Instance._Crystal.IntValue; } }
        public static int DarkCube { get { return Instance._DarkCube.IntValue; } }
        public static int DeadButterfly { get { return Instance._DeadButterfly.IntValue; } }
        public static int DestroysCell { get { return Instance._DestroysCell.IntValue; } }
        public static int DiagonalDetonator { get { return Instance._DiagonalDetonator.IntValue; } }
        public static int Dirt { get { return Instance._Dirt.IntValue; } }
        public static int ExplodedBomb { get { return Instance._ExplodedBomb.IntValue; } }
        public static int FlameGem { get { return Instance._FlameGem.IntValue; } }
        public static int FreezeAllowsSwaps { get { return Instance._FreezeAllowsSwaps.IntValue; } }
        public static int FreezesGems { get { return Instance._FreezesGems.IntValue; } }
        public static int Fuse { get { return Instance._Fuse.IntValue; } }
        public static int Glass { get { return Instance._Glass.IntValue; } }
        /// <summary>
        /// Glass colour entries: Blue, Green, Purple, Red, White and Yellow, each backed by its own
        /// field.
        /// </summary>
        public static int GlassBlue { get { return Instance._GlassBlue.IntValue; } }
        public static int GlassGreen { get { return Instance._GlassGreen.IntValue; } }
        public static int GlassPurple { get { return Instance._GlassPurple.IntValue; } }
        public static int GlassRed { get { return Instance._GlassRed.IntValue; } }
        public static int GlassWhite { get { return Instance._GlassWhite.IntValue; } }
        public static int GlassYellow { get { return Instance._GlassYellow.IntValue; } }
        public static int Goal { get { return Instance._Goal.IntValue; } }
        public static int GoalToggle { get { return Instance._GoalToggle.IntValue; } }
        public static int Green { get { return Instance._Green.IntValue; } }
        public static int HyperCube { get { return Instance._HyperCube.IntValue; } }
        public static int LitRocket { get { return Instance._LitRocket.IntValue; } }
        public static int Moustache { get { return Instance._Moustache.IntValue; } }
        /// <summary>
        /// None is an ordinary entry like the rest. Its int comes from the field's IntValue, not
        /// from a literal in this class, so compare against Descriptors.None rather than a
        /// hard-coded number.
        /// </summary>
        public static int None { get { return Instance._None.IntValue; } }
        public static int Orange { get { return Instance._Orange.IntValue; } }
        public static int Pocket { get { return Instance._Pocket.IntValue; } }
        public static int PreventGemFill { get { return Instance._PreventGemFill.IntValue; } }
        public static int PromotionGem { get { return Instance._PromotionGem.IntValue; } }
        public static int Purple { get { return Instance._Purple.IntValue; } }
        /// <summary>
        /// Spelled as it stands. Renaming it means changing the field, both properties and every
        /// caller together.
        /// </summary>
        public static int RaindeerDamage { get { return Instance._RaindeerDamage.IntValue; } }
        public static int Red { get { return Instance._Red.IntValue; } }
        public static int Rocket { get { return Instance._Rocket.IntValue; } }
        public static int Slingshot { get { return Instance._Slingshot.IntValue; } }
        public static int StarGem { get { return Instance._StarGem.IntValue; } }
        public static int SwapOneOkay { get { return Instance._SwapOneOkay.IntValue; } }
        public static int Swappable { get { return Instance._Swappable.IntValue; } }
        /// <summary>
        /// The four Takes… entries each read their own field. Reading one tells nothing about the
        /// others.
        /// </summary>
        public static int TakesDetonationDamage { get { return Instance._TakesDetonationDamage.IntValue; } }
        public static int TakesDetonationProxDamage { get { return Instance._TakesDetonationProxDamage.IntValue; } }
        public static int TakesMatchDamage { get { return Instance._TakesMatchDamage.IntValue; } }
        public static int TakesMatchProxDamage { get { return Instance._TakesMatchProxDamage.IntValue; } }
        public static int Wall { get { return Instance._Wall.IntValue; } }
        public static int White { get { return Instance._White.IntValue; } }
        public static int Yellow { get { return Instance._Yellow.IntValue; } }

        /// <summary>
        /// Object view of the same fields. Each d-prefixed property returns the Descriptor stored
        /// under the name used by the int property above. For example, dRed.IntValue and Red yield
        /// the same number, because both read _Red on the same Instance.
        /// </summary>
        public static Descriptor dAccordion { get { return Instance._Accordion; } }
        public static Descriptor dAlchemy { get { return Instance._Alchemy; } }
        public static Descriptor dAllowsMatchlessSwaps { get { return Instance._AllowsMatchlessSwaps; } }
        public static Descriptor dAllowsMatchlessSwapsMove { get { return Instance._AllowsMatchlessSwapsMove; } }
        public static Descriptor dBaseGem { get { return Instance._BaseGem; } }
        public static Descriptor dBlocksDamage { get { return Instance._BlocksDamage; } }
        public static Descriptor dBlocksMatches { get { return Instance._BlocksMatches; } }
        public static Descriptor dBlue { get { return Instance._Blue; } }
        public static Descriptor dBomb { get { return Instance._Bomb; } }
        public static Descriptor dButtercup { get { return Instance._Buttercup; } }
        public static Descriptor dButterfly { get { return Instance._Butterfly; } }
        public static Descriptor dCage { get { return Instance._Cage; } }
        public static Descriptor dCannon { get { return Instance._Cannon; } }
        public static Descriptor dCocoon { get { return Instance._Cocoon; } }
        public static Descriptor dCollectionEvent { get { return Instance._CollectionEvent; } }
        public static Descriptor dCrafting { get { return Instance._Crafting; } }
        public static Descriptor dCraftingBlue { get { return Instance._CraftingBlue; } }
        public static Descriptor dCraftingGreen { get { return Instance._CraftingGreen; } }
        public static Descriptor dCraftingOrange { get { return Instance._CraftingOrange; } }
        public static Descriptor dCraftingPurple { get { return Instance._CraftingPurple; } }
        public static Descriptor dCraftingRed { get { return Instance._CraftingRed; } }
        public static Descriptor dCraftingWhite { get { return Instance._CraftingWhite; } }
        public static Descriptor dCraftingYellow { get { return Instance._CraftingYellow; } }
        public static Descriptor dCrystal { get { return Instance._Crystal; } }
        public static Descriptor dDarkCube { get { return Instance._DarkCube; } }
        public static Descriptor dDeadButterfly { get { return Instance._DeadButterfly; } }
        public static Descriptor dDestroysCell { get { return Instance._DestroysCell; } }
        public static Descriptor dDiagonalDetonator { get { return Instance._DiagonalDetonator; } }
        public static Descriptor dDirt { get { return Instance._Dirt; } }
        public static Descriptor dExplodedBomb { get { return Instance._ExplodedBomb; } }
        public static Descriptor dFlameGem { get { return Instance._FlameGem; } }
        public static Descriptor dFreezeAllowsSwaps { get { return Instance._FreezeAllowsSwaps; } }
        public static Descriptor dFreezesGems { get { return Instance._FreezesGems; } }
        public static Descriptor dFuse { get { return Instance._Fuse; } }
        public static Descriptor dGlass { get { return Instance._Glass; } }
        public static Descriptor dGlassBlue { get { return Instance._GlassBlue; } }
        public static Descriptor dGlassGreen { get { return Instance._GlassGreen; } }
        public static Descriptor dGlassPurple { get { return Instance._GlassPurple; } }
        public static Descriptor dGlassRed { get { return Instance._GlassRed; } }
        public static Descriptor dGlassWhite { get { return Instance._GlassWhite; } }
        public static Descriptor dGlassYellow { get { return Instance._GlassYellow; } }
        public static Descriptor dGoal { get { return Instance._Goal; } }
        public static Descriptor dGoalToggle { get { return Instance._GoalToggle; } }
        public static Descriptor dGreen { get { return Instance._Green; } }
        public static Descriptor dHyperCube { get { return Instance._HyperCube; } }
        public static Descriptor dLitRocket { get { return Instance._LitRocket; } }
        public static Descriptor dMoustache { get { return Instance._Moustache; } }
        /// <summary>
        /// dNone hands back the None descriptor object, so callers can compare by object as well as
        /// by the int from None.
        /// </summary>
        public static Descriptor dNone { get { return Instance._None; } }
        public static Descriptor dOrange { get { return Instance._Orange; } }
        public static Descriptor dPocket { get { return Instance._Pocket; } }
        public static Descriptor dPreventGemFill { get { return Instance._PreventGemFill; } }
        public static Descriptor dPromotionGem { get { return Instance._PromotionGem; } }
        public static Descriptor dPurple { get { return Instance._Purple; } }
        public static Descriptor dRaindeerDamage { get { return Instance._RaindeerDamage; } }
        public static Descriptor dRed { get { return Instance._Red; } }
        public static Descriptor dRocket { get { return Instance._Rocket; } }
        public static Descriptor dSlingshot { get { return Instance._Slingshot; } }
        public static Descriptor dStarGem { get { return Instance._StarGem; } }
        public static Descriptor dSwapOneOkay { get { return Instance._SwapOneOkay; } }
        public static Descriptor dSwappable { get { return Instance._Swappable; } }
        public static Descriptor dTakesDetonationDamage { get { return Instance._TakesDetonationDamage; } }
        public static Descriptor dTakesDetonationProxDamage { get { return Instance._TakesDetonationProxDamage; } }
        public static Descriptor dTakesMatchDamage { get { return Instance._TakesMatchDamage; } }
        public static Descriptor dTakesMatchProxDamage { get { return Instance._TakesMatchProxDamage; } }
        public static Descriptor dWall { get { return Instance._Wall; } }
        public static Descriptor dWhite { get { return Instance._White; } }
        /// <summary>
        /// Last of the d-prefixed pairs. The int and object lists use the same names in the same
        /// alphabetical order, so a name missing from one list stands out against the other.
        /// </summary>
        public static Descriptor dYellow { get { return Instance._Yellow; } }

        #endregion Properties
        #region Members

        /// <summary>
        /// Backing fields, one per name, kept in the same alphabetical order as both property
        /// lists. Because they are readonly, ordinary C# code can assign them only during
        /// construction, so the values the static properties return do not change through normal
        /// assignment once the instance exists.
        /// </summary>
        readonly Descriptor _Accordion;
        readonly Descriptor _Alchemy;
        readonly Descriptor _AllowsMatchlessSwaps;
        readonly Descriptor _AllowsMatchlessSwapsMove;
        readonly Descriptor _BaseGem;
        readonly Descriptor _BlocksDamage;
        readonly Descriptor _BlocksMatches;
        readonly Descriptor _Blue;
        readonly Descriptor _Bomb;
        readonly Descriptor _Buttercup;
        readonly Descriptor _Butterfly;
        readonly Descriptor _Cage;
        readonly Descriptor _Cannon;
        readonly Descriptor _Cocoon;
        readonly Descriptor _CollectionEvent;
        readonly Descriptor _Crafting;
        readonly Descriptor _CraftingBlue;
        readonly Descriptor _CraftingGreen;
        readonly Descriptor _CraftingOrange;
        readonly Descriptor _CraftingPurple;
        readonly Descriptor _CraftingRed;
        readonly Descriptor _CraftingWhite;
        readonly Descriptor _CraftingYellow;
        readonly Descriptor _Crystal;
        readonly Descriptor _DarkCube;
        readonly Descriptor _DeadButterfly;
        readonly Descriptor _DestroysCell;
        readonly Descriptor _DiagonalDetonator;
        readonly Descriptor _Dirt;
        readonly Descriptor _ExplodedBomb;
        readonly Descriptor _FlameGem;
        readonly Descriptor _FreezeAllowsSwaps;
        readonly Descriptor _FreezesGems;
        readonly Descriptor _Fuse;
        readonly Descriptor _Glass;
        readonly Descriptor _GlassBlue;
        readonly Descriptor _GlassGreen;
        readonly Descriptor _GlassPurple;
        readonly Descriptor _GlassRed;
        readonly Descriptor _GlassWhite;
        readonly Descriptor _GlassYellow;
        readonly Descriptor _Goal;
        readonly Descriptor _GoalToggle;
        readonly Descriptor _Green;
        readonly Descriptor _HyperCube;
        readonly Descriptor _LitRocket;
        readonly Descriptor _Moustache;
        readonly Descriptor _None;
        readonly Descriptor _Orange;
        readonly Descriptor _Pocket;
        readonly Descriptor _PreventGemFill;
        readonly Descriptor _PromotionGem;
        readonly Descriptor _Purple;
        readonly Descriptor _RaindeerDamage;
        readonly Descriptor _Red;
        readonly Descriptor _Rocket;
        readonly Descriptor _Slingshot;
        readonly Descriptor _StarGem;
        readonly Descriptor _SwapOneOkay;
        readonly Descriptor _Swappable;
        readonly Descriptor _TakesDetonationDamage;
        readonly Descriptor _TakesDetonationProxDamage;
        readonly Descriptor _TakesMatchDamage;
        readonly Descriptor _TakesMatchProxDamage;
        readonly Descriptor _Wall;
        readonly Descriptor _White;
        /// <summary>
        /// Adding a name means adding a field here plus an int property and a d-prefixed property
        /// with matching names. A property that points at a misspelled field will not compile, but
        /// a field with no properties is simply unreachable by name from outside this class.
        /// </summary>
        readonly Descriptor _Yellow;

        #endregion Members
    }
}
