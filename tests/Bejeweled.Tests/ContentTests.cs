/*
 * Checks the static content maps after a fresh GameRun.Start. It covers lookups by key, and checks
 * that each public static UnityEngine.Object property of the listed map types resolves to an
 * object. It also follows the link from a charm colour to its chest.
 */
using System;
using System.Reflection;
using Bejeweled.Content;
using Xunit;

namespace Bejeweled.Tests
{
	public class ContentTests
	{
		[Fact]
		public void AnUnknownKeyFindsNothing()
		{
			GameRun.Start();

			Assert.Null(GenericContentMap<Recipes, RecipeBook, RecipeDescription>.FromKey("NoSuchRecipe"));
			// A lower-case hammer finds nothing, and a null key gives null rather than an
			// exception.
			Assert.Null(GenericContentMap<Recipes, RecipeBook, RecipeDescription>.FromKey("hammer"));
			Assert.Null(GenericContentMap<Stats, StatList, StatDescription>.FromKey(null));
		}

		[Fact]
		public void EveryItemAMapNamesIsInItsData()
		{
			GameRun.Start();

			foreach (Type map in new[] { typeof(Descriptors), typeof(DialogSequences), typeof(SpawnPalettes), typeof(SpawnPaletteSequences),
				typeof(Stats), typeof(Counters), typeof(Recipes), typeof(StaticCharmList) }) {
				foreach (PropertyInfo item in map.GetProperties(BindingFlags.Public | BindingFlags.Static)) {
					if (typeof(UnityEngine.Object).IsAssignableFrom(item.PropertyType)) {
						// UnityEngine.Object converts to false when null or destroyed. The message
						// names the failing map and property.
						Assert.True((UnityEngine.Object)item.GetValue(null), map.Name + "." + item.Name);
					}
				}
			}
		}

		[Fact]
		public void AChestIsFoundByTheColourItIsFor()
		{
			GameRun.Start();

			CharmColor gold = CharmColorList.instance.GetCharmColor("gold");
			Assert.Equal("Gold", gold.name);
			Assert.Equal("Gold", CharmChestList.instance.GetChestForColor(gold).name);
			// The random colour must not be Gold.
			Assert.NotEqual("Gold", CharmColorList.instance.GetRandomCharmColor().name);
		}
	}
}
