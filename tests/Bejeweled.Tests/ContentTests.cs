using System;
using System.Reflection;
using Bejeweled.Content;
using Xunit;

namespace Bejeweled.Tests
{
	public class ContentTests
	{
		[Fact]
		public void NamedContentIsFoundWithItsValues()
		{
			GameRun.Start();

			Assert.Equal("Blue", Descriptors.dBlue.name);
			Assert.Equal(Descriptors.Blue, Descriptors.dBlue.IntValue);
			Assert.NotEqual(Descriptors.Red, Descriptors.Blue);

			StatDescription stat = Stats.BoostUnlocksProfileMax;
			Assert.Equal("BoostUnlocks", stat.Counter.Key());
			Assert.Equal(Scope.Profile, stat.Lifetime);
			Assert.Equal(Track.Max, stat.TrackAs);

			RecipeDescription hammer = GenericContentMap<Recipes, RecipeBook, RecipeDescription>.FromKey("Hammer");
			Assert.Same(Recipes.Hammer, hammer);
			Assert.Equal("Hammer", hammer.Output.Key());
			Assert.Contains(hammer, GenericContentMap<Recipes, RecipeBook, RecipeDescription>.All.Items());

			Assert.Contains(Counters.BoostUnlocksUsed, GenericContentMap<Counters, CounterList, CounterDescription>.All.Items());
		}

		[Fact]
		public void AnUnknownKeyFindsNothing()
		{
			GameRun.Start();

			Assert.Null(GenericContentMap<Recipes, RecipeBook, RecipeDescription>.FromKey("NoSuchRecipe"));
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
			Assert.NotEqual("Gold", CharmColorList.instance.GetRandomCharmColor().name);
		}
	}
}
