/*
 * Stores one CharmDescription per charm in private readonly instance fields, and exposes each one
 * through a public static read-only property. Every static getter takes the inherited static
 * Instance and reads the matching field from that object, so callers never create or hold a
 * StaticCharmList themselves. The class passes itself as the first type argument of
 * GenericContentMap, and CharmDescription, the third argument, is the type of every field. No code
 * in this class writes the fields: the constructor is empty and no field has an initializer.
 * Whatever a getter returns therefore depends on what is done to the object behind Instance
 * outside this class's own code.
 */
namespace Bejeweled
{
    /// <summary>
    /// Sealed, so no subclass can add charms or shadow these members; every extension has to happen
    /// in this class. Instance is used by all getters but is not declared here, so it is inherited
    /// from GenericContentMap. The getters read private fields through it, which only works because
    /// the object it yields is of this class's own type.
    /// </summary>
    public sealed class StaticCharmList : Bejeweled.Content.GenericContentMap<StaticCharmList, CharmList, CharmDescription>
    {
        /// <summary>
        /// Public, parameterless and empty, so any code can create an instance, and creation runs
        /// no logic. A new instance holds the default value of CharmDescription in every charm
        /// field, because nothing here assigns one. Any other state comes from the base
        /// constructor, which runs implicitly before this empty body.
        /// </summary>
        public StaticCharmList() { }
        
        /// <summary>
        /// Static readonly, so it is set once when the type is initialized and ordinary assignment
        /// cannot replace it afterwards. It is private, so only code inside this class can name it
        /// directly. It belongs to the type rather than to any instance, so every StaticCharmList
        /// shares the single value.
        /// </summary>
        static readonly string ResourceFile = "AllCharms_List";

        /// <summary>
        /// These names start with two underscores because their public properties already need one.
        /// A C# identifier may not begin with a digit, so the property is _4thofJuly_1_bbq and its
        /// backing field adds the class's usual extra underscore to become __4thofJuly_1_bbq.
        /// Searching for the property name without its underscores will not find either member.
        /// </summary>
        readonly CharmDescription __4thofJuly_1_bbq;
        readonly CharmDescription __4thofJuly_2_unclesam;
        readonly CharmDescription __4thofJuly_3_stars;
        readonly CharmDescription __4thofJuly_4_bunting;
        readonly CharmDescription __4thofJuly_5_rocket;
        readonly CharmDescription __4thofJuly_6_flag;
        /// <summary>
        /// The s2 fields are separate declarations from the first six, so __4thofJuly_s2_4_stars
        /// and __4thofJuly_4_stars can hold different values. Nothing in the class relates them
        /// beyond the shared start of their names.
        /// </summary>
        readonly CharmDescription __4thofJuly_s2_1_lawnchair;
        readonly CharmDescription __4thofJuly_s2_2_sixpack;
        readonly CharmDescription __4thofJuly_s2_3_visor;
        readonly CharmDescription __4thofJuly_s2_4_stars;
        readonly CharmDescription __4thofJuly_s2_5_stripes;
        readonly CharmDescription __4thofJuly_s2_6_eagle;
        /// <summary>
        /// From here on, each field name is its property name with one underscore in front; for
        /// example, the property accoutrements_2_lipstick reads _accoutrements_2_lipstick. A field
        /// renamed without its getter being edited stops the class compiling, which keeps each pair
        /// in step.
        /// </summary>
        readonly CharmDescription _accoutrements_1_painting_fingernail;
        readonly CharmDescription _accoutrements_2_lipstick;
        readonly CharmDescription _accoutrements_3_car_keys;
        readonly CharmDescription _accoutrements_4_fancy_purse;
        readonly CharmDescription _accoutrements_5_compact_mirror;
        readonly CharmDescription _accoutrements_6_umbrella;
        /// <summary>
        /// The achiever fields carry no digit, unlike most families, so their names fix no order.
        /// No member of the class indexes, sorts or counts them anyway, and each is reached only by
        /// its own identifier.
        /// </summary>
        readonly CharmDescription _achiever_bronze;
        readonly CharmDescription _achiever_gold;
        readonly CharmDescription _achiever_ribbon;
        readonly CharmDescription _achiever_silver;
        readonly CharmDescription _achiever_star;
        readonly CharmDescription _achiever_trophy;
        /// <summary>
        /// Because the fields are readonly, a statement such as _actions_3_walk = something
        /// compiles only inside a constructor or field initializer of StaticCharmList. Anywhere
        /// else, including the static getters below, the compiler rejects it, so the getters can
        /// only read.
        /// </summary>
        readonly CharmDescription _actions_1_dancer;
        readonly CharmDescription _actions_2_swimmer;
        readonly CharmDescription _actions_3_walk;
        readonly CharmDescription _actions_4_crawl;
        readonly CharmDescription _actions_5_run;
        readonly CharmDescription _actions_6_jumpingjack;
        /// <summary>
        /// Omitting an access modifier makes this and every other field in the class private, as
        /// the C# default for class members. Code outside the class can reach
        /// _animalsdomestic_1_cat only through the static property animalsdomestic_1_cat.
        /// </summary>
        readonly CharmDescription _animalsdomestic_1_cat;
        readonly CharmDescription _animalsdomestic_2_dog;
        readonly CharmDescription _animalsdomestic_3_mouse;
        readonly CharmDescription _animalsdomestic_4_rabbit;
        readonly CharmDescription _animalsdomestic_5_fish;
        readonly CharmDescription _animalsdomestic_6_hamster;
        /// <summary>
        /// Six fields numbered 1 to 6 is the most common family shape here. The digits are only
        /// characters in the identifiers, and no member parses them. Inside this class, a seventh
        /// sea entry would need just a new field and a matching static getter.
        /// </summary>
        readonly CharmDescription _animalsea_1_whale;
        readonly CharmDescription _animalsea_2_shark;
        readonly CharmDescription _animalsea_3_octopus;
        readonly CharmDescription _animalsea_4_squid;
        readonly CharmDescription _animalsea_5_jellyfish;
        readonly CharmDescription _animalsea_6_dolphin;
        /// <summary>
        /// Each field starts with the default value of CharmDescription when an instance is
        /// created, and the constructor changes none of them. A read through animalsfarm_3_pig
        /// before anything else writes the field therefore yields that default.
        /// </summary>
        readonly CharmDescription _animalsfarm_1_cow;
        readonly CharmDescription _animalsfarm_2_horse;
        readonly CharmDescription _animalsfarm_3_pig;
        readonly CharmDescription _animalsfarm_4_chicken;
        readonly CharmDescription _animalsfarm_5_sheep;
        readonly CharmDescription _animalsfarm_6_chickhatching;
        /// <summary>
        /// The compiler matches identifiers exactly and case-sensitively, so callers must use each
        /// name character for character as declared, such as animalsmyth_3_pheonix. A renamed field
        /// or property changes the public surface for every caller that uses the old identifier.
        /// </summary>
        readonly CharmDescription _animalsmyth_1_cerberus;
        readonly CharmDescription _animalsmyth_2_unicorn;
        readonly CharmDescription _animalsmyth_3_pheonix;
        readonly CharmDescription _animalsmyth_4_pegasus;
        readonly CharmDescription _animalsmyth_5_griffin;
        readonly CharmDescription _animalsmyth_6_dragon;
        /// <summary>
        /// The animals_bugs and animal_zoo fields use different separators and plurals from
        /// animalsdomestic and animalsea. Each identifier stands alone: the class keeps no
        /// grouping, list or shared parent that ties the animal families together.
        /// </summary>
        readonly CharmDescription _animals_bugs_1_spider;
        readonly CharmDescription _animals_bugs_2_caterpillar;
        readonly CharmDescription _animals_bugs_3_butterfly;
        readonly CharmDescription _animals_bugs_4_snail;
        readonly CharmDescription _animals_bugs_5_ladybug;
        readonly CharmDescription _animals_bugs_6_ant;
        readonly CharmDescription _animal_zoo_1_monkey;
        readonly CharmDescription _animal_zoo_2_lion;
        readonly CharmDescription _animal_zoo_3_tiger;
        readonly CharmDescription _animal_zoo_4_panda;
        readonly CharmDescription _animal_zoo_5_giraffe;
        readonly CharmDescription _animal_zoo_6_elephant;
        /// <summary>
        /// Every field is an instance member, while its accessor is static. The value therefore
        /// belongs to whichever object Instance yields, not to the type, and two separate
        /// StaticCharmList objects each carry their own copy of every field.
        /// </summary>
        readonly CharmDescription _appreciation_1_heartboxofchocolates;
        readonly CharmDescription _appreciation_2_giftbox;
        readonly CharmDescription _appreciation_3_loveletter;
        readonly CharmDescription _appreciation_4_bouquet;
        readonly CharmDescription _appreciation_5_thankyou;
        readonly CharmDescription _appreciation_6_kisslips;
        /// <summary>
        /// Underscores between words, as in _artscrafts_1_hole_puncher, are ordinary identifier
        /// characters. Some families join words, such as heartboxofchocolates, and others separate
        /// them. Code that builds a name by concatenation must follow each entry's own spelling.
        /// </summary>
        readonly CharmDescription _artscrafts_1_hole_puncher;
        readonly CharmDescription _artscrafts_2_stamp;
        readonly CharmDescription _artscrafts_3_beads;
        readonly CharmDescription _artscrafts_4_colored_papers;
        readonly CharmDescription _artscrafts_5_glue;
        readonly CharmDescription _artscrafts_6_scissors;
        readonly CharmDescription _baking_1_muffin_pan;
        readonly CharmDescription _baking_2_oven;
        readonly CharmDescription _baking_3_oven_mit;
        readonly CharmDescription _baking_4_cookie_sheet;
        readonly CharmDescription _baking_5_mixer;
        readonly CharmDescription _baking_6_loaf_of_bread;
        /// <summary>
        /// The baseball fields, like every family, come in a matching run of static properties
        /// further down. Adding a field without a property leaves it unreachable from outside the
        /// class, because it is private. Adding a property without a field does not compile.
        /// </summary>
        readonly CharmDescription _baseball_1_baseballdiamond;
        readonly CharmDescription _baseball_2_hat;
        readonly CharmDescription _baseball_3_battinghelmet;
        readonly CharmDescription _baseball_4_catchershelmet;
        readonly CharmDescription _baseball_5_baseballjersey;
        readonly CharmDescription _baseball_6_gloveandball;
        readonly CharmDescription _basketball_1_halfcourt;
        readonly CharmDescription _basketball_2_jersey;
        readonly CharmDescription _basketball_3_shorts;
        readonly CharmDescription _basketball_4_shoes;
        readonly CharmDescription _basketball_5_backboard_hoop;
        readonly CharmDescription _basketball_6_ball_through_net;
        /// <summary>
        /// The bling fields have no digits, like the achiever, dessert and fruit families. Their
        /// properties (bling_castle through bling_tiara) are accessed by name only, since the class
        /// offers no enumeration over charms.
        /// </summary>
        readonly CharmDescription _bling_castle;
        readonly CharmDescription _bling_crown;
        readonly CharmDescription _bling_gem;
        readonly CharmDescription _bling_scepter;
        readonly CharmDescription _bling_throne;
        readonly CharmDescription _bling_tiara;
        readonly CharmDescription _breakfast_1_toast;
        readonly CharmDescription _breakfast_2_donut;
        readonly CharmDescription _breakfast_3_egg;
        readonly CharmDescription _breakfast_4_coffee;
        readonly CharmDescription _breakfast_5_bacon;
        readonly CharmDescription _breakfast_6_pancake;
        readonly CharmDescription _brunch_1_waffles;
        readonly CharmDescription _brunch_2_bloodymary;
        readonly CharmDescription _brunch_3_eggsbenedict;
        readonly CharmDescription _brunch_4_muffin;
        readonly CharmDescription _brunch_5_croissant;
        /// <summary>
        /// The trailing _1 is part of this one identifier and does not index a list or array.
        /// _brunch_6_mimosa_1 is read and written exactly like its neighbours without a suffix.
        /// </summary>
        readonly CharmDescription _brunch_6_mimosa_1;
        readonly CharmDescription _candy_1_lollipop;
        readonly CharmDescription _candy_2_peppermint;
        readonly CharmDescription _candy_3_candy_bar_with_bite;
        readonly CharmDescription _candy_4_jelly_beans;
        readonly CharmDescription _candy_5_gum_drops;
        readonly CharmDescription _candy_6_gumballs_in_machine;
        /// <summary>
        /// The catthings fields are distinct from the cat fields that follow even though both names
        /// start with cat. Each is its own member, and a search on the prefix cat_ will not match
        /// catthings_ because of the underscore position.
        /// </summary>
        readonly CharmDescription _catthings_1_yarn;
        readonly CharmDescription _catthings_2_purr;
        readonly CharmDescription _catthings_3_meow;
        readonly CharmDescription _catthings_4_catfood;
        readonly CharmDescription _catthings_5_toymouse;
        readonly CharmDescription _catthings_6_purplecat;
        /// <summary>
        /// The cat fields with two digit groups cover groups 2 through 7, six each, giving 36
        /// fields. Six cat fields without digits follow them. The digits are names only, and no
        /// code here turns a group or position number into a field.
        /// </summary>
        readonly CharmDescription _cat_2_1_glasses;
        readonly CharmDescription _cat_2_2_sunglasses;
        readonly CharmDescription _cat_2_3_zippermouth;
        readonly CharmDescription _cat_2_4_surgicalmask;
        readonly CharmDescription _cat_2_5_moneymouth;
        /// <summary>
        /// The trailing _2 on _cat_2_6_heart_eyes_2 and on _cat_3_6_silly_wink_2 is plain
        /// identifier text. Both properties, cat_2_6_heart_eyes_2 and cat_3_6_silly_wink_2, keep
        /// that suffix, and callers must too.
        /// </summary>
        readonly CharmDescription _cat_2_6_heart_eyes_2;
        readonly CharmDescription _cat_3_1_kissingheart;
        readonly CharmDescription _cat_3_2_blush;
        readonly CharmDescription _cat_3_3_halo;
        readonly CharmDescription _cat_3_4_wink;
        readonly CharmDescription _cat_3_5_yum;
        readonly CharmDescription _cat_3_6_silly_wink_2;
        readonly CharmDescription _cat_4_1_sob;
        readonly CharmDescription _cat_4_2_cry;
        readonly CharmDescription _cat_4_3_joy;
        readonly CharmDescription _cat_4_4_sweat_drop;
        readonly CharmDescription _cat_4_5_cold_sweat;
        readonly CharmDescription _cat_4_6_sweat_smile;
        readonly CharmDescription _cat_5_1_neutral;
        readonly CharmDescription _cat_5_2_unamused;
        readonly CharmDescription _cat_5_3_thinking;
        readonly CharmDescription _cat_5_4_eyeroll;
        readonly CharmDescription _cat_5_5_smirk;
        readonly CharmDescription _cat_5_6_confused;
        readonly CharmDescription _cat_6_1_triumph;
        readonly CharmDescription _cat_6_2_confounded;
        readonly CharmDescription _cat_6_3_tiredface;
        readonly CharmDescription _cat_6_4_rage;
        readonly CharmDescription _cat_6_5_persevere;
        readonly CharmDescription _cat_6_6_sleeping;
        readonly CharmDescription _cat_7_1_pensive;
        readonly CharmDescription _cat_7_2_headbandage;
        readonly CharmDescription _cat_7_3_thermometer;
        readonly CharmDescription _cat_7_4_flushed;
        readonly CharmDescription _cat_7_5_expressionless;
        readonly CharmDescription _cat_7_6_sleepy;
        /// <summary>
        /// These six cat moods use the same six words as the unnumbered crow fields and the llama
        /// fields: angry, happy, neutral, sad, scared and surprised. Each is still a separate
        /// field, and the class maps no mood of one creature onto another's.
        /// </summary>
        readonly CharmDescription _cat_angry;
        readonly CharmDescription _cat_happy;
        readonly CharmDescription _cat_neutral;
        readonly CharmDescription _cat_sad;
        readonly CharmDescription _cat_scared;
        readonly CharmDescription _cat_surprised;
        readonly CharmDescription _celebration_1_popchampagne;
        readonly CharmDescription _celebration_2_balloons;
        readonly CharmDescription _celebration_3_party_horn;
        readonly CharmDescription _celebration_4_streamers;
        readonly CharmDescription _celebration_5_firework;
        /// <summary>
        /// The capital W makes _celebration_6_Weddingbells and its property
        /// celebration_6_Weddingbells differ from an all-lowercase spelling. In C# that spelling
        /// would be a different identifier and would not compile against this class.
        /// </summary>
        readonly CharmDescription _celebration_6_Weddingbells;
        readonly CharmDescription _characters_1_wizard;
        readonly CharmDescription _characters_2_pirate;
        readonly CharmDescription _characters_3_astronaut;
        readonly CharmDescription _characters_4_ninja;
        readonly CharmDescription _characters_5_viking;
        readonly CharmDescription _characters_6_knight;
        readonly CharmDescription _christmas_1_tree;
        readonly CharmDescription _christmas_2_wreath;
        readonly CharmDescription _christmas_3_christmaslights;
        readonly CharmDescription _christmas_4_present;
        readonly CharmDescription _christmas_5_stocking;
        readonly CharmDescription _christmas_6_santaclaus;
        readonly CharmDescription _clothes_1_blouse;
        readonly CharmDescription _clothes_2_shirt;
        readonly CharmDescription _clothes_3_jeans;
        readonly CharmDescription _clothes_4_hoodie;
        readonly CharmDescription _clothes_5_dress;
        readonly CharmDescription _clothes_6_shirt_tie;
        /// <summary>
        /// The concepts fields, like all others, are declared without initializers. Their values
        /// can only be the default at construction, or whatever is written afterwards by means
        /// other than ordinary C# assignment, which readonly forbids outside constructors.
        /// </summary>
        readonly CharmDescription _concepts_1_death;
        readonly CharmDescription _concepts_2_recycling;
        readonly CharmDescription _concepts_3_trash;
        readonly CharmDescription _concepts_4_stopsign;
        readonly CharmDescription _concepts_5_checkmark;
        readonly CharmDescription _concepts_6_clock;
        /// <summary>
        /// _constellations_1_2_blazingsteed and _constellations_1_3_raindeer share words with
        /// _crafting_3_4_blazing_steed and _crafting_3_3_raindeer, but they are four independent
        /// fields. Nothing here makes the matching pairs return the same value.
        /// </summary>
        readonly CharmDescription _constellations_1_2_blazingsteed;
        readonly CharmDescription _constellations_1_3_raindeer;
        readonly CharmDescription _constellations_1_4_wildbull;
        readonly CharmDescription _constellations_1_5_phoenix;
        readonly CharmDescription _constellations_1_6_wolf;
        /// <summary>
        /// The x in this name is a letter, not a number, so this field does not fit the digit
        /// pattern of its neighbours. It is still declared, stored and exposed exactly like them,
        /// through constellations_1_x_star_placeholder.
        /// </summary>
        readonly CharmDescription _constellations_1_x_star_placeholder;
        readonly CharmDescription _conversation_1_eye;
        readonly CharmDescription _conversation_2_heart;
        readonly CharmDescription _conversation_3_star;
        readonly CharmDescription _conversation_4_knot;
        readonly CharmDescription _conversation_5_rock;
        /// <summary>
        /// The _ref suffix, also found on _halloween2_6_cauldron_ref, is plain identifier text. The
        /// field is an ordinary readonly CharmDescription and not a reference to another field.
        /// </summary>
        readonly CharmDescription _conversation_6_screw_ref;
        readonly CharmDescription _cooking_1_frying_pan;
        readonly CharmDescription _cooking_2_stove;
        readonly CharmDescription _cooking_3_spatula;
        readonly CharmDescription _cooking_4_pot_of_water;
        readonly CharmDescription _cooking_5_salt_and_pepper;
        readonly CharmDescription _cooking_6_knife_chopping;
        /// <summary>
        /// Two fields in this family share the digit 5: _crafting1_5_blue_SG and
        /// _crafting1_5_purple_SG. The compiler only needs whole identifiers to differ, so both
        /// exist side by side, each with its own static property.
        /// </summary>
        readonly CharmDescription _crafting1_1_orange_SG;
        readonly CharmDescription _crafting1_2_white_SG;
        readonly CharmDescription _crafting1_3_red_SG;
        readonly CharmDescription _crafting1_4_yellow_SG;
        readonly CharmDescription _crafting1_5_blue_SG;
        readonly CharmDescription _crafting1_5_purple_SG;
        /// <summary>
        /// crafting_3 puts an underscore before its digit, while crafting1 does not. Both forms are
        /// valid identifiers, and a caller has to spell each family the way it is declared.
        /// </summary>
        readonly CharmDescription _crafting_3_1_mystery_gem;
        readonly CharmDescription _crafting_3_2_earthquake;
        readonly CharmDescription _crafting_3_3_raindeer;
        readonly CharmDescription _crafting_3_4_blazing_steed;
        readonly CharmDescription _crafting_3_5_positive_thinking;
        readonly CharmDescription _crafting_3_6_scroll;
        /// <summary>
        /// The crow fields with two digit groups cover groups 2, 3, 6 and 7, six each, giving 24
        /// fields, and six unnumbered moods follow. These are separate from the cat fields with the
        /// same words: _crow_6_4_rage and _cat_6_4_rage are two members.
        /// </summary>
        readonly CharmDescription _crow_2_1_glasses_nerd;
        readonly CharmDescription _crow_2_2_sunglasses;
        readonly CharmDescription _crow_2_3_zippermouth;
        readonly CharmDescription _crow_2_4_surgicalmask;
        readonly CharmDescription _crow_2_5_moneymouth;
        readonly CharmDescription _crow_2_6_heart_eyes;
        readonly CharmDescription _crow_3_1_kissing_heart;
        readonly CharmDescription _crow_3_2_blush;
        readonly CharmDescription _crow_3_3_halo;
        readonly CharmDescription _crow_3_4_wink;
        readonly CharmDescription _crow_3_5_yum;
        readonly CharmDescription _crow_3_6_sillywink;
        readonly CharmDescription _crow_6_1_triumph;
        readonly CharmDescription _crow_6_2_confounded;
        readonly CharmDescription _crow_6_3_tired_face;
        readonly CharmDescription _crow_6_4_rage;
        readonly CharmDescription _crow_6_5_persevere;
        readonly CharmDescription _crow_6_6_sleeping;
        readonly CharmDescription _crow_7_1_pensive;
        readonly CharmDescription _crow_7_2_head_bandage;
        readonly CharmDescription _crow_7_3_thermometer;
        readonly CharmDescription _crow_7_4_flushed;
        readonly CharmDescription _crow_7_5_expressionless;
        readonly CharmDescription _crow_7_6_sleepy;
        /// <summary>
        /// The unnumbered crow moods mirror the unnumbered cat moods in spelling after the prefix.
        /// Only the prefix decides which field a caller gets, so crow_sad and cat_sad can return
        /// different values.
        /// </summary>
        readonly CharmDescription _crow_angry;
        readonly CharmDescription _crow_happy;
        readonly CharmDescription _crow_neutral;
        readonly CharmDescription _crow_sad;
        readonly CharmDescription _crow_scared;
        readonly CharmDescription _crow_surprised;
        /// <summary>
        /// The cubed fields are numbered 1 through 6. Their names run words together without
        /// separators, as in _cubed_1_hypercube and _cubed_5_abccube.
        /// </summary>
        readonly CharmDescription _cubed_1_hypercube;
        readonly CharmDescription _cubed_2_sugarcube;
        readonly CharmDescription _cubed_3_puzzlecube;
        readonly CharmDescription _cubed_4_cubicle;
        readonly CharmDescription _cubed_5_abccube;
        readonly CharmDescription _cubed_6_icecube;
        /// <summary>
        /// The dessert fields have no digits. The property for each is dessert_ followed by the
        /// same word, such as dessert_pie for _dessert_pie.
        /// </summary>
        readonly CharmDescription _dessert_cakeslice;
        readonly CharmDescription _dessert_cookie;
        readonly CharmDescription _dessert_cupcakewithcandle;
        readonly CharmDescription _dessert_icecream;
        readonly CharmDescription _dessert_pie;
        readonly CharmDescription _dessert_popsicle;
        readonly CharmDescription _dining_1_table;
        readonly CharmDescription _dining_2_place_setting;
        readonly CharmDescription _dining_3_menu;
        readonly CharmDescription _dining_4_folded_napkin;
        readonly CharmDescription _dining_5_wine_glass;
        readonly CharmDescription _dining_6_pouring_wine;
        /// <summary>
        /// _easter_1_easter_egg and _holidays_2_easteregg both mention an Easter egg, but they are
        /// distinct fields with no link in this class. Changing one leaves the other untouched.
        /// </summary>
        readonly CharmDescription _easter_1_easter_egg;
        readonly CharmDescription _easter_2_plastic_egg;
        readonly CharmDescription _easter_3_easter_basket;
        readonly CharmDescription _easter_4_chocolate_egg;
        readonly CharmDescription _easter_5_chocolate_buny;
        readonly CharmDescription _easter_6_easter_bunny;
        /// <summary>
        /// The emote fields mix capital and lower-case E: four use _Emotes_, two use _emotes_, and
        /// _Emotes_6_steam_cloud is declared alongside _emotes_6_dizzyswirl. C# is case-sensitive,
        /// so the two sixes are different identifiers and both compile. That gives this family
        /// seven fields rather than six.
        /// </summary>
        readonly CharmDescription _Emotes_1_sleep_Zs;
        readonly CharmDescription _Emotes_2_thought_bubble;
        readonly CharmDescription _Emotes_3_anger_burst;
        readonly CharmDescription _Emotes_4_tears;
        readonly CharmDescription _emotes_5_lightbulb;
        readonly CharmDescription _emotes_6_dizzyswirl;
        readonly CharmDescription _Emotes_6_steam_cloud;
        /// <summary>
        /// The eyes fields come in three digit groups of six, 18 in all. The first digit group and
        /// position are only text in each name, for example _eyes_2_4_dead_eyes. The class offers
        /// no lookup by those numbers.
        /// </summary>
        readonly CharmDescription _eyes_1_1_one_eye;
        readonly CharmDescription _eyes_1_2_one_eye_with_eyelashes;
        readonly CharmDescription _eyes_1_3_two_eyes_with_eyelashes;
        readonly CharmDescription _eyes_1_4_two_sleepy_eyes_with_eyelashes;
        readonly CharmDescription _eyes_1_5_crossed_eyes;
        readonly CharmDescription _eyes_1_6_heart_eyes;
        readonly CharmDescription _eyes_2_1_sleepy_eyes;
        readonly CharmDescription _eyes_2_2_scared_eyes;
        readonly CharmDescription _eyes_2_3_sad_eyes;
        readonly CharmDescription _eyes_2_4_dead_eyes;
        readonly CharmDescription _eyes_2_5_angry_eyes;
        readonly CharmDescription _eyes_2_6_eye_roll;
        readonly CharmDescription _eyes_3_1_eyes_left;
        readonly CharmDescription _eyes_3_2_eyes_right;
        readonly CharmDescription _eyes_3_3_sneaky_eyes_left;
        readonly CharmDescription _eyes_3_4_sneaky_eyes_right;
        readonly CharmDescription _eyes_3_5_eyes_with_glasses;
        readonly CharmDescription _eyes_3_6_crazy_eyes;
        /// <summary>
        /// _Face_1_eyes starts with a capital F while the other face fields use lower case. Its
        /// property is Face_1_eyes, and face_1_eyes would not resolve to any member of this class.
        /// </summary>
        readonly CharmDescription _Face_1_eyes;
        readonly CharmDescription _face_2_ear;
        readonly CharmDescription _face_3_nose;
        readonly CharmDescription _face_4_tongue;
        readonly CharmDescription _face_5_lips;
        readonly CharmDescription _face_6_eye_wink;
        /// <summary>
        /// Five fall fields are lower case, while _Fall_Cornucopia capitalises both words. Its
        /// public name is therefore Fall_Cornucopia, exactly as written here.
        /// </summary>
        readonly CharmDescription _fall_acorn;
        readonly CharmDescription _fall_apples;
        readonly CharmDescription _fall_butternut;
        readonly CharmDescription _fall_cider;
        readonly CharmDescription _fall_corn;
        readonly CharmDescription _Fall_Cornucopia;
        readonly CharmDescription _family_1_woman;
        readonly CharmDescription _family_2_man;
        readonly CharmDescription _family_3_girl;
        readonly CharmDescription _family_4_boy;
        readonly CharmDescription _family_5_baby;
        readonly CharmDescription _family_6_house_with_heart;
        readonly CharmDescription _farming_1_tractor;
        readonly CharmDescription _farming_2_wheelbarrow;
        readonly CharmDescription _farming_3_barn;
        readonly CharmDescription _farming_4_corn_stalk;
        readonly CharmDescription _farming_5_hay_bale;
        readonly CharmDescription _farming_6_weather_vane;
        readonly CharmDescription _fast_food_1_pizza;
        readonly CharmDescription _fast_food_2_corn_dog;
        readonly CharmDescription _fast_food_3_hot_dog;
        readonly CharmDescription _fast_food_4_burger;
        readonly CharmDescription _fast_food_5_fries;
        readonly CharmDescription _fast_food_6_taco;
        readonly CharmDescription _flora_1_rose;
        readonly CharmDescription _flora_2_daisy;
        readonly CharmDescription _flora_3_tulip;
        readonly CharmDescription _flora_4_grass;
        readonly CharmDescription _flora_5_tree;
        readonly CharmDescription _flora_6_falling_leaves;
        /// <summary>
        /// The football family here is distinct from _sports_1_1_football and
        /// _thanksgiving_6_footballontv. Three unrelated fields mention football, and each is read
        /// through its own property.
        /// </summary>
        readonly CharmDescription _football_1_field;
        readonly CharmDescription _football_2_goalpost;
        readonly CharmDescription _football_3_helmet;
        readonly CharmDescription _football_4_jersey;
        readonly CharmDescription _football_5_sportsdrinkbucket;
        readonly CharmDescription _football_6_referee;
        readonly CharmDescription _fruit_applewithbite;
        readonly CharmDescription _fruit_banana;
        readonly CharmDescription _fruit_orange;
        readonly CharmDescription _fruit_peach;
        readonly CharmDescription _fruit_pineapple;
        readonly CharmDescription _fruit_strawberry;
        readonly CharmDescription _fx_1_sparkles;
        readonly CharmDescription _fx_2_explosion;
        readonly CharmDescription _fx_3_rainbow;
        readonly CharmDescription _fx_4_boom;
        readonly CharmDescription _fx_5_pow;
        readonly CharmDescription _fx_6_watersplash;
        /// <summary>
        /// _games_3_2_chess_pieces has an extra 2 inside the name, and _Games_6_smart_phone
        /// capitalises its family word. Both quirks carry over unchanged to the properties
        /// games_3_2_chess_pieces and Games_6_smart_phone.
        /// </summary>
        readonly CharmDescription _games_1_controller;
        readonly CharmDescription _games_2_cards;
        readonly CharmDescription _games_3_2_chess_pieces;
        readonly CharmDescription _games_4_laptop;
        readonly CharmDescription _games_5_dice;
        readonly CharmDescription _Games_6_smart_phone;
        /// <summary>
        /// The gardening fields come in two digit groups of six, 12 in all. Group 1 and group 2 are
        /// separate runs, so _gardening_1_1_trowel and _gardening_2_1_rake share only their second
        /// digit.
        /// </summary>
        readonly CharmDescription _gardening_1_1_trowel;
        readonly CharmDescription _gardening_1_2_gloves;
        readonly CharmDescription _gardening_1_3_sunhat;
        readonly CharmDescription _gardening_1_4_pottedflower;
        readonly CharmDescription _gardening_1_5_seed_packet;
        readonly CharmDescription _gardening_1_6_wateringcan;
        readonly CharmDescription _gardening_2_1_rake;
        readonly CharmDescription _gardening_2_2_hoe;
        readonly CharmDescription _gardening_2_3_scythe;
        readonly CharmDescription _gardening_2_4_gardenhose;
        readonly CharmDescription _gardening_2_5_handfork;
        readonly CharmDescription _gardening_2_6_shears;
        /// <summary>
        /// The gems fields fall into five runs: plain (five fields), blue (two), flame (six), green
        /// (six) and star (five), which makes 24 fields. The colour or style word sits in a
        /// different position in each run, so callers must follow each run's own pattern.
        /// </summary>
        readonly CharmDescription _gems_1_white;
        readonly CharmDescription _gems_2_red;
        readonly CharmDescription _gems_4_yellow;
        readonly CharmDescription _gems_5_purple;
        readonly CharmDescription _gems_6_orange;
        readonly CharmDescription _gems_blue_3_star_gem;
        readonly CharmDescription _gems_blue_6_sparkling;
        readonly CharmDescription _gems_flame_1_blue;
        readonly CharmDescription _gems_flame_2_orange;
        readonly CharmDescription _gems_flame_3_red;
        readonly CharmDescription _gems_flame_4_yellow;
        readonly CharmDescription _gems_flame_5_purple;
        readonly CharmDescription _gems_flame_6_white;
        readonly CharmDescription _gems_green_1_normal;
        readonly CharmDescription _gems_green_2_skygem;
        readonly CharmDescription _gems_green_3_flame;
        readonly CharmDescription _gems_green_4_star;
        readonly CharmDescription _gems_green_5_mustache;
        readonly CharmDescription _gems_green_6_butterfly;
        readonly CharmDescription _gems_star_1_purple;
        readonly CharmDescription _gems_star_2_white;
        readonly CharmDescription _gems_star_3_red;
        readonly CharmDescription _gems_star_4_yellow;
        readonly CharmDescription _gems_star_5_orange;
        readonly CharmDescription _graduation_1_cap;
        readonly CharmDescription _graduation_2_gown;
        readonly CharmDescription _graduation_3_diplomarolled;
        readonly CharmDescription _graduation_4_diplomaflat;
        readonly CharmDescription _graduation_5_collegebuilding;
        readonly CharmDescription _graduation_6_camera;
        /// <summary>
        /// halloween2 and halloween are two families with six fields each. halloween2 is declared
        /// first, and the digit is part of the family name rather than a group number.
        /// _halloween2_3_BOO keeps its capitals in the property halloween2_3_BOO.
        /// </summary>
        readonly CharmDescription _halloween2_1_frankenstein;
        readonly CharmDescription _halloween2_2_mummy;
        readonly CharmDescription _halloween2_3_BOO;
        readonly CharmDescription _halloween2_4_tombstone;
        readonly CharmDescription _halloween2_5_coffin;
        readonly CharmDescription _halloween2_6_cauldron_ref;
        readonly CharmDescription _halloween_1_black_cat;
        readonly CharmDescription _halloween_2_witch_hat;
        readonly CharmDescription _halloween_3_ghost;
        readonly CharmDescription _halloween_4_cady_corn;
        readonly CharmDescription _halloween_5_bat;
        readonly CharmDescription _halloween_6_pumpkin;
        /// <summary>
        /// The hands fields are two digit groups of six, followed by six unnumbered fields, 18 in
        /// all. The unnumbered ones, such as _hands_clap, have properties without digits too.
        /// </summary>
        readonly CharmDescription _hands_2_1_point_you;
        readonly CharmDescription _hands_2_2_writing;
        readonly CharmDescription _hands_2_3_thumbsdown;
        readonly CharmDescription _hands_2_4_micdrop;
        readonly CharmDescription _hands_2_5_index_finger_up;
        readonly CharmDescription _hands_2_6_punch;
        readonly CharmDescription _hands_3_1_point_up;
        readonly CharmDescription _hands_3_2_point_down;
        readonly CharmDescription _hands_3_3_point_right;
        readonly CharmDescription _hands_3_4_point_left;
        readonly CharmDescription _hands_3_5_open_hand;
        readonly CharmDescription _hands_3_6_wave;
        readonly CharmDescription _hands_clap;
        readonly CharmDescription _hands_highfive;
        readonly CharmDescription _hands_middlefinger;
        readonly CharmDescription _hands_okay;
        readonly CharmDescription _hands_peace;
        readonly CharmDescription _hands_thumbsup;
        readonly CharmDescription _hearts_1_arrow;
        readonly CharmDescription _hearts_2_broken;
        readonly CharmDescription _hearts_3_frozen;
        readonly CharmDescription _hearts_4_flaming;
        /// <summary>
        /// The 2 in _hearts_5_2hearts is identifier text after the position digit, so the property
        /// is hearts_5_2hearts. Likewise, _symbols_4_100 and _sports_2_3_8ball end in digits that
        /// index nothing.
        /// </summary>
        readonly CharmDescription _hearts_5_2hearts;
        readonly CharmDescription _hearts_6_beating;
        readonly CharmDescription _hockey_1_goaliemask;
        readonly CharmDescription _hockey_2_net;
        readonly CharmDescription _hockey_3_puck;
        readonly CharmDescription _hockey_4_helmet;
        readonly CharmDescription _hockey_5_sweater;
        readonly CharmDescription _hockey_6_goallamp;
        /// <summary>
        /// The holidays fields hold one entry each for several occasions that also have families of
        /// their own, such as easter, halloween and thanksgiving. They are separate members and
        /// share no value with those families through this class.
        /// </summary>
        readonly CharmDescription _holidays_1_snowman;
        readonly CharmDescription _holidays_2_easteregg;
        readonly CharmDescription _holidays_3_valentines;
        readonly CharmDescription _holidays_4_shamrock;
        readonly CharmDescription _holidays_5_turkey;
        readonly CharmDescription _holidays_6_halloween;
        readonly CharmDescription _home_1_sofa;
        readonly CharmDescription _home_2_lamp;
        readonly CharmDescription _home_3_rug;
        readonly CharmDescription _home_4_coffee_table;
        readonly CharmDescription _home_5_house_plant;
        readonly CharmDescription _home_6_recliner;
        readonly CharmDescription _jobs_1_police;
        readonly CharmDescription _jobs_2_firefighter;
        readonly CharmDescription _jobs_3_soldier;
        readonly CharmDescription _jobs_4_doctor;
        readonly CharmDescription _jobs_5_trucker;
        readonly CharmDescription _jobs_6_artist;
        readonly CharmDescription _library_1_bookshelf;
        readonly CharmDescription _library_2_thick_book;
        readonly CharmDescription _library_3_paperback_book;
        readonly CharmDescription _library_4_open_book;
        readonly CharmDescription _library_5_library_card;
        readonly CharmDescription _library_6_pencil_writing_on;
        /// <summary>
        /// The llama fields use a two-digit-group layout with a single group, 1. Their six mood
        /// words match the unnumbered cat and crow moods, but the digits make llama names follow
        /// the numbered form, as in llama_1_4_surprised.
        /// </summary>
        readonly CharmDescription _llama_1_1_neutral;
        readonly CharmDescription _llama_1_2_sad;
        readonly CharmDescription _llama_1_3_scared;
        readonly CharmDescription _llama_1_4_surprised;
        readonly CharmDescription _llama_1_5_angry;
        readonly CharmDescription _llama_1_6_happy;
        /// <summary>
        /// map1 joins its digit to the family word, like crafting1 and halloween2. Its properties
        /// keep that form, for example map1_6_shooting_star.
        /// </summary>
        readonly CharmDescription _map1_1_purple_mountain;
        readonly CharmDescription _map1_2_cloud;
        readonly CharmDescription _map1_3_desert_cliffs;
        readonly CharmDescription _map1_4_snow_hills;
        readonly CharmDescription _map1_5_tree;
        readonly CharmDescription _map1_6_shooting_star;
        readonly CharmDescription _movies_1_popcorn;
        readonly CharmDescription _movies_2_film_video_camera;
        readonly CharmDescription _movies_3_TV;
        readonly CharmDescription _movies_4_film_reel;
        /// <summary>
        /// _movies_5_3D_glasses and _movies_3_TV mix upper-case letters and digits after the
        /// position number. Their properties repeat them exactly, since identifiers are
        /// case-sensitive.
        /// </summary>
        readonly CharmDescription _movies_5_3D_glasses;
        readonly CharmDescription _movies_6_film_clapper;
        readonly CharmDescription _music_1_headphones;
        readonly CharmDescription _music_2_piano_keys;
        readonly CharmDescription _music_3_ballet_shoes;
        readonly CharmDescription _music_4_microphone;
        readonly CharmDescription _music_5_boombox;
        readonly CharmDescription _music_6_notes;
        /// <summary>
        /// The 21 in mustbe21 belongs to the family word, not to a position. The position digit
        /// follows it, as in _mustbe21_4_sunrise.
        /// </summary>
        readonly CharmDescription _mustbe21_1_beer;
        readonly CharmDescription _mustbe21_2_coconut;
        readonly CharmDescription _mustbe21_3_martini;
        readonly CharmDescription _mustbe21_4_sunrise;
        readonly CharmDescription _mustbe21_5_whiterussian;
        readonly CharmDescription _mustbe21_6_flameshot_glass;
        readonly CharmDescription _nautical_1_anchor;
        readonly CharmDescription _nautical_2_waves;
        readonly CharmDescription _nautical_3_ship_wheel;
        readonly CharmDescription _nautical_4_lighthouse;
        readonly CharmDescription _nautical_5_life_preserver;
        readonly CharmDescription _nautical_6_ship;
        /// <summary>
        /// In _new_years_1_clock_at_11_59 the 11 and 59 are identifier text. Nothing in the class
        /// reads them as a time, and the property new_years_1_clock_at_11_59 spells them the same
        /// way.
        /// </summary>
        readonly CharmDescription _new_years_1_clock_at_11_59;
        readonly CharmDescription _new_years_2_noisemaker;
        readonly CharmDescription _new_years_3_time_square_ball;
        readonly CharmDescription _new_years_4_party_hat;
        readonly CharmDescription _new_years_5_mask;
        readonly CharmDescription _new_years_6_champagneglasses;
        readonly CharmDescription _office_1_clipboard;
        readonly CharmDescription _office_2_pencil_sharpener;
        readonly CharmDescription _office_3_paper_clip;
        readonly CharmDescription _office_4_alligator_clip;
        readonly CharmDescription _office_5_push_pin;
        readonly CharmDescription _office_6_tape_dispenser;
        readonly CharmDescription _outdoors_1_tent;
        readonly CharmDescription _outdoors_2_fishing;
        readonly CharmDescription _outdoors_3_canoe;
        readonly CharmDescription _outdoors_4_mountainbike;
        readonly CharmDescription _outdoors_5_sleepingbag;
        readonly CharmDescription _outdoors_6_campfire;
        readonly CharmDescription _playing_cards_1_diamond;
        readonly CharmDescription _playing_cards_2_heart;
        readonly CharmDescription _playing_cards_3_club;
        readonly CharmDescription _playing_cards_4_spade;
        readonly CharmDescription _playing_cards_5_poker_chips;
        readonly CharmDescription _playing_cards_6_joker;
        /// <summary>
        /// _Poop_3_Blue is the only field in this family with capitals, and its property is
        /// Poop_3_Blue. The other five stay lower case.
        /// </summary>
        readonly CharmDescription _poop_1_normal;
        readonly CharmDescription _poop_2_happy;
        readonly CharmDescription _Poop_3_Blue;
        readonly CharmDescription _poop_4_rainbow;
        readonly CharmDescription _poop_5_wings;
        readonly CharmDescription _poop_6_gold;
        readonly CharmDescription _relaxation_1_pillow_blanket;
        readonly CharmDescription _relaxation_2_slippers;
        readonly CharmDescription _relaxation_3_candle;
        readonly CharmDescription _relaxation_4_bubble_bath;
        readonly CharmDescription _relaxation_5_fireplace;
        readonly CharmDescription _relaxation_6_hot_hocolate;
        readonly CharmDescription _school_1_schoolhouse;
        readonly CharmDescription _school_2_notebook;
        readonly CharmDescription _school_3_pencil;
        readonly CharmDescription _school_4_backpack;
        readonly CharmDescription _school_5_books;
        readonly CharmDescription _school_6_globe;
        /// <summary>
        /// The shopping family has 12 fields. Six are single-digit entries, and six carry a second
        /// digit group 2. _shopping_2_purse and _shopping_2_1_price_tag are different identifiers,
        /// although both begin with shopping_2.
        /// </summary>
        readonly CharmDescription _shopping_1_shoppingbag;
        readonly CharmDescription _shopping_2_1_price_tag;
        readonly CharmDescription _shopping_2_2_dress_on_hanger;
        readonly CharmDescription _shopping_2_3_shoe_box;
        readonly CharmDescription _shopping_2_4_plastic_shopping_bag;
        readonly CharmDescription _shopping_2_5_paper_shopping_bag;
        readonly CharmDescription _shopping_2_6_shopping_cart;
        readonly CharmDescription _shopping_2_purse;
        readonly CharmDescription _shopping_3_creditcard;
        readonly CharmDescription _shopping_4_dollarbill;
        readonly CharmDescription _shopping_5_cashregister;
        readonly CharmDescription _shopping_6_walletandmoney;
        readonly CharmDescription _soccer_1_goal;
        readonly CharmDescription _soccer_2_jersey;
        readonly CharmDescription _soccer_3_shorts;
        readonly CharmDescription _soccer_4_shin_guards;
        readonly CharmDescription _soccer_5_shoes;
        readonly CharmDescription _soccer_6_goalie_gloves;
        readonly CharmDescription _softdrink_1_bubbletea;
        readonly CharmDescription _softdrink_2_slushie;
        readonly CharmDescription _softdrink_3_chocolatemilk;
        readonly CharmDescription _softdrink_4_icedtea;
        readonly CharmDescription _softdrink_5_soda;
        readonly CharmDescription _softdrink_6_juicebox;
        /// <summary>
        /// The sports fields come in two digit groups of six, 12 in all. They are distinct from the
        /// per-sport families such as basketball and hockey, so sports_1_5_hockey and hockey_3_puck
        /// are separate members.
        /// </summary>
        readonly CharmDescription _sports_1_1_football;
        readonly CharmDescription _sports_1_2_golf;
        readonly CharmDescription _sports_1_3_basketball;
        readonly CharmDescription _sports_1_4_soccer;
        readonly CharmDescription _sports_1_5_hockey;
        readonly CharmDescription _sports_1_6_baseball;
        readonly CharmDescription _sports_2_1_tennis;
        readonly CharmDescription _sports_2_2_volleyball;
        readonly CharmDescription _sports_2_3_8ball;
        readonly CharmDescription _sports_2_4_bowling;
        readonly CharmDescription _sports_2_5_wiffleball;
        readonly CharmDescription _sports_2_6_pingpong;
        readonly CharmDescription _summer_1_sunglasses;
        readonly CharmDescription _summer_2_bikini;
        readonly CharmDescription _summer_3_trunks;
        readonly CharmDescription _summer_4_inflatableduckring;
        readonly CharmDescription _summer_5_beachumbrella;
        readonly CharmDescription _summer_6_beachball;
        readonly CharmDescription _sushi_1_sake;
        readonly CharmDescription _sushi_2_sashimi;
        readonly CharmDescription _sushi_3_roll;
        readonly CharmDescription _sushi_4_tuna;
        readonly CharmDescription _sushi_5_wasabi;
        readonly CharmDescription _sushi_6_miso_bowl;
        /// <summary>
        /// The symbols fields are numbered 1 to 6 like most families. Each name after the digit is
        /// plain identifier text, so _symbols_4_100 is the field behind symbols_4_100 and carries
        /// no numeric value of its own.
        /// </summary>
        readonly CharmDescription _symbols_1_wtf;
        readonly CharmDescription _symbols_2_questionmark;
        readonly CharmDescription _symbols_3_cancel;
        readonly CharmDescription _symbols_4_100;
        readonly CharmDescription _symbols_5_exclamation;
        readonly CharmDescription _symbols_6_flame;
        /// <summary>
        /// The capital N in _taqueria_3_beerNlime and _taqueria_6_chipsNsalsa is part of each
        /// identifier. The properties taqueria_3_beerNlime and taqueria_6_chipsNsalsa keep it.
        /// </summary>
        readonly CharmDescription _taqueria_1_burrito;
        readonly CharmDescription _taqueria_2_guacamole;
        readonly CharmDescription _taqueria_3_beerNlime;
        readonly CharmDescription _taqueria_4_margaritas;
        readonly CharmDescription _taqueria_5_enchiladas;
        readonly CharmDescription _taqueria_6_chipsNsalsa;
        readonly CharmDescription _thanksgiving_1_pilgrimhat;
        readonly CharmDescription _thanksgiving_2_gravyboat;
        readonly CharmDescription _thanksgiving_3_turkeyleg;
        readonly CharmDescription _thanksgiving_4_roastturkey;
        readonly CharmDescription _thanksgiving_5_pumpkinpie;
        readonly CharmDescription _thanksgiving_6_footballontv;
        /// <summary>
        /// The transportation fields form two digit groups of six. _transportation_2_6_rocket is a
        /// separate member from _4thofJuly_5_rocket, which is spelled with two leading underscores,
        /// and the class links the two in no way.
        /// </summary>
        readonly CharmDescription _transportation_1_1_car;
        readonly CharmDescription _transportation_1_2_truck;
        readonly CharmDescription _transportation_1_3_bus;
        readonly CharmDescription _transportation_1_4_train;
        readonly CharmDescription _transportation_1_5_plane;
        readonly CharmDescription _transportation_1_6_helicopter;
        readonly CharmDescription _transportation_2_1_streetcar;
        readonly CharmDescription _transportation_2_2_sailboat;
        readonly CharmDescription _transportation_2_3_motorcycle;
        readonly CharmDescription _transportation_2_4_scooter;
        readonly CharmDescription _transportation_2_5_suv;
        readonly CharmDescription _transportation_2_6_rocket;
        readonly CharmDescription _wealth_1_diamondring;
        readonly CharmDescription _wealth_2_goldbars;
        readonly CharmDescription _wealth_3_monocle;
        readonly CharmDescription _wealth_4_tophat;
        readonly CharmDescription _wealth_5_moneystack;
        readonly CharmDescription _wealth_6_moneybag;
        /// <summary>
        /// The weather family declares five fields, numbered 1 through 5, rather than six. Each has
        /// one matching static property, weather_1_clouds through weather_5_snow.
        /// </summary>
        readonly CharmDescription _weather_1_clouds;
        readonly CharmDescription _weather_2_rain;
        readonly CharmDescription _weather_3_partlycloudy;
        readonly CharmDescription _weather_4_thunder;
        readonly CharmDescription _weather_5_snow;
        /// <summary>
        /// workout and work are separate families despite the shared prefix. _workout_1_dumbbell
        /// and _work_1_briefcase each have their own property, and a prefix search for work finds
        /// both families.
        /// </summary>
        readonly CharmDescription _workout_1_dumbbell;
        readonly CharmDescription _workout_2_barbell;
        readonly CharmDescription _workout_3_runningshoe;
        readonly CharmDescription _workout_4_treadmill;
        readonly CharmDescription _workout_5_jumprope;
        readonly CharmDescription _workout_6_bicycle;
        readonly CharmDescription _work_1_briefcase;
        readonly CharmDescription _work_2_file_folder;
        readonly CharmDescription _work_3_chart;
        readonly CharmDescription _work_4_hard_hat;
        readonly CharmDescription _work_5_lunchbox;
        readonly CharmDescription _work_6_stapler;
        /// <summary>
        /// The zodiac fields come in two digit groups of six, 12 in all. As elsewhere, the group
        /// and position digits are names only, and no member of the class maps a number to a sign.
        /// </summary>
        readonly CharmDescription _zodiac_1_1_aries;
        readonly CharmDescription _zodiac_1_2_taurus;
        readonly CharmDescription _zodiac_1_3_gemini;
        readonly CharmDescription _zodiac_1_4_cancer;
        readonly CharmDescription _zodiac_1_5_leo;
        readonly CharmDescription _zodiac_1_6_virgo;
        readonly CharmDescription _zodiac_2_1_libra;
        readonly CharmDescription _zodiac_2_2_scorpio;
        readonly CharmDescription _zodiac_2_3_sagittarius;
        readonly CharmDescription _zodiac_2_4_capricorn;
        readonly CharmDescription _zodiac_2_5_aquarius;
        /// <summary>
        /// This is the last field. The declarations give 666 fields, and the static properties
        /// below pair with them one to one. A field added here needs a matching property below, or
        /// outside code cannot reach it.
        /// </summary>
        readonly CharmDescription _zodiac_2_6_pisces;

        #region Static access to members
        
        /// <summary>
        /// Being static, this property is read as StaticCharmList._4thofJuly_1_bbq with no instance
        /// in hand. It keeps one leading underscore because a C# name cannot start with 4. It has
        /// only a get accessor, so assigning to it does not compile.
        /// </summary>
        public static CharmDescription _4thofJuly_1_bbq
        {
            // Instance is evaluated afresh on every call, and the getter caches nothing. If
            // Instance later yields a different object, later reads see that object's field. If
            // Instance yields null, reading the field throws NullReferenceException.
            get { return Instance.__4thofJuly_1_bbq; }
        }
        public static CharmDescription _4thofJuly_2_unclesam
        {
            get { return Instance.__4thofJuly_2_unclesam; }
        }
        public static CharmDescription _4thofJuly_3_stars
        {
            get { return Instance.__4thofJuly_3_stars; }
        }
        public static CharmDescription _4thofJuly_4_bunting
        {
            get { return Instance.__4thofJuly_4_bunting; }
        }
        public static CharmDescription _4thofJuly_5_rocket
        {
            get { return Instance.__4thofJuly_5_rocket; }
        }
        public static CharmDescription _4thofJuly_6_flag
        {
            get { return Instance.__4thofJuly_6_flag; }
        }
        /// <summary>
        /// The s2 properties follow the same two-underscore rule as the first six: public
        /// _4thofJuly_s2_1_lawnchair reads private __4thofJuly_s2_1_lawnchair.
        /// </summary>
        public static CharmDescription _4thofJuly_s2_1_lawnchair
        {
            get { return Instance.__4thofJuly_s2_1_lawnchair; }
        }
        public static CharmDescription _4thofJuly_s2_2_sixpack
        {
            get { return Instance.__4thofJuly_s2_2_sixpack; }
        }
        public static CharmDescription _4thofJuly_s2_3_visor
        {
            get { return Instance.__4thofJuly_s2_3_visor; }
        }
        public static CharmDescription _4thofJuly_s2_4_stars
        {
            get { return Instance.__4thofJuly_s2_4_stars; }
        }
        public static CharmDescription _4thofJuly_s2_5_stripes
        {
            get { return Instance.__4thofJuly_s2_5_stripes; }
        }
        public static CharmDescription _4thofJuly_s2_6_eagle
        {
            get { return Instance.__4thofJuly_s2_6_eagle; }
        }
        /// <summary>
        /// From this property on, public names start with a letter, so no leading underscore is
        /// needed. Each property is its field's name minus one underscore, for example
        /// accoutrements_1_painting_fingernail for _accoutrements_1_painting_fingernail.
        /// </summary>
        public static CharmDescription accoutrements_1_painting_fingernail
        {
            // The getter returns the field's current value as is and does not inspect it. A
            // default value left in the field passes straight to the caller, so any check for it
            // belongs at the call site.
            get { return Instance._accoutrements_1_painting_fingernail; }
        }
        public static CharmDescription accoutrements_2_lipstick
        {
            get { return Instance._accoutrements_2_lipstick; }
        }
        public static CharmDescription accoutrements_3_car_keys
        {
            get { return Instance._accoutrements_3_car_keys; }
        }
        public static CharmDescription accoutrements_4_fancy_purse
        {
            get { return Instance._accoutrements_4_fancy_purse; }
        }
        public static CharmDescription accoutrements_5_compact_mirror
        {
            get { return Instance._accoutrements_5_compact_mirror; }
        }
        public static CharmDescription accoutrements_6_umbrella
        {
            get { return Instance._accoutrements_6_umbrella; }
        }
        /// <summary>
        /// The class adds no ranking, equality or ordering between charms. Comparing achiever_gold
        /// with achiever_silver compares only whatever the two fields hold, using
        /// CharmDescription's own rules.
        /// </summary>
        public static CharmDescription achiever_bronze
        {
            get { return Instance._achiever_bronze; }
        }
        public static CharmDescription achiever_gold
        {
            get { return Instance._achiever_gold; }
        }
        public static CharmDescription achiever_ribbon
        {
            get { return Instance._achiever_ribbon; }
        }
        public static CharmDescription achiever_silver
        {
            get { return Instance._achiever_silver; }
        }
        public static CharmDescription achiever_star
        {
            get { return Instance._achiever_star; }
        }
        public static CharmDescription achiever_trophy
        {
            get { return Instance._achiever_trophy; }
        }
        public static CharmDescription actions_1_dancer
        {
            get { return Instance._actions_1_dancer; }
        }
        public static CharmDescription actions_2_swimmer
        {
            get { return Instance._actions_2_swimmer; }
        }
        public static CharmDescription actions_3_walk
        {
            get { return Instance._actions_3_walk; }
        }
        public static CharmDescription actions_4_crawl
        {
            get { return Instance._actions_4_crawl; }
        }
        public static CharmDescription actions_5_run
        {
            get { return Instance._actions_5_run; }
        }
        public static CharmDescription actions_6_jumpingjack
        {
            get { return Instance._actions_6_jumpingjack; }
        }
        /// <summary>
        /// The properties follow the same family-by-family order as the fields. The pair for
        /// animalsdomestic_4_rabbit therefore sits at the same relative place in both lists, and
        /// keeping that order when adding a charm makes the lists easy to check against each other.
        /// </summary>
        public static CharmDescription animalsdomestic_1_cat
        {
            get { return Instance._animalsdomestic_1_cat; }
        }
        public static CharmDescription animalsdomestic_2_dog
        {
            get { return Instance._animalsdomestic_2_dog; }
        }
        public static CharmDescription animalsdomestic_3_mouse
        {
            get { return Instance._animalsdomestic_3_mouse; }
        }
        public static CharmDescription animalsdomestic_4_rabbit
        {
            get { return Instance._animalsdomestic_4_rabbit; }
        }
        public static CharmDescription animalsdomestic_5_fish
        {
            get { return Instance._animalsdomestic_5_fish; }
        }
        public static CharmDescription animalsdomestic_6_hamster
        {
            get { return Instance._animalsdomestic_6_hamster; }
        }
        public static CharmDescription animalsea_1_whale
        {
            get { return Instance._animalsea_1_whale; }
        }
        public static CharmDescription animalsea_2_shark
        {
            get { return Instance._animalsea_2_shark; }
        }
        public static CharmDescription animalsea_3_octopus
        {
            get { return Instance._animalsea_3_octopus; }
        }
        public static CharmDescription animalsea_4_squid
        {
            get { return Instance._animalsea_4_squid; }
        }
        public static CharmDescription animalsea_5_jellyfish
        {
            get { return Instance._animalsea_5_jellyfish; }
        }
        public static CharmDescription animalsea_6_dolphin
        {
            get { return Instance._animalsea_6_dolphin; }
        }
        public static CharmDescription animalsfarm_1_cow
        {
            get { return Instance._animalsfarm_1_cow; }
        }
        public static CharmDescription animalsfarm_2_horse
        {
            get { return Instance._animalsfarm_2_horse; }
        }
        public static CharmDescription animalsfarm_3_pig
        {
            get { return Instance._animalsfarm_3_pig; }
        }
        public static CharmDescription animalsfarm_4_chicken
        {
            get { return Instance._animalsfarm_4_chicken; }
        }
        public static CharmDescription animalsfarm_5_sheep
        {
            get { return Instance._animalsfarm_5_sheep; }
        }
        public static CharmDescription animalsfarm_6_chickhatching
        {
            get { return Instance._animalsfarm_6_chickhatching; }
        }
        public static CharmDescription animalsmyth_1_cerberus
        {
            get { return Instance._animalsmyth_1_cerberus; }
        }
        public static CharmDescription animalsmyth_2_unicorn
        {
            get { return Instance._animalsmyth_2_unicorn; }
        }
        /// <summary>
        /// The property name repeats the field's spelling minus the underscore. Callers must write
        /// animalsmyth_3_pheonix exactly, and constellations_1_5_phoenix is a different member with
        /// its own field.
        /// </summary>
        public static CharmDescription animalsmyth_3_pheonix
        {
            get { return Instance._animalsmyth_3_pheonix; }
        }
        public static CharmDescription animalsmyth_4_pegasus
        {
            get { return Instance._animalsmyth_4_pegasus; }
        }
        public static CharmDescription animalsmyth_5_griffin
        {
            get { return Instance._animalsmyth_5_griffin; }
        }
        public static CharmDescription animalsmyth_6_dragon
        {
            get { return Instance._animalsmyth_6_dragon; }
        }
        public static CharmDescription animals_bugs_1_spider
        {
            get { return Instance._animals_bugs_1_spider; }
        }
        public static CharmDescription animals_bugs_2_caterpillar
        {
            get { return Instance._animals_bugs_2_caterpillar; }
        }
        public static CharmDescription animals_bugs_3_butterfly
        {
            get { return Instance._animals_bugs_3_butterfly; }
        }
        public static CharmDescription animals_bugs_4_snail
        {
            get { return Instance._animals_bugs_4_snail; }
        }
        public static CharmDescription animals_bugs_5_ladybug
        {
            get { return Instance._animals_bugs_5_ladybug; }
        }
        public static CharmDescription animals_bugs_6_ant
        {
            get { return Instance._animals_bugs_6_ant; }
        }
        public static CharmDescription animal_zoo_1_monkey
        {
            get { return Instance._animal_zoo_1_monkey; }
        }
        public static CharmDescription animal_zoo_2_lion
        {
            get { return Instance._animal_zoo_2_lion; }
        }
        public static CharmDescription animal_zoo_3_tiger
        {
            get { return Instance._animal_zoo_3_tiger; }
        }
        public static CharmDescription animal_zoo_4_panda
        {
            get { return Instance._animal_zoo_4_panda; }
        }
        public static CharmDescription animal_zoo_5_giraffe
        {
            get { return Instance._animal_zoo_5_giraffe; }
        }
        public static CharmDescription animal_zoo_6_elephant
        {
            get { return Instance._animal_zoo_6_elephant; }
        }
        public static CharmDescription appreciation_1_heartboxofchocolates
        {
            get { return Instance._appreciation_1_heartboxofchocolates; }
        }
        public static CharmDescription appreciation_2_giftbox
        {
            get { return Instance._appreciation_2_giftbox; }
        }
        public static CharmDescription appreciation_3_loveletter
        {
            get { return Instance._appreciation_3_loveletter; }
        }
        public static CharmDescription appreciation_4_bouquet
        {
            get { return Instance._appreciation_4_bouquet; }
        }
        public static CharmDescription appreciation_5_thankyou
        {
            get { return Instance._appreciation_5_thankyou; }
        }
        public static CharmDescription appreciation_6_kisslips
        {
            get { return Instance._appreciation_6_kisslips; }
        }
        public static CharmDescription artscrafts_1_hole_puncher
        {
            get { return Instance._artscrafts_1_hole_puncher; }
        }
        public static CharmDescription artscrafts_2_stamp
        {
            get { return Instance._artscrafts_2_stamp; }
        }
        public static CharmDescription artscrafts_3_beads
        {
            get { return Instance._artscrafts_3_beads; }
        }
        public static CharmDescription artscrafts_4_colored_papers
        {
            get { return Instance._artscrafts_4_colored_papers; }
        }
        public static CharmDescription artscrafts_5_glue
        {
            get { return Instance._artscrafts_5_glue; }
        }
        public static CharmDescription artscrafts_6_scissors
        {
            get { return Instance._artscrafts_6_scissors; }
        }
        public static CharmDescription baking_1_muffin_pan
        {
            get { return Instance._baking_1_muffin_pan; }
        }
        public static CharmDescription baking_2_oven
        {
            get { return Instance._baking_2_oven; }
        }
        public static CharmDescription baking_3_oven_mit
        {
            get { return Instance._baking_3_oven_mit; }
        }
        public static CharmDescription baking_4_cookie_sheet
        {
            get { return Instance._baking_4_cookie_sheet; }
        }
        public static CharmDescription baking_5_mixer
        {
            get { return Instance._baking_5_mixer; }
        }
        public static CharmDescription baking_6_loaf_of_bread
        {
            get { return Instance._baking_6_loaf_of_bread; }
        }
        public static CharmDescription baseball_1_baseballdiamond
        {
            get { return Instance._baseball_1_baseballdiamond; }
        }
        public static CharmDescription baseball_2_hat
        {
            get { return Instance._baseball_2_hat; }
        }
        public static CharmDescription baseball_3_battinghelmet
        {
            get { return Instance._baseball_3_battinghelmet; }
        }
        public static CharmDescription baseball_4_catchershelmet
        {
            get { return Instance._baseball_4_catchershelmet; }
        }
        public static CharmDescription baseball_5_baseballjersey
        {
            get { return Instance._baseball_5_baseballjersey; }
        }
        public static CharmDescription baseball_6_gloveandball
        {
            get { return Instance._baseball_6_gloveandball; }
        }
        public static CharmDescription basketball_1_halfcourt
        {
            get { return Instance._basketball_1_halfcourt; }
        }
        public static CharmDescription basketball_2_jersey
        {
            get { return Instance._basketball_2_jersey; }
        }
        public static CharmDescription basketball_3_shorts
        {
            get { return Instance._basketball_3_shorts; }
        }
        public static CharmDescription basketball_4_shoes
        {
            get { return Instance._basketball_4_shoes; }
        }
        public static CharmDescription basketball_5_backboard_hoop
        {
            get { return Instance._basketball_5_backboard_hoop; }
        }
        public static CharmDescription basketball_6_ball_through_net
        {
            get { return Instance._basketball_6_ball_through_net; }
        }
        /// <summary>
        /// The bling properties have no digits, matching their fields. Each is read only by its
        /// name, because the class offers no index, collection or enumeration over its charms.
        /// </summary>
        public static CharmDescription bling_castle
        {
            get { return Instance._bling_castle; }
        }
        public static CharmDescription bling_crown
        {
            get { return Instance._bling_crown; }
        }
        public static CharmDescription bling_gem
        {
            get { return Instance._bling_gem; }
        }
        public static CharmDescription bling_scepter
        {
            get { return Instance._bling_scepter; }
        }
        public static CharmDescription bling_throne
        {
            get { return Instance._bling_throne; }
        }
        public static CharmDescription bling_tiara
        {
            get { return Instance._bling_tiara; }
        }
        public static CharmDescription breakfast_1_toast
        {
            get { return Instance._breakfast_1_toast; }
        }
        public static CharmDescription breakfast_2_donut
        {
            get { return Instance._breakfast_2_donut; }
        }
        public static CharmDescription breakfast_3_egg
        {
            get { return Instance._breakfast_3_egg; }
        }
        public static CharmDescription breakfast_4_coffee
        {
            get { return Instance._breakfast_4_coffee; }
        }
        public static CharmDescription breakfast_5_bacon
        {
            get { return Instance._breakfast_5_bacon; }
        }
        public static CharmDescription breakfast_6_pancake
        {
            get { return Instance._breakfast_6_pancake; }
        }
        public static CharmDescription brunch_1_waffles
        {
            get { return Instance._brunch_1_waffles; }
        }
        public static CharmDescription brunch_2_bloodymary
        {
            get { return Instance._brunch_2_bloodymary; }
        }
        public static CharmDescription brunch_3_eggsbenedict
        {
            get { return Instance._brunch_3_eggsbenedict; }
        }
        public static CharmDescription brunch_4_muffin
        {
            get { return Instance._brunch_4_muffin; }
        }
        public static CharmDescription brunch_5_croissant
        {
            get { return Instance._brunch_5_croissant; }
        }
        /// <summary>
        /// The _1 suffix carries over from the field, so the public name is brunch_6_mimosa_1.
        /// Dropping it yields an identifier this class does not declare.
        /// </summary>
        public static CharmDescription brunch_6_mimosa_1
        {
            get { return Instance._brunch_6_mimosa_1; }
        }
        public static CharmDescription candy_1_lollipop
        {
            get { return Instance._candy_1_lollipop; }
        }
        public static CharmDescription candy_2_peppermint
        {
            get { return Instance._candy_2_peppermint; }
        }
        public static CharmDescription candy_3_candy_bar_with_bite
        {
            get { return Instance._candy_3_candy_bar_with_bite; }
        }
        public static CharmDescription candy_4_jelly_beans
        {
            get { return Instance._candy_4_jelly_beans; }
        }
        public static CharmDescription candy_5_gum_drops
        {
            get { return Instance._candy_5_gum_drops; }
        }
        public static CharmDescription candy_6_gumballs_in_machine
        {
            get { return Instance._candy_6_gumballs_in_machine; }
        }
        public static CharmDescription catthings_1_yarn
        {
            get { return Instance._catthings_1_yarn; }
        }
        public static CharmDescription catthings_2_purr
        {
            get { return Instance._catthings_2_purr; }
        }
        public static CharmDescription catthings_3_meow
        {
            get { return Instance._catthings_3_meow; }
        }
        public static CharmDescription catthings_4_catfood
        {
            get { return Instance._catthings_4_catfood; }
        }
        public static CharmDescription catthings_5_toymouse
        {
            get { return Instance._catthings_5_toymouse; }
        }
        public static CharmDescription catthings_6_purplecat
        {
            get { return Instance._catthings_6_purplecat; }
        }
        /// <summary>
        /// The numbered cat properties run from cat_2_1_glasses to cat_7_6_sleepy. None of them
        /// computes its result: each returns one fixed field of the object that Instance yields.
        /// </summary>
        public static CharmDescription cat_2_1_glasses
        {
            get { return Instance._cat_2_1_glasses; }
        }
        public static CharmDescription cat_2_2_sunglasses
        {
            get { return Instance._cat_2_2_sunglasses; }
        }
        public static CharmDescription cat_2_3_zippermouth
        {
            get { return Instance._cat_2_3_zippermouth; }
        }
        public static CharmDescription cat_2_4_surgicalmask
        {
            get { return Instance._cat_2_4_surgicalmask; }
        }
        public static CharmDescription cat_2_5_moneymouth
        {
            get { return Instance._cat_2_5_moneymouth; }
        }
        public static CharmDescription cat_2_6_heart_eyes_2
        {
            get { return Instance._cat_2_6_heart_eyes_2; }
        }
        public static CharmDescription cat_3_1_kissingheart
        {
            get { return Instance._cat_3_1_kissingheart; }
        }
        public static CharmDescription cat_3_2_blush
        {
            get { return Instance._cat_3_2_blush; }
        }
        public static CharmDescription cat_3_3_halo
        {
            get { return Instance._cat_3_3_halo; }
        }
        public static CharmDescription cat_3_4_wink
        {
            get { return Instance._cat_3_4_wink; }
        }
        public static CharmDescription cat_3_5_yum
        {
            get { return Instance._cat_3_5_yum; }
        }
        public static CharmDescription cat_3_6_silly_wink_2
        {
            get { return Instance._cat_3_6_silly_wink_2; }
        }
        public static CharmDescription cat_4_1_sob
        {
            get { return Instance._cat_4_1_sob; }
        }
        public static CharmDescription cat_4_2_cry
        {
            get { return Instance._cat_4_2_cry; }
        }
        public static CharmDescription cat_4_3_joy
        {
            get { return Instance._cat_4_3_joy; }
        }
        public static CharmDescription cat_4_4_sweat_drop
        {
            get { return Instance._cat_4_4_sweat_drop; }
        }
        public static CharmDescription cat_4_5_cold_sweat
        {
            get { return Instance._cat_4_5_cold_sweat; }
        }
        public static CharmDescription cat_4_6_sweat_smile
        {
            get { return Instance._cat_4_6_sweat_smile; }
        }
        public static CharmDescription cat_5_1_neutral
        {
            get { return Instance._cat_5_1_neutral; }
        }
        public static CharmDescription cat_5_2_unamused
        {
            get { return Instance._cat_5_2_unamused; }
        }
        public static CharmDescription cat_5_3_thinking
        {
            get { return Instance._cat_5_3_thinking; }
        }
        public static CharmDescription cat_5_4_eyeroll
        {
            get { return Instance._cat_5_4_eyeroll; }
        }
        public static CharmDescription cat_5_5_smirk
        {
            get { return Instance._cat_5_5_smirk; }
        }
        public static CharmDescription cat_5_6_confused
        {
            get { return Instance._cat_5_6_confused; }
        }
        public static CharmDescription cat_6_1_triumph
        {
            get { return Instance._cat_6_1_triumph; }
        }
        public static CharmDescription cat_6_2_confounded
        {
            get { return Instance._cat_6_2_confounded; }
        }
        public static CharmDescription cat_6_3_tiredface
        {
            get { return Instance._cat_6_3_tiredface; }
        }
        public static CharmDescription cat_6_4_rage
        {
            get { return Instance._cat_6_4_rage; }
        }
        public static CharmDescription cat_6_5_persevere
        {
            get { return Instance._cat_6_5_persevere; }
        }
        public static CharmDescription cat_6_6_sleeping
        {
            get { return Instance._cat_6_6_sleeping; }
        }
        public static CharmDescription cat_7_1_pensive
        {
            get { return Instance._cat_7_1_pensive; }
        }
        public static CharmDescription cat_7_2_headbandage
        {
            get { return Instance._cat_7_2_headbandage; }
        }
        public static CharmDescription cat_7_3_thermometer
        {
            get { return Instance._cat_7_3_thermometer; }
        }
        public static CharmDescription cat_7_4_flushed
        {
            get { return Instance._cat_7_4_flushed; }
        }
        public static CharmDescription cat_7_5_expressionless
        {
            get { return Instance._cat_7_5_expressionless; }
        }
        public static CharmDescription cat_7_6_sleepy
        {
            get { return Instance._cat_7_6_sleepy; }
        }
        /// <summary>
        /// The unnumbered cat moods start here. cat_angry reads _cat_angry, which is a different
        /// field from _cat_6_4_rage and from crow_angry's backing field.
        /// </summary>
        public static CharmDescription cat_angry
        {
            get { return Instance._cat_angry; }
        }
        public static CharmDescription cat_happy
        {
            get { return Instance._cat_happy; }
        }
        public static CharmDescription cat_neutral
        {
            get { return Instance._cat_neutral; }
        }
        public static CharmDescription cat_sad
        {
            get { return Instance._cat_sad; }
        }
        public static CharmDescription cat_scared
        {
            get { return Instance._cat_scared; }
        }
        public static CharmDescription cat_surprised
        {
            get { return Instance._cat_surprised; }
        }
        public static CharmDescription celebration_1_popchampagne
        {
            get { return Instance._celebration_1_popchampagne; }
        }
        public static CharmDescription celebration_2_balloons
        {
            get { return Instance._celebration_2_balloons; }
        }
        public static CharmDescription celebration_3_party_horn
        {
            get { return Instance._celebration_3_party_horn; }
        }
        public static CharmDescription celebration_4_streamers
        {
            get { return Instance._celebration_4_streamers; }
        }
        public static CharmDescription celebration_5_firework
        {
            get { return Instance._celebration_5_firework; }
        }
        public static CharmDescription celebration_6_Weddingbells
        {
            get { return Instance._celebration_6_Weddingbells; }
        }
        public static CharmDescription characters_1_wizard
        {
            get { return Instance._characters_1_wizard; }
        }
        public static CharmDescription characters_2_pirate
        {
            get { return Instance._characters_2_pirate; }
        }
        public static CharmDescription characters_3_astronaut
        {
            get { return Instance._characters_3_astronaut; }
        }
        public static CharmDescription characters_4_ninja
        {
            get { return Instance._characters_4_ninja; }
        }
        public static CharmDescription characters_5_viking
        {
            get { return Instance._characters_5_viking; }
        }
        public static CharmDescription characters_6_knight
        {
            get { return Instance._characters_6_knight; }
        }
        public static CharmDescription christmas_1_tree
        {
            get { return Instance._christmas_1_tree; }
        }
        public static CharmDescription christmas_2_wreath
        {
            get { return Instance._christmas_2_wreath; }
        }
        public static CharmDescription christmas_3_christmaslights
        {
            get { return Instance._christmas_3_christmaslights; }
        }
        public static CharmDescription christmas_4_present
        {
            get { return Instance._christmas_4_present; }
        }
        public static CharmDescription christmas_5_stocking
        {
            get { return Instance._christmas_5_stocking; }
        }
        public static CharmDescription christmas_6_santaclaus
        {
            get { return Instance._christmas_6_santaclaus; }
        }
        public static CharmDescription clothes_1_blouse
        {
            get { return Instance._clothes_1_blouse; }
        }
        public static CharmDescription clothes_2_shirt
        {
            get { return Instance._clothes_2_shirt; }
        }
        public static CharmDescription clothes_3_jeans
        {
            get { return Instance._clothes_3_jeans; }
        }
        public static CharmDescription clothes_4_hoodie
        {
            get { return Instance._clothes_4_hoodie; }
        }
        public static CharmDescription clothes_5_dress
        {
            get { return Instance._clothes_5_dress; }
        }
        public static CharmDescription clothes_6_shirt_tie
        {
            get { return Instance._clothes_6_shirt_tie; }
        }
        public static CharmDescription concepts_1_death
        {
            get { return Instance._concepts_1_death; }
        }
        public static CharmDescription concepts_2_recycling
        {
            get { return Instance._concepts_2_recycling; }
        }
        public static CharmDescription concepts_3_trash
        {
            get { return Instance._concepts_3_trash; }
        }
        public static CharmDescription concepts_4_stopsign
        {
            get { return Instance._concepts_4_stopsign; }
        }
        public static CharmDescription concepts_5_checkmark
        {
            get { return Instance._concepts_5_checkmark; }
        }
        public static CharmDescription concepts_6_clock
        {
            get { return Instance._concepts_6_clock; }
        }
        /// <summary>
        /// The constellation getters return their own fields. They do not fall back to the crafting
        /// fields of the same theme, so constellations_1_3_raindeer and crafting_3_3_raindeer can
        /// differ.
        /// </summary>
        public static CharmDescription constellations_1_2_blazingsteed
        {
            get { return Instance._constellations_1_2_blazingsteed; }
        }
        public static CharmDescription constellations_1_3_raindeer
        {
            get { return Instance._constellations_1_3_raindeer; }
        }
        public static CharmDescription constellations_1_4_wildbull
        {
            get { return Instance._constellations_1_4_wildbull; }
        }
        public static CharmDescription constellations_1_5_phoenix
        {
            get { return Instance._constellations_1_5_phoenix; }
        }
        public static CharmDescription constellations_1_6_wolf
        {
            get { return Instance._constellations_1_6_wolf; }
        }
        /// <summary>
        /// This getter behaves like every other. It returns _constellations_1_x_star_placeholder
        /// from the object Instance yields, and the x in the name has no special handling.
        /// </summary>
        public static CharmDescription constellations_1_x_star_placeholder
        {
            get { return Instance._constellations_1_x_star_placeholder; }
        }
        public static CharmDescription conversation_1_eye
        {
            get { return Instance._conversation_1_eye; }
        }
        public static CharmDescription conversation_2_heart
        {
            get { return Instance._conversation_2_heart; }
        }
        public static CharmDescription conversation_3_star
        {
            get { return Instance._conversation_3_star; }
        }
        public static CharmDescription conversation_4_knot
        {
            get { return Instance._conversation_4_knot; }
        }
        public static CharmDescription conversation_5_rock
        {
            get { return Instance._conversation_5_rock; }
        }
        public static CharmDescription conversation_6_screw_ref
        {
            get { return Instance._conversation_6_screw_ref; }
        }
        public static CharmDescription cooking_1_frying_pan
        {
            get { return Instance._cooking_1_frying_pan; }
        }
        public static CharmDescription cooking_2_stove
        {
            get { return Instance._cooking_2_stove; }
        }
        public static CharmDescription cooking_3_spatula
        {
            get { return Instance._cooking_3_spatula; }
        }
        public static CharmDescription cooking_4_pot_of_water
        {
            get { return Instance._cooking_4_pot_of_water; }
        }
        public static CharmDescription cooking_5_salt_and_pepper
        {
            get { return Instance._cooking_5_salt_and_pepper; }
        }
        public static CharmDescription cooking_6_knife_chopping
        {
            get { return Instance._cooking_6_knife_chopping; }
        }
        public static CharmDescription crafting1_1_orange_SG
        {
            get { return Instance._crafting1_1_orange_SG; }
        }
        public static CharmDescription crafting1_2_white_SG
        {
            get { return Instance._crafting1_2_white_SG; }
        }
        public static CharmDescription crafting1_3_red_SG
        {
            get { return Instance._crafting1_3_red_SG; }
        }
        public static CharmDescription crafting1_4_yellow_SG
        {
            get { return Instance._crafting1_4_yellow_SG; }
        }
        public static CharmDescription crafting1_5_blue_SG
        {
            get { return Instance._crafting1_5_blue_SG; }
        }
        /// <summary>
        /// crafting1_5_purple_SG shares the digit 5 with crafting1_5_blue_SG just above. The two
        /// are separate getters over separate fields, and only the colour word tells them apart.
        /// </summary>
        public static CharmDescription crafting1_5_purple_SG
        {
            get { return Instance._crafting1_5_purple_SG; }
        }
        public static CharmDescription crafting_3_1_mystery_gem
        {
            get { return Instance._crafting_3_1_mystery_gem; }
        }
        public static CharmDescription crafting_3_2_earthquake
        {
            get { return Instance._crafting_3_2_earthquake; }
        }
        public static CharmDescription crafting_3_3_raindeer
        {
            get { return Instance._crafting_3_3_raindeer; }
        }
        public static CharmDescription crafting_3_4_blazing_steed
        {
            get { return Instance._crafting_3_4_blazing_steed; }
        }
        public static CharmDescription crafting_3_5_positive_thinking
        {
            get { return Instance._crafting_3_5_positive_thinking; }
        }
        public static CharmDescription crafting_3_6_scroll
        {
            get { return Instance._crafting_3_6_scroll; }
        }
        /// <summary>
        /// The crow getters cover digit groups 2, 3, 6 and 7, then six unnumbered moods. Each reads
        /// the crow field of the same name, never a cat field with a matching word.
        /// </summary>
        public static CharmDescription crow_2_1_glasses_nerd
        {
            get { return Instance._crow_2_1_glasses_nerd; }
        }
        public static CharmDescription crow_2_2_sunglasses
        {
            get { return Instance._crow_2_2_sunglasses; }
        }
        public static CharmDescription crow_2_3_zippermouth
        {
            get { return Instance._crow_2_3_zippermouth; }
        }
        public static CharmDescription crow_2_4_surgicalmask
        {
            get { return Instance._crow_2_4_surgicalmask; }
        }
        public static CharmDescription crow_2_5_moneymouth
        {
            get { return Instance._crow_2_5_moneymouth; }
        }
        public static CharmDescription crow_2_6_heart_eyes
        {
            get { return Instance._crow_2_6_heart_eyes; }
        }
        public static CharmDescription crow_3_1_kissing_heart
        {
            get { return Instance._crow_3_1_kissing_heart; }
        }
        public static CharmDescription crow_3_2_blush
        {
            get { return Instance._crow_3_2_blush; }
        }
        public static CharmDescription crow_3_3_halo
        {
            get { return Instance._crow_3_3_halo; }
        }
        public static CharmDescription crow_3_4_wink
        {
            get { return Instance._crow_3_4_wink; }
        }
        public static CharmDescription crow_3_5_yum
        {
            get { return Instance._crow_3_5_yum; }
        }
        public static CharmDescription crow_3_6_sillywink
        {
            get { return Instance._crow_3_6_sillywink; }
        }
        public static CharmDescription crow_6_1_triumph
        {
            get { return Instance._crow_6_1_triumph; }
        }
        public static CharmDescription crow_6_2_confounded
        {
            get { return Instance._crow_6_2_confounded; }
        }
        public static CharmDescription crow_6_3_tired_face
        {
            get { return Instance._crow_6_3_tired_face; }
        }
        public static CharmDescription crow_6_4_rage
        {
            get { return Instance._crow_6_4_rage; }
        }
        public static CharmDescription crow_6_5_persevere
        {
            get { return Instance._crow_6_5_persevere; }
        }
        public static CharmDescription crow_6_6_sleeping
        {
            get { return Instance._crow_6_6_sleeping; }
        }
        public static CharmDescription crow_7_1_pensive
        {
            get { return Instance._crow_7_1_pensive; }
        }
        public static CharmDescription crow_7_2_head_bandage
        {
            get { return Instance._crow_7_2_head_bandage; }
        }
        public static CharmDescription crow_7_3_thermometer
        {
            get { return Instance._crow_7_3_thermometer; }
        }
        public static CharmDescription crow_7_4_flushed
        {
            get { return Instance._crow_7_4_flushed; }
        }
        public static CharmDescription crow_7_5_expressionless
        {
            get { return Instance._crow_7_5_expressionless; }
        }
        public static CharmDescription crow_7_6_sleepy
        {
            get { return Instance._crow_7_6_sleepy; }
        }
        public static CharmDescription crow_angry
        {
            get { return Instance._crow_angry; }
        }
        public static CharmDescription crow_happy
        {
            get { return Instance._crow_happy; }
        }
        public static CharmDescription crow_neutral
        {
            get { return Instance._crow_neutral; }
        }
        public static CharmDescription crow_sad
        {
            get { return Instance._crow_sad; }
        }
        public static CharmDescription crow_scared
        {
            get { return Instance._crow_scared; }
        }
        public static CharmDescription crow_surprised
        {
            get { return Instance._crow_surprised; }
        }
        public static CharmDescription cubed_1_hypercube
        {
            get { return Instance._cubed_1_hypercube; }
        }
        public static CharmDescription cubed_2_sugarcube
        {
            get { return Instance._cubed_2_sugarcube; }
        }
        public static CharmDescription cubed_3_puzzlecube
        {
            get { return Instance._cubed_3_puzzlecube; }
        }
        public static CharmDescription cubed_4_cubicle
        {
            get { return Instance._cubed_4_cubicle; }
        }
        public static CharmDescription cubed_5_abccube
        {
            get { return Instance._cubed_5_abccube; }
        }
        public static CharmDescription cubed_6_icecube
        {
            get { return Instance._cubed_6_icecube; }
        }
        public static CharmDescription dessert_cakeslice
        {
            get { return Instance._dessert_cakeslice; }
        }
        public static CharmDescription dessert_cookie
        {
            get { return Instance._dessert_cookie; }
        }
        public static CharmDescription dessert_cupcakewithcandle
        {
            get { return Instance._dessert_cupcakewithcandle; }
        }
        public static CharmDescription dessert_icecream
        {
            get { return Instance._dessert_icecream; }
        }
        public static CharmDescription dessert_pie
        {
            get { return Instance._dessert_pie; }
        }
        public static CharmDescription dessert_popsicle
        {
            get { return Instance._dessert_popsicle; }
        }
        public static CharmDescription dining_1_table
        {
            get { return Instance._dining_1_table; }
        }
        public static CharmDescription dining_2_place_setting
        {
            get { return Instance._dining_2_place_setting; }
        }
        public static CharmDescription dining_3_menu
        {
            get { return Instance._dining_3_menu; }
        }
        public static CharmDescription dining_4_folded_napkin
        {
            get { return Instance._dining_4_folded_napkin; }
        }
        public static CharmDescription dining_5_wine_glass
        {
            get { return Instance._dining_5_wine_glass; }
        }
        public static CharmDescription dining_6_pouring_wine
        {
            get { return Instance._dining_6_pouring_wine; }
        }
        public static CharmDescription easter_1_easter_egg
        {
            get { return Instance._easter_1_easter_egg; }
        }
        public static CharmDescription easter_2_plastic_egg
        {
            get { return Instance._easter_2_plastic_egg; }
        }
        public static CharmDescription easter_3_easter_basket
        {
            get { return Instance._easter_3_easter_basket; }
        }
        public static CharmDescription easter_4_chocolate_egg
        {
            get { return Instance._easter_4_chocolate_egg; }
        }
        public static CharmDescription easter_5_chocolate_buny
        {
            get { return Instance._easter_5_chocolate_buny; }
        }
        public static CharmDescription easter_6_easter_bunny
        {
            get { return Instance._easter_6_easter_bunny; }
        }
        /// <summary>
        /// Emotes_1 through Emotes_4 use a capital E, and so do their properties. Lower-case
        /// emotes_1_sleep_Zs is not declared and would not compile.
        /// </summary>
        public static CharmDescription Emotes_1_sleep_Zs
        {
            get { return Instance._Emotes_1_sleep_Zs; }
        }
        public static CharmDescription Emotes_2_thought_bubble
        {
            get { return Instance._Emotes_2_thought_bubble; }
        }
        public static CharmDescription Emotes_3_anger_burst
        {
            get { return Instance._Emotes_3_anger_burst; }
        }
        public static CharmDescription Emotes_4_tears
        {
            get { return Instance._Emotes_4_tears; }
        }
        /// <summary>
        /// emotes_5_lightbulb and emotes_6_dizzyswirl are lower case. They sit beside
        /// Emotes_6_steam_cloud, which differs from emotes_6_dizzyswirl by case and the rest of its
        /// name, so all three resolve to distinct fields.
        /// </summary>
        public static CharmDescription emotes_5_lightbulb
        {
            get { return Instance._emotes_5_lightbulb; }
        }
        public static CharmDescription emotes_6_dizzyswirl
        {
            get { return Instance._emotes_6_dizzyswirl; }
        }
        public static CharmDescription Emotes_6_steam_cloud
        {
            get { return Instance._Emotes_6_steam_cloud; }
        }
        public static CharmDescription eyes_1_1_one_eye
        {
            get { return Instance._eyes_1_1_one_eye; }
        }
        public static CharmDescription eyes_1_2_one_eye_with_eyelashes
        {
            get { return Instance._eyes_1_2_one_eye_with_eyelashes; }
        }
        public static CharmDescription eyes_1_3_two_eyes_with_eyelashes
        {
            get { return Instance._eyes_1_3_two_eyes_with_eyelashes; }
        }
        public static CharmDescription eyes_1_4_two_sleepy_eyes_with_eyelashes
        {
            get { return Instance._eyes_1_4_two_sleepy_eyes_with_eyelashes; }
        }
        public static CharmDescription eyes_1_5_crossed_eyes
        {
            get { return Instance._eyes_1_5_crossed_eyes; }
        }
        public static CharmDescription eyes_1_6_heart_eyes
        {
            get { return Instance._eyes_1_6_heart_eyes; }
        }
        public static CharmDescription eyes_2_1_sleepy_eyes
        {
            get { return Instance._eyes_2_1_sleepy_eyes; }
        }
        public static CharmDescription eyes_2_2_scared_eyes
        {
            get { return Instance._eyes_2_2_scared_eyes; }
        }
        public static CharmDescription eyes_2_3_sad_eyes
        {
            get { return Instance._eyes_2_3_sad_eyes; }
        }
        public static CharmDescription eyes_2_4_dead_eyes
        {
            get { return Instance._eyes_2_4_dead_eyes; }
        }
        public static CharmDescription eyes_2_5_angry_eyes
        {
            get { return Instance._eyes_2_5_angry_eyes; }
        }
        public static CharmDescription eyes_2_6_eye_roll
        {
            get { return Instance._eyes_2_6_eye_roll; }
        }
        public static CharmDescription eyes_3_1_eyes_left
        {
            get { return Instance._eyes_3_1_eyes_left; }
        }
        public static CharmDescription eyes_3_2_eyes_right
        {
            get { return Instance._eyes_3_2_eyes_right; }
        }
        public static CharmDescription eyes_3_3_sneaky_eyes_left
        {
            get { return Instance._eyes_3_3_sneaky_eyes_left; }
        }
        public static CharmDescription eyes_3_4_sneaky_eyes_right
        {
            get { return Instance._eyes_3_4_sneaky_eyes_right; }
        }
        public static CharmDescription eyes_3_5_eyes_with_glasses
        {
            get { return Instance._eyes_3_5_eyes_with_glasses; }
        }
        public static CharmDescription eyes_3_6_crazy_eyes
        {
            get { return Instance._eyes_3_6_crazy_eyes; }
        }
        /// <summary>
        /// Face_1_eyes is the only capitalised face property. The rest, face_2_ear to
        /// face_6_eye_wink, are lower case, each matching its field's case exactly.
        /// </summary>
        public static CharmDescription Face_1_eyes
        {
            get { return Instance._Face_1_eyes; }
        }
        public static CharmDescription face_2_ear
        {
            get { return Instance._face_2_ear; }
        }
        public static CharmDescription face_3_nose
        {
            get { return Instance._face_3_nose; }
        }
        public static CharmDescription face_4_tongue
        {
            get { return Instance._face_4_tongue; }
        }
        public static CharmDescription face_5_lips
        {
            get { return Instance._face_5_lips; }
        }
        public static CharmDescription face_6_eye_wink
        {
            get { return Instance._face_6_eye_wink; }
        }
        public static CharmDescription fall_acorn
        {
            get { return Instance._fall_acorn; }
        }
        public static CharmDescription fall_apples
        {
            get { return Instance._fall_apples; }
        }
        public static CharmDescription fall_butternut
        {
            get { return Instance._fall_butternut; }
        }
        public static CharmDescription fall_cider
        {
            get { return Instance._fall_cider; }
        }
        public static CharmDescription fall_corn
        {
            get { return Instance._fall_corn; }
        }
        /// <summary>
        /// Fall_Cornucopia keeps the capitals of its field _Fall_Cornucopia, while the other five
        /// fall properties are lower case.
        /// </summary>
        public static CharmDescription Fall_Cornucopia
        {
            get { return Instance._Fall_Cornucopia; }
        }
        public static CharmDescription family_1_woman
        {
            get { return Instance._family_1_woman; }
        }
        public static CharmDescription family_2_man
        {
            get { return Instance._family_2_man; }
        }
        public static CharmDescription family_3_girl
        {
            get { return Instance._family_3_girl; }
        }
        public static CharmDescription family_4_boy
        {
            get { return Instance._family_4_boy; }
        }
        public static CharmDescription family_5_baby
        {
            get { return Instance._family_5_baby; }
        }
        public static CharmDescription family_6_house_with_heart
        {
            get { return Instance._family_6_house_with_heart; }
        }
        public static CharmDescription farming_1_tractor
        {
            get { return Instance._farming_1_tractor; }
        }
        public static CharmDescription farming_2_wheelbarrow
        {
            get { return Instance._farming_2_wheelbarrow; }
        }
        public static CharmDescription farming_3_barn
        {
            get { return Instance._farming_3_barn; }
        }
        public static CharmDescription farming_4_corn_stalk
        {
            get { return Instance._farming_4_corn_stalk; }
        }
        public static CharmDescription farming_5_hay_bale
        {
            get { return Instance._farming_5_hay_bale; }
        }
        public static CharmDescription farming_6_weather_vane
        {
            get { return Instance._farming_6_weather_vane; }
        }
        public static CharmDescription fast_food_1_pizza
        {
            get { return Instance._fast_food_1_pizza; }
        }
        public static CharmDescription fast_food_2_corn_dog
        {
            get { return Instance._fast_food_2_corn_dog; }
        }
        public static CharmDescription fast_food_3_hot_dog
        {
            get { return Instance._fast_food_3_hot_dog; }
        }
        public static CharmDescription fast_food_4_burger
        {
            get { return Instance._fast_food_4_burger; }
        }
        public static CharmDescription fast_food_5_fries
        {
            get { return Instance._fast_food_5_fries; }
        }
        public static CharmDescription fast_food_6_taco
        {
            get { return Instance._fast_food_6_taco; }
        }
        public static CharmDescription flora_1_rose
        {
            get { return Instance._flora_1_rose; }
        }
        public static CharmDescription flora_2_daisy
        {
            get { return Instance._flora_2_daisy; }
        }
        public static CharmDescription flora_3_tulip
        {
            get { return Instance._flora_3_tulip; }
        }
        public static CharmDescription flora_4_grass
        {
            get { return Instance._flora_4_grass; }
        }
        public static CharmDescription flora_5_tree
        {
            get { return Instance._flora_5_tree; }
        }
        public static CharmDescription flora_6_falling_leaves
        {
            get { return Instance._flora_6_falling_leaves; }
        }
        public static CharmDescription football_1_field
        {
            get { return Instance._football_1_field; }
        }
        public static CharmDescription football_2_goalpost
        {
            get { return Instance._football_2_goalpost; }
        }
        public static CharmDescription football_3_helmet
        {
            get { return Instance._football_3_helmet; }
        }
        public static CharmDescription football_4_jersey
        {
            get { return Instance._football_4_jersey; }
        }
        public static CharmDescription football_5_sportsdrinkbucket
        {
            get { return Instance._football_5_sportsdrinkbucket; }
        }
        public static CharmDescription football_6_referee
        {
            get { return Instance._football_6_referee; }
        }
        public static CharmDescription fruit_applewithbite
        {
            get { return Instance._fruit_applewithbite; }
        }
        public static CharmDescription fruit_banana
        {
            get { return Instance._fruit_banana; }
        }
        public static CharmDescription fruit_orange
        {
            get { return Instance._fruit_orange; }
        }
        public static CharmDescription fruit_peach
        {
            get { return Instance._fruit_peach; }
        }
        public static CharmDescription fruit_pineapple
        {
            get { return Instance._fruit_pineapple; }
        }
        public static CharmDescription fruit_strawberry
        {
            get { return Instance._fruit_strawberry; }
        }
        public static CharmDescription fx_1_sparkles
        {
            get { return Instance._fx_1_sparkles; }
        }
        public static CharmDescription fx_2_explosion
        {
            get { return Instance._fx_2_explosion; }
        }
        public static CharmDescription fx_3_rainbow
        {
            get { return Instance._fx_3_rainbow; }
        }
        public static CharmDescription fx_4_boom
        {
            get { return Instance._fx_4_boom; }
        }
        public static CharmDescription fx_5_pow
        {
            get { return Instance._fx_5_pow; }
        }
        public static CharmDescription fx_6_watersplash
        {
            get { return Instance._fx_6_watersplash; }
        }
        public static CharmDescription games_1_controller
        {
            get { return Instance._games_1_controller; }
        }
        public static CharmDescription games_2_cards
        {
            get { return Instance._games_2_cards; }
        }
        /// <summary>
        /// The inner 2 of games_3_2_chess_pieces is part of the property name. games_3_chess_pieces
        /// is not declared here.
        /// </summary>
        public static CharmDescription games_3_2_chess_pieces
        {
            get { return Instance._games_3_2_chess_pieces; }
        }
        public static CharmDescription games_4_laptop
        {
            get { return Instance._games_4_laptop; }
        }
        public static CharmDescription games_5_dice
        {
            get { return Instance._games_5_dice; }
        }
        /// <summary>
        /// Games_6_smart_phone is capitalised, unlike games_1 to games_5. It reads
        /// _Games_6_smart_phone.
        /// </summary>
        public static CharmDescription Games_6_smart_phone
        {
            get { return Instance._Games_6_smart_phone; }
        }
        public static CharmDescription gardening_1_1_trowel
        {
            get { return Instance._gardening_1_1_trowel; }
        }
        public static CharmDescription gardening_1_2_gloves
        {
            get { return Instance._gardening_1_2_gloves; }
        }
        public static CharmDescription gardening_1_3_sunhat
        {
            get { return Instance._gardening_1_3_sunhat; }
        }
        public static CharmDescription gardening_1_4_pottedflower
        {
            get { return Instance._gardening_1_4_pottedflower; }
        }
        public static CharmDescription gardening_1_5_seed_packet
        {
            get { return Instance._gardening_1_5_seed_packet; }
        }
        public static CharmDescription gardening_1_6_wateringcan
        {
            get { return Instance._gardening_1_6_wateringcan; }
        }
        public static CharmDescription gardening_2_1_rake
        {
            get { return Instance._gardening_2_1_rake; }
        }
        public static CharmDescription gardening_2_2_hoe
        {
            get { return Instance._gardening_2_2_hoe; }
        }
        public static CharmDescription gardening_2_3_scythe
        {
            get { return Instance._gardening_2_3_scythe; }
        }
        public static CharmDescription gardening_2_4_gardenhose
        {
            get { return Instance._gardening_2_4_gardenhose; }
        }
        public static CharmDescription gardening_2_5_handfork
        {
            get { return Instance._gardening_2_5_handfork; }
        }
        public static CharmDescription gardening_2_6_shears
        {
            get { return Instance._gardening_2_6_shears; }
        }
        /// <summary>
        /// The gems getters cover 24 fields across five runs: plain, blue, flame, green and star.
        /// Each returns only its own field, and none maps a colour or style to another gem.
        /// </summary>
        public static CharmDescription gems_1_white
        {
            get { return Instance._gems_1_white; }
        }
        public static CharmDescription gems_2_red
        {
            get { return Instance._gems_2_red; }
        }
        public static CharmDescription gems_4_yellow
        {
            get { return Instance._gems_4_yellow; }
        }
        public static CharmDescription gems_5_purple
        {
            get { return Instance._gems_5_purple; }
        }
        public static CharmDescription gems_6_orange
        {
            get { return Instance._gems_6_orange; }
        }
        public static CharmDescription gems_blue_3_star_gem
        {
            get { return Instance._gems_blue_3_star_gem; }
        }
        public static CharmDescription gems_blue_6_sparkling
        {
            get { return Instance._gems_blue_6_sparkling; }
        }
        public static CharmDescription gems_flame_1_blue
        {
            get { return Instance._gems_flame_1_blue; }
        }
        public static CharmDescription gems_flame_2_orange
        {
            get { return Instance._gems_flame_2_orange; }
        }
        public static CharmDescription gems_flame_3_red
        {
            get { return Instance._gems_flame_3_red; }
        }
        public static CharmDescription gems_flame_4_yellow
        {
            get { return Instance._gems_flame_4_yellow; }
        }
        public static CharmDescription gems_flame_5_purple
        {
            get { return Instance._gems_flame_5_purple; }
        }
        public static CharmDescription gems_flame_6_white
        {
            get { return Instance._gems_flame_6_white; }
        }
        public static CharmDescription gems_green_1_normal
        {
            get { return Instance._gems_green_1_normal; }
        }
        public static CharmDescription gems_green_2_skygem
        {
            get { return Instance._gems_green_2_skygem; }
        }
        public static CharmDescription gems_green_3_flame
        {
            get { return Instance._gems_green_3_flame; }
        }
        public static CharmDescription gems_green_4_star
        {
            get { return Instance._gems_green_4_star; }
        }
        public static CharmDescription gems_green_5_mustache
        {
            get { return Instance._gems_green_5_mustache; }
        }
        public static CharmDescription gems_green_6_butterfly
        {
            get { return Instance._gems_green_6_butterfly; }
        }
        public static CharmDescription gems_star_1_purple
        {
            get { return Instance._gems_star_1_purple; }
        }
        public static CharmDescription gems_star_2_white
        {
            get { return Instance._gems_star_2_white; }
        }
        public static CharmDescription gems_star_3_red
        {
            get { return Instance._gems_star_3_red; }
        }
        public static CharmDescription gems_star_4_yellow
        {
            get { return Instance._gems_star_4_yellow; }
        }
        public static CharmDescription gems_star_5_orange
        {
            get { return Instance._gems_star_5_orange; }
        }
        public static CharmDescription graduation_1_cap
        {
            get { return Instance._graduation_1_cap; }
        }
        public static CharmDescription graduation_2_gown
        {
            get { return Instance._graduation_2_gown; }
        }
        public static CharmDescription graduation_3_diplomarolled
        {
            get { return Instance._graduation_3_diplomarolled; }
        }
        public static CharmDescription graduation_4_diplomaflat
        {
            get { return Instance._graduation_4_diplomaflat; }
        }
        public static CharmDescription graduation_5_collegebuilding
        {
            get { return Instance._graduation_5_collegebuilding; }
        }
        public static CharmDescription graduation_6_camera
        {
            get { return Instance._graduation_6_camera; }
        }
        /// <summary>
        /// The halloween2 getters come before the halloween getters, as their fields do.
        /// halloween2_3_BOO keeps its capitals in the public name.
        /// </summary>
        public static CharmDescription halloween2_1_frankenstein
        {
            get { return Instance._halloween2_1_frankenstein; }
        }
        public static CharmDescription halloween2_2_mummy
        {
            get { return Instance._halloween2_2_mummy; }
        }
        public static CharmDescription halloween2_3_BOO
        {
            get { return Instance._halloween2_3_BOO; }
        }
        public static CharmDescription halloween2_4_tombstone
        {
            get { return Instance._halloween2_4_tombstone; }
        }
        public static CharmDescription halloween2_5_coffin
        {
            get { return Instance._halloween2_5_coffin; }
        }
        public static CharmDescription halloween2_6_cauldron_ref
        {
            get { return Instance._halloween2_6_cauldron_ref; }
        }
        public static CharmDescription halloween_1_black_cat
        {
            get { return Instance._halloween_1_black_cat; }
        }
        public static CharmDescription halloween_2_witch_hat
        {
            get { return Instance._halloween_2_witch_hat; }
        }
        public static CharmDescription halloween_3_ghost
        {
            get { return Instance._halloween_3_ghost; }
        }
        public static CharmDescription halloween_4_cady_corn
        {
            get { return Instance._halloween_4_cady_corn; }
        }
        public static CharmDescription halloween_5_bat
        {
            get { return Instance._halloween_5_bat; }
        }
        public static CharmDescription halloween_6_pumpkin
        {
            get { return Instance._halloween_6_pumpkin; }
        }
        public static CharmDescription hands_2_1_point_you
        {
            get { return Instance._hands_2_1_point_you; }
        }
        public static CharmDescription hands_2_2_writing
        {
            get { return Instance._hands_2_2_writing; }
        }
        public static CharmDescription hands_2_3_thumbsdown
        {
            get { return Instance._hands_2_3_thumbsdown; }
        }
        public static CharmDescription hands_2_4_micdrop
        {
            get { return Instance._hands_2_4_micdrop; }
        }
        public static CharmDescription hands_2_5_index_finger_up
        {
            get { return Instance._hands_2_5_index_finger_up; }
        }
        public static CharmDescription hands_2_6_punch
        {
            get { return Instance._hands_2_6_punch; }
        }
        public static CharmDescription hands_3_1_point_up
        {
            get { return Instance._hands_3_1_point_up; }
        }
        public static CharmDescription hands_3_2_point_down
        {
            get { return Instance._hands_3_2_point_down; }
        }
        public static CharmDescription hands_3_3_point_right
        {
            get { return Instance._hands_3_3_point_right; }
        }
        public static CharmDescription hands_3_4_point_left
        {
            get { return Instance._hands_3_4_point_left; }
        }
        public static CharmDescription hands_3_5_open_hand
        {
            get { return Instance._hands_3_5_open_hand; }
        }
        public static CharmDescription hands_3_6_wave
        {
            get { return Instance._hands_3_6_wave; }
        }
        /// <summary>
        /// The unnumbered hands properties, from hands_clap to hands_thumbsup, sit after the two
        /// numbered groups and follow the same one-field rule.
        /// </summary>
        public static CharmDescription hands_clap
        {
            get { return Instance._hands_clap; }
        }
        public static CharmDescription hands_highfive
        {
            get { return Instance._hands_highfive; }
        }
        public static CharmDescription hands_middlefinger
        {
            get { return Instance._hands_middlefinger; }
        }
        public static CharmDescription hands_okay
        {
            get { return Instance._hands_okay; }
        }
        public static CharmDescription hands_peace
        {
            get { return Instance._hands_peace; }
        }
        public static CharmDescription hands_thumbsup
        {
            get { return Instance._hands_thumbsup; }
        }
        public static CharmDescription hearts_1_arrow
        {
            get { return Instance._hearts_1_arrow; }
        }
        public static CharmDescription hearts_2_broken
        {
            get { return Instance._hearts_2_broken; }
        }
        public static CharmDescription hearts_3_frozen
        {
            get { return Instance._hearts_3_frozen; }
        }
        public static CharmDescription hearts_4_flaming
        {
            get { return Instance._hearts_4_flaming; }
        }
        public static CharmDescription hearts_5_2hearts
        {
            get { return Instance._hearts_5_2hearts; }
        }
        public static CharmDescription hearts_6_beating
        {
            get { return Instance._hearts_6_beating; }
        }
        public static CharmDescription hockey_1_goaliemask
        {
            get { return Instance._hockey_1_goaliemask; }
        }
        public static CharmDescription hockey_2_net
        {
            get { return Instance._hockey_2_net; }
        }
        public static CharmDescription hockey_3_puck
        {
            get { return Instance._hockey_3_puck; }
        }
        public static CharmDescription hockey_4_helmet
        {
            get { return Instance._hockey_4_helmet; }
        }
        public static CharmDescription hockey_5_sweater
        {
            get { return Instance._hockey_5_sweater; }
        }
        public static CharmDescription hockey_6_goallamp
        {
            get { return Instance._hockey_6_goallamp; }
        }
        public static CharmDescription holidays_1_snowman
        {
            get { return Instance._holidays_1_snowman; }
        }
        public static CharmDescription holidays_2_easteregg
        {
            get { return Instance._holidays_2_easteregg; }
        }
        public static CharmDescription holidays_3_valentines
        {
            get { return Instance._holidays_3_valentines; }
        }
        public static CharmDescription holidays_4_shamrock
        {
            get { return Instance._holidays_4_shamrock; }
        }
        public static CharmDescription holidays_5_turkey
        {
            get { return Instance._holidays_5_turkey; }
        }
        public static CharmDescription holidays_6_halloween
        {
            get { return Instance._holidays_6_halloween; }
        }
        public static CharmDescription home_1_sofa
        {
            get { return Instance._home_1_sofa; }
        }
        public static CharmDescription home_2_lamp
        {
            get { return Instance._home_2_lamp; }
        }
        public static CharmDescription home_3_rug
        {
            get { return Instance._home_3_rug; }
        }
        public static CharmDescription home_4_coffee_table
        {
            get { return Instance._home_4_coffee_table; }
        }
        public static CharmDescription home_5_house_plant
        {
            get { return Instance._home_5_house_plant; }
        }
        public static CharmDescription home_6_recliner
        {
            get { return Instance._home_6_recliner; }
        }
        public static CharmDescription jobs_1_police
        {
            get { return Instance._jobs_1_police; }
        }
        public static CharmDescription jobs_2_firefighter
        {
            get { return Instance._jobs_2_firefighter; }
        }
        public static CharmDescription jobs_3_soldier
        {
            get { return Instance._jobs_3_soldier; }
        }
        public static CharmDescription jobs_4_doctor
        {
            get { return Instance._jobs_4_doctor; }
        }
        public static CharmDescription jobs_5_trucker
        {
            get { return Instance._jobs_5_trucker; }
        }
        public static CharmDescription jobs_6_artist
        {
            get { return Instance._jobs_6_artist; }
        }
        public static CharmDescription library_1_bookshelf
        {
            get { return Instance._library_1_bookshelf; }
        }
        public static CharmDescription library_2_thick_book
        {
            get { return Instance._library_2_thick_book; }
        }
        public static CharmDescription library_3_paperback_book
        {
            get { return Instance._library_3_paperback_book; }
        }
        public static CharmDescription library_4_open_book
        {
            get { return Instance._library_4_open_book; }
        }
        public static CharmDescription library_5_library_card
        {
            get { return Instance._library_5_library_card; }
        }
        public static CharmDescription library_6_pencil_writing_on
        {
            get { return Instance._library_6_pencil_writing_on; }
        }
        /// <summary>
        /// The llama getters return their own six fields. They share mood words with cat and crow
        /// but read nothing from those families.
        /// </summary>
        public static CharmDescription llama_1_1_neutral
        {
            get { return Instance._llama_1_1_neutral; }
        }
        public static CharmDescription llama_1_2_sad
        {
            get { return Instance._llama_1_2_sad; }
        }
        public static CharmDescription llama_1_3_scared
        {
            get { return Instance._llama_1_3_scared; }
        }
        public static CharmDescription llama_1_4_surprised
        {
            get { return Instance._llama_1_4_surprised; }
        }
        public static CharmDescription llama_1_5_angry
        {
            get { return Instance._llama_1_5_angry; }
        }
        public static CharmDescription llama_1_6_happy
        {
            get { return Instance._llama_1_6_happy; }
        }
        public static CharmDescription map1_1_purple_mountain
        {
            get { return Instance._map1_1_purple_mountain; }
        }
        public static CharmDescription map1_2_cloud
        {
            get { return Instance._map1_2_cloud; }
        }
        public static CharmDescription map1_3_desert_cliffs
        {
            get { return Instance._map1_3_desert_cliffs; }
        }
        public static CharmDescription map1_4_snow_hills
        {
            get { return Instance._map1_4_snow_hills; }
        }
        public static CharmDescription map1_5_tree
        {
            get { return Instance._map1_5_tree; }
        }
        public static CharmDescription map1_6_shooting_star
        {
            get { return Instance._map1_6_shooting_star; }
        }
        public static CharmDescription movies_1_popcorn
        {
            get { return Instance._movies_1_popcorn; }
        }
        public static CharmDescription movies_2_film_video_camera
        {
            get { return Instance._movies_2_film_video_camera; }
        }
        public static CharmDescription movies_3_TV
        {
            get { return Instance._movies_3_TV; }
        }
        public static CharmDescription movies_4_film_reel
        {
            get { return Instance._movies_4_film_reel; }
        }
        public static CharmDescription movies_5_3D_glasses
        {
            get { return Instance._movies_5_3D_glasses; }
        }
        public static CharmDescription movies_6_film_clapper
        {
            get { return Instance._movies_6_film_clapper; }
        }
        public static CharmDescription music_1_headphones
        {
            get { return Instance._music_1_headphones; }
        }
        public static CharmDescription music_2_piano_keys
        {
            get { return Instance._music_2_piano_keys; }
        }
        public static CharmDescription music_3_ballet_shoes
        {
            get { return Instance._music_3_ballet_shoes; }
        }
        public static CharmDescription music_4_microphone
        {
            get { return Instance._music_4_microphone; }
        }
        public static CharmDescription music_5_boombox
        {
            get { return Instance._music_5_boombox; }
        }
        public static CharmDescription music_6_notes
        {
            get { return Instance._music_6_notes; }
        }
        /// <summary>
        /// The mustbe21 getters expose fields whose family word contains 21. The getter code
        /// carries no condition, so every caller gets the field's value whatever the name suggests.
        /// </summary>
        public static CharmDescription mustbe21_1_beer
        {
            get { return Instance._mustbe21_1_beer; }
        }
        public static CharmDescription mustbe21_2_coconut
        {
            get { return Instance._mustbe21_2_coconut; }
        }
        public static CharmDescription mustbe21_3_martini
        {
            get { return Instance._mustbe21_3_martini; }
        }
        public static CharmDescription mustbe21_4_sunrise
        {
            get { return Instance._mustbe21_4_sunrise; }
        }
        public static CharmDescription mustbe21_5_whiterussian
        {
            get { return Instance._mustbe21_5_whiterussian; }
        }
        public static CharmDescription mustbe21_6_flameshot_glass
        {
            get { return Instance._mustbe21_6_flameshot_glass; }
        }
        public static CharmDescription nautical_1_anchor
        {
            get { return Instance._nautical_1_anchor; }
        }
        public static CharmDescription nautical_2_waves
        {
            get { return Instance._nautical_2_waves; }
        }
        public static CharmDescription nautical_3_ship_wheel
        {
            get { return Instance._nautical_3_ship_wheel; }
        }
        public static CharmDescription nautical_4_lighthouse
        {
            get { return Instance._nautical_4_lighthouse; }
        }
        public static CharmDescription nautical_5_life_preserver
        {
            get { return Instance._nautical_5_life_preserver; }
        }
        public static CharmDescription nautical_6_ship
        {
            get { return Instance._nautical_6_ship; }
        }
        /// <summary>
        /// The property name new_years_1_clock_at_11_59 contains digit runs that are only text, as
        /// in its field. No time or number is parsed.
        /// </summary>
        public static CharmDescription new_years_1_clock_at_11_59
        {
            get { return Instance._new_years_1_clock_at_11_59; }
        }
        public static CharmDescription new_years_2_noisemaker
        {
            get { return Instance._new_years_2_noisemaker; }
        }
        public static CharmDescription new_years_3_time_square_ball
        {
            get { return Instance._new_years_3_time_square_ball; }
        }
        public static CharmDescription new_years_4_party_hat
        {
            get { return Instance._new_years_4_party_hat; }
        }
        public static CharmDescription new_years_5_mask
        {
            get { return Instance._new_years_5_mask; }
        }
        public static CharmDescription new_years_6_champagneglasses
        {
            get { return Instance._new_years_6_champagneglasses; }
        }
        public static CharmDescription office_1_clipboard
        {
            get { return Instance._office_1_clipboard; }
        }
        public static CharmDescription office_2_pencil_sharpener
        {
            get { return Instance._office_2_pencil_sharpener; }
        }
        public static CharmDescription office_3_paper_clip
        {
            get { return Instance._office_3_paper_clip; }
        }
        public static CharmDescription office_4_alligator_clip
        {
            get { return Instance._office_4_alligator_clip; }
        }
        public static CharmDescription office_5_push_pin
        {
            get { return Instance._office_5_push_pin; }
        }
        public static CharmDescription office_6_tape_dispenser
        {
            get { return Instance._office_6_tape_dispenser; }
        }
        public static CharmDescription outdoors_1_tent
        {
            get { return Instance._outdoors_1_tent; }
        }
        public static CharmDescription outdoors_2_fishing
        {
            get { return Instance._outdoors_2_fishing; }
        }
        public static CharmDescription outdoors_3_canoe
        {
            get { return Instance._outdoors_3_canoe; }
        }
        public static CharmDescription outdoors_4_mountainbike
        {
            get { return Instance._outdoors_4_mountainbike; }
        }
        public static CharmDescription outdoors_5_sleepingbag
        {
            get { return Instance._outdoors_5_sleepingbag; }
        }
        public static CharmDescription outdoors_6_campfire
        {
            get { return Instance._outdoors_6_campfire; }
        }
        public static CharmDescription playing_cards_1_diamond
        {
            get { return Instance._playing_cards_1_diamond; }
        }
        public static CharmDescription playing_cards_2_heart
        {
            get { return Instance._playing_cards_2_heart; }
        }
        public static CharmDescription playing_cards_3_club
        {
            get { return Instance._playing_cards_3_club; }
        }
        public static CharmDescription playing_cards_4_spade
        {
            get { return Instance._playing_cards_4_spade; }
        }
        public static CharmDescription playing_cards_5_poker_chips
        {
            get { return Instance._playing_cards_5_poker_chips; }
        }
        public static CharmDescription playing_cards_6_joker
        {
            get { return Instance._playing_cards_6_joker; }
        }
        public static CharmDescription poop_1_normal
        {
            get { return Instance._poop_1_normal; }
        }
        public static CharmDescription poop_2_happy
        {
            get { return Instance._poop_2_happy; }
        }
        /// <summary>
        /// Poop_3_Blue is the only capitalised property in its family, matching its field
        /// _Poop_3_Blue.
        /// </summary>
        public static CharmDescription Poop_3_Blue
        {
            get { return Instance._Poop_3_Blue; }
        }
        public static CharmDescription poop_4_rainbow
        {
            get { return Instance._poop_4_rainbow; }
        }
        public static CharmDescription poop_5_wings
        {
            get { return Instance._poop_5_wings; }
        }
        public static CharmDescription poop_6_gold
        {
            get { return Instance._poop_6_gold; }
        }
        public static CharmDescription relaxation_1_pillow_blanket
        {
            get { return Instance._relaxation_1_pillow_blanket; }
        }
        public static CharmDescription relaxation_2_slippers
        {
            get { return Instance._relaxation_2_slippers; }
        }
        public static CharmDescription relaxation_3_candle
        {
            get { return Instance._relaxation_3_candle; }
        }
        public static CharmDescription relaxation_4_bubble_bath
        {
            get { return Instance._relaxation_4_bubble_bath; }
        }
        public static CharmDescription relaxation_5_fireplace
        {
            get { return Instance._relaxation_5_fireplace; }
        }
        public static CharmDescription relaxation_6_hot_hocolate
        {
            get { return Instance._relaxation_6_hot_hocolate; }
        }
        public static CharmDescription school_1_schoolhouse
        {
            get { return Instance._school_1_schoolhouse; }
        }
        public static CharmDescription school_2_notebook
        {
            get { return Instance._school_2_notebook; }
        }
        public static CharmDescription school_3_pencil
        {
            get { return Instance._school_3_pencil; }
        }
        public static CharmDescription school_4_backpack
        {
            get { return Instance._school_4_backpack; }
        }
        public static CharmDescription school_5_books
        {
            get { return Instance._school_5_books; }
        }
        public static CharmDescription school_6_globe
        {
            get { return Instance._school_6_globe; }
        }
        public static CharmDescription shopping_1_shoppingbag
        {
            get { return Instance._shopping_1_shoppingbag; }
        }
        public static CharmDescription shopping_2_1_price_tag
        {
            get { return Instance._shopping_2_1_price_tag; }
        }
        public static CharmDescription shopping_2_2_dress_on_hanger
        {
            get { return Instance._shopping_2_2_dress_on_hanger; }
        }
        public static CharmDescription shopping_2_3_shoe_box
        {
            get { return Instance._shopping_2_3_shoe_box; }
        }
        public static CharmDescription shopping_2_4_plastic_shopping_bag
        {
            get { return Instance._shopping_2_4_plastic_shopping_bag; }
        }
        public static CharmDescription shopping_2_5_paper_shopping_bag
        {
            get { return Instance._shopping_2_5_paper_shopping_bag; }
        }
        public static CharmDescription shopping_2_6_shopping_cart
        {
            get { return Instance._shopping_2_6_shopping_cart; }
        }
        /// <summary>
        /// shopping_2_purse has no second position digit, unlike shopping_2_1_price_tag to
        /// shopping_2_6_shopping_cart just above. All seven are separate getters.
        /// </summary>
        public static CharmDescription shopping_2_purse
        {
            get { return Instance._shopping_2_purse; }
        }
        public static CharmDescription shopping_3_creditcard
        {
            get { return Instance._shopping_3_creditcard; }
        }
        public static CharmDescription shopping_4_dollarbill
        {
            get { return Instance._shopping_4_dollarbill; }
        }
        public static CharmDescription shopping_5_cashregister
        {
            get { return Instance._shopping_5_cashregister; }
        }
        public static CharmDescription shopping_6_walletandmoney
        {
            get { return Instance._shopping_6_walletandmoney; }
        }
        public static CharmDescription soccer_1_goal
        {
            get { return Instance._soccer_1_goal; }
        }
        public static CharmDescription soccer_2_jersey
        {
            get { return Instance._soccer_2_jersey; }
        }
        public static CharmDescription soccer_3_shorts
        {
            get { return Instance._soccer_3_shorts; }
        }
        public static CharmDescription soccer_4_shin_guards
        {
            get { return Instance._soccer_4_shin_guards; }
        }
        public static CharmDescription soccer_5_shoes
        {
            get { return Instance._soccer_5_shoes; }
        }
        public static CharmDescription soccer_6_goalie_gloves
        {
            get { return Instance._soccer_6_goalie_gloves; }
        }
        public static CharmDescription softdrink_1_bubbletea
        {
            get { return Instance._softdrink_1_bubbletea; }
        }
        public static CharmDescription softdrink_2_slushie
        {
            get { return Instance._softdrink_2_slushie; }
        }
        public static CharmDescription softdrink_3_chocolatemilk
        {
            get { return Instance._softdrink_3_chocolatemilk; }
        }
        public static CharmDescription softdrink_4_icedtea
        {
            get { return Instance._softdrink_4_icedtea; }
        }
        public static CharmDescription softdrink_5_soda
        {
            get { return Instance._softdrink_5_soda; }
        }
        public static CharmDescription softdrink_6_juicebox
        {
            get { return Instance._softdrink_6_juicebox; }
        }
        public static CharmDescription sports_1_1_football
        {
            get { return Instance._sports_1_1_football; }
        }
        public static CharmDescription sports_1_2_golf
        {
            get { return Instance._sports_1_2_golf; }
        }
        public static CharmDescription sports_1_3_basketball
        {
            get { return Instance._sports_1_3_basketball; }
        }
        public static CharmDescription sports_1_4_soccer
        {
            get { return Instance._sports_1_4_soccer; }
        }
        public static CharmDescription sports_1_5_hockey
        {
            get { return Instance._sports_1_5_hockey; }
        }
        public static CharmDescription sports_1_6_baseball
        {
            get { return Instance._sports_1_6_baseball; }
        }
        public static CharmDescription sports_2_1_tennis
        {
            get { return Instance._sports_2_1_tennis; }
        }
        public static CharmDescription sports_2_2_volleyball
        {
            get { return Instance._sports_2_2_volleyball; }
        }
        public static CharmDescription sports_2_3_8ball
        {
            get { return Instance._sports_2_3_8ball; }
        }
        public static CharmDescription sports_2_4_bowling
        {
            get { return Instance._sports_2_4_bowling; }
        }
        public static CharmDescription sports_2_5_wiffleball
        {
            get { return Instance._sports_2_5_wiffleball; }
        }
        public static CharmDescription sports_2_6_pingpong
        {
            get { return Instance._sports_2_6_pingpong; }
        }
        public static CharmDescription summer_1_sunglasses
        {
            get { return Instance._summer_1_sunglasses; }
        }
        public static CharmDescription summer_2_bikini
        {
            get { return Instance._summer_2_bikini; }
        }
        public static CharmDescription summer_3_trunks
        {
            get { return Instance._summer_3_trunks; }
        }
        public static CharmDescription summer_4_inflatableduckring
        {
            get { return Instance._summer_4_inflatableduckring; }
        }
        public static CharmDescription summer_5_beachumbrella
        {
            get { return Instance._summer_5_beachumbrella; }
        }
        public static CharmDescription summer_6_beachball
        {
            get { return Instance._summer_6_beachball; }
        }
        public static CharmDescription sushi_1_sake
        {
            get { return Instance._sushi_1_sake; }
        }
        public static CharmDescription sushi_2_sashimi
        {
            get { return Instance._sushi_2_sashimi; }
        }
        public static CharmDescription sushi_3_roll
        {
            get { return Instance._sushi_3_roll; }
        }
        public static CharmDescription sushi_4_tuna
        {
            get { return Instance._sushi_4_tuna; }
        }
        public static CharmDescription sushi_5_wasabi
        {
            get { return Instance._sushi_5_wasabi; }
        }
        public static CharmDescription sushi_6_miso_bowl
        {
            get { return Instance._sushi_6_miso_bowl; }
        }
        /// <summary>
        /// The symbols getters run from symbols_1_wtf to symbols_6_flame. The 100 in symbols_4_100
        /// is identifier text, so the getter returns a CharmDescription and not a number.
        /// </summary>
        public static CharmDescription symbols_1_wtf
        {
            get { return Instance._symbols_1_wtf; }
        }
        public static CharmDescription symbols_2_questionmark
        {
            get { return Instance._symbols_2_questionmark; }
        }
        public static CharmDescription symbols_3_cancel
        {
            get { return Instance._symbols_3_cancel; }
        }
        public static CharmDescription symbols_4_100
        {
            get { return Instance._symbols_4_100; }
        }
        public static CharmDescription symbols_5_exclamation
        {
            get { return Instance._symbols_5_exclamation; }
        }
        public static CharmDescription symbols_6_flame
        {
            get { return Instance._symbols_6_flame; }
        }
        public static CharmDescription taqueria_1_burrito
        {
            get { return Instance._taqueria_1_burrito; }
        }
        public static CharmDescription taqueria_2_guacamole
        {
            get { return Instance._taqueria_2_guacamole; }
        }
        public static CharmDescription taqueria_3_beerNlime
        {
            get { return Instance._taqueria_3_beerNlime; }
        }
        public static CharmDescription taqueria_4_margaritas
        {
            get { return Instance._taqueria_4_margaritas; }
        }
        public static CharmDescription taqueria_5_enchiladas
        {
            get { return Instance._taqueria_5_enchiladas; }
        }
        public static CharmDescription taqueria_6_chipsNsalsa
        {
            get { return Instance._taqueria_6_chipsNsalsa; }
        }
        public static CharmDescription thanksgiving_1_pilgrimhat
        {
            get { return Instance._thanksgiving_1_pilgrimhat; }
        }
        public static CharmDescription thanksgiving_2_gravyboat
        {
            get { return Instance._thanksgiving_2_gravyboat; }
        }
        public static CharmDescription thanksgiving_3_turkeyleg
        {
            get { return Instance._thanksgiving_3_turkeyleg; }
        }
        public static CharmDescription thanksgiving_4_roastturkey
        {
            get { return Instance._thanksgiving_4_roastturkey; }
        }
        public static CharmDescription thanksgiving_5_pumpkinpie
        {
            get { return Instance._thanksgiving_5_pumpkinpie; }
        }
        public static CharmDescription thanksgiving_6_footballontv
        {
            get { return Instance._thanksgiving_6_footballontv; }
        }
        public static CharmDescription transportation_1_1_car
        {
            get { return Instance._transportation_1_1_car; }
        }
        public static CharmDescription transportation_1_2_truck
        {
            get { return Instance._transportation_1_2_truck; }
        }
        public static CharmDescription transportation_1_3_bus
        {
            get { return Instance._transportation_1_3_bus; }
        }
        public static CharmDescription transportation_1_4_train
        {
            get { return Instance._transportation_1_4_train; }
        }
        public static CharmDescription transportation_1_5_plane
        {
            get { return Instance._transportation_1_5_plane; }
        }
        public static CharmDescription transportation_1_6_helicopter
        {
            get { return Instance._transportation_1_6_helicopter; }
        }
        public static CharmDescription transportation_2_1_streetcar
        {
            get { return Instance._transportation_2_1_streetcar; }
        }
        public static CharmDescription transportation_2_2_sailboat
        {
            get { return Instance._transportation_2_2_sailboat; }
        }
        public static CharmDescription transportation_2_3_motorcycle
        {
            get { return Instance._transportation_2_3_motorcycle; }
        }
        public static CharmDescription transportation_2_4_scooter
        {
            get { return Instance._transportation_2_4_scooter; }
        }
        public static CharmDescription transportation_2_5_suv
        {
            get { return Instance._transportation_2_5_suv; }
        }
        /// <summary>
        /// transportation_2_6_rocket and _4thofJuly_5_rocket are independent properties over
        /// independent fields, though their names share a word.
        /// </summary>
        public static CharmDescription transportation_2_6_rocket
        {
            get { return Instance._transportation_2_6_rocket; }
        }
        public static CharmDescription wealth_1_diamondring
        {
            get { return Instance._wealth_1_diamondring; }
        }
        public static CharmDescription wealth_2_goldbars
        {
            get { return Instance._wealth_2_goldbars; }
        }
        public static CharmDescription wealth_3_monocle
        {
            get { return Instance._wealth_3_monocle; }
        }
        public static CharmDescription wealth_4_tophat
        {
            get { return Instance._wealth_4_tophat; }
        }
        public static CharmDescription wealth_5_moneystack
        {
            get { return Instance._wealth_5_moneystack; }
        }
        public static CharmDescription wealth_6_moneybag
        {
            get { return Instance._wealth_6_moneybag; }
        }
        /// <summary>
        /// The weather family has five getters, weather_1_clouds to weather_5_snow, one per
        /// declared field.
        /// </summary>
        public static CharmDescription weather_1_clouds
        {
            get { return Instance._weather_1_clouds; }
        }
        public static CharmDescription weather_2_rain
        {
            get { return Instance._weather_2_rain; }
        }
        public static CharmDescription weather_3_partlycloudy
        {
            get { return Instance._weather_3_partlycloudy; }
        }
        public static CharmDescription weather_4_thunder
        {
            get { return Instance._weather_4_thunder; }
        }
        public static CharmDescription weather_5_snow
        {
            get { return Instance._weather_5_snow; }
        }
        public static CharmDescription workout_1_dumbbell
        {
            get { return Instance._workout_1_dumbbell; }
        }
        public static CharmDescription workout_2_barbell
        {
            get { return Instance._workout_2_barbell; }
        }
        public static CharmDescription workout_3_runningshoe
        {
            get { return Instance._workout_3_runningshoe; }
        }
        public static CharmDescription workout_4_treadmill
        {
            get { return Instance._workout_4_treadmill; }
        }
        public static CharmDescription workout_5_jumprope
        {
            get { return Instance._workout_5_jumprope; }
        }
        public static CharmDescription workout_6_bicycle
        {
            get { return Instance._workout_6_bicycle; }
        }
        /// <summary>
        /// The work getters follow the workout getters, matching the field order. Both prefixes
        /// start with work, so identifier completion on work will list both families.
        /// </summary>
        public static CharmDescription work_1_briefcase
        {
            get { return Instance._work_1_briefcase; }
        }
        public static CharmDescription work_2_file_folder
        {
            get { return Instance._work_2_file_folder; }
        }
        public static CharmDescription work_3_chart
        {
            get { return Instance._work_3_chart; }
        }
        public static CharmDescription work_4_hard_hat
        {
            get { return Instance._work_4_hard_hat; }
        }
        public static CharmDescription work_5_lunchbox
        {
            get { return Instance._work_5_lunchbox; }
        }
        public static CharmDescription work_6_stapler
        {
            get { return Instance._work_6_stapler; }
        }
        /// <summary>
        /// The zodiac getters cover 12 fields in two digit groups of six. They return fixed fields
        /// and do no lookup by sign or number.
        /// </summary>
        public static CharmDescription zodiac_1_1_aries
        {
            get { return Instance._zodiac_1_1_aries; }
        }
        public static CharmDescription zodiac_1_2_taurus
        {
            get { return Instance._zodiac_1_2_taurus; }
        }
        public static CharmDescription zodiac_1_3_gemini
        {
            get { return Instance._zodiac_1_3_gemini; }
        }
        public static CharmDescription zodiac_1_4_cancer
        {
            get { return Instance._zodiac_1_4_cancer; }
        }
        public static CharmDescription zodiac_1_5_leo
        {
            get { return Instance._zodiac_1_5_leo; }
        }
        public static CharmDescription zodiac_1_6_virgo
        {
            get { return Instance._zodiac_1_6_virgo; }
        }
        public static CharmDescription zodiac_2_1_libra
        {
            get { return Instance._zodiac_2_1_libra; }
        }
        public static CharmDescription zodiac_2_2_scorpio
        {
            get { return Instance._zodiac_2_2_scorpio; }
        }
        public static CharmDescription zodiac_2_3_sagittarius
        {
            get { return Instance._zodiac_2_3_sagittarius; }
        }
        public static CharmDescription zodiac_2_4_capricorn
        {
            get { return Instance._zodiac_2_4_capricorn; }
        }
        public static CharmDescription zodiac_2_5_aquarius
        {
            get { return Instance._zodiac_2_5_aquarius; }
        }
        /// <summary>
        /// This is the last of the 666 static properties. Each reads the field whose name is its
        /// own with one more leading underscore, so a charm added at the end of the fields belongs
        /// here too.
        /// </summary>
        public static CharmDescription zodiac_2_6_pisces
        {
            // Like every getter, this one only reads: it takes no lock and writes nothing.
            // Concurrent reads meet no interference from this code, and the value seen is whatever
            // _zodiac_2_6_pisces holds on the object Instance yields at that moment.
            get { return Instance._zodiac_2_6_pisces; }
        }

        #endregion
    }
}
