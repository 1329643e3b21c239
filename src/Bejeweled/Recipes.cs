/*
 * Publishes a fixed set of recipe descriptions as static properties on a sealed content map typed
 * by Recipes, RecipeBook and RecipeDescription. Each recipe lives in a private readonly field of
 * the object the generic base exposes as Instance. Each static property just reads its field from
 * that object. Callers never create or pass a Recipes object themselves. Every lookup goes through
 * Instance, so if Instance is null when a property is read, the field access throws a
 * NullReferenceException.
 */
using Bejeweled.Content;
using UnityEngine;

namespace Bejeweled
{
	/// <summary>
	/// Recipes passes itself as the first type argument, so the base's Instance is typed as
	/// Recipes. That is what lets the static getters below reach this class's private fields
	/// through it. The class is sealed, so no subclass can stand in for that type.
	/// </summary>
	public sealed class Recipes : GenericContentMap<Recipes, RecipeBook, RecipeDescription>
	{
		/// <summary>
		/// The resource name is a static readonly string, so it is one value shared by the type
		/// rather than stored per instance.
		/// </summary>
		private static readonly string ResourceFile = "AllRecipies_List";

		/// <summary>
		/// There is one field per recipe, twenty-three in all. Being readonly, each can be assigned
		/// only while an instance is constructed, and the getters below never change it.
		/// </summary>
		private readonly RecipeDescription _BlazingSteed;

		private readonly RecipeDescription _BronzeTreat;

		private readonly RecipeDescription _ButterflyMagnet;

		private readonly RecipeDescription _CellSwapper;

		private readonly RecipeDescription _Detonator;

		private readonly RecipeDescription _Hammer;

		private readonly RecipeDescription _MicroScrambler;

		private readonly RecipeDescription _Moustache;

		private readonly RecipeDescription _MysteryGem;

		private readonly RecipeDescription _PhoenixPrism;

		private readonly RecipeDescription _PositiveThinking;

		private readonly RecipeDescription _RainDeer;

		private readonly RecipeDescription _Scrambler;

		private readonly RecipeDescription _Starwhal;

		private readonly RecipeDescription _SwapperDarkCube;

		private readonly RecipeDescription _SwapperFlame;

		private readonly RecipeDescription _SwapperHyper;

		private readonly RecipeDescription _SwapperStar;

		private readonly RecipeDescription _Ticket;

		private readonly RecipeDescription _TideTurner;

		private readonly RecipeDescription _TimeMachine;

		private readonly RecipeDescription _TreasureChestKey;

		private readonly RecipeDescription _WildBull;

		/// <summary>
		/// Every recipe repeats this accessor pattern. Nothing is cached, so each read goes back to
		/// Instance, and a different object there means the next read returns that object's field.
		/// </summary>
		public static RecipeDescription BlazingSteed
		{
			get
			{
				// The base is named explicitly here, but the expression is of type Recipes, which
				// is why the private field is accessible.
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._BlazingSteed;
			}
		}

		public static RecipeDescription BronzeTreat
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._BronzeTreat;
			}
		}

		public static RecipeDescription ButterflyMagnet
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._ButterflyMagnet;
			}
		}

		public static RecipeDescription CellSwapper
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._CellSwapper;
			}
		}

		public static RecipeDescription Detonator
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._Detonator;
			}
		}

		public static RecipeDescription Hammer
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._Hammer;
			}
		}

		public static RecipeDescription MicroScrambler
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._MicroScrambler;
			}
		}

		public static RecipeDescription Moustache
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._Moustache;
			}
		}

		public static RecipeDescription MysteryGem
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._MysteryGem;
			}
		}

		public static RecipeDescription PhoenixPrism
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._PhoenixPrism;
			}
		}

		public static RecipeDescription PositiveThinking
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._PositiveThinking;
			}
		}

		public static RecipeDescription RainDeer
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._RainDeer;
			}
		}

		public static RecipeDescription Scrambler
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._Scrambler;
			}
		}

		public static RecipeDescription Starwhal
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._Starwhal;
			}
		}

		public static RecipeDescription SwapperDarkCube
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._SwapperDarkCube;
			}
		}

		public static RecipeDescription SwapperFlame
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._SwapperFlame;
			}
		}

		public static RecipeDescription SwapperHyper
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._SwapperHyper;
			}
		}

		public static RecipeDescription SwapperStar
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._SwapperStar;
			}
		}

		public static RecipeDescription Ticket
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._Ticket;
			}
		}

		public static RecipeDescription TideTurner
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._TideTurner;
			}
		}

		public static RecipeDescription TimeMachine
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._TimeMachine;
			}
		}

		public static RecipeDescription TreasureChestKey
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._TreasureChestKey;
			}
		}

		/// <summary>
		/// This is the last accessor. Adding a recipe means adding both a private field and a
		/// matching getter like this one, since nothing else in the class exposes the fields.
		/// </summary>
		public static RecipeDescription WildBull
		{
			get
			{
				return GenericContentMap<Recipes, RecipeBook, RecipeDescription>.Instance._WildBull;
			}
		}

		/// <summary>
		/// The public parameterless constructor has an empty body and assigns none of the recipe
		/// fields itself. The class declares no field initializers for them either.
		/// </summary>
		public Recipes()
		{
		}
	}
}
