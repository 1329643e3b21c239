/*
 * Builds labels whose text comes from a string table through an automated localization processor,
 * runs one frame so the processors fill them in, and checks a known key, an unknown key that falls
 * back to itself, and a placeholder replacement.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Bejeweled.Tests
{
	public class PlatformServicesTests
	{
		private static Text Localized(string stringID)
		{
			GameObject label = new GameObject(stringID);
			Text text = label.AddComponent<Text>();
			label.AddComponent<AutomatedLocalizationStringProcessor>().stringID = stringID;
			return text;
		}

		[Fact]
		public void ALabelShowsItsTextFromTheStringTableOrElseItsKeyAndReplacementsAreFilledIn()
		{
			GameRun.Start();
			Text known = Localized("ButtonOK");
			Text unknown = Localized("NoSuchString");
			Engine.Run(1);

			Assert.Equal("OK", known.text);
			Assert.Equal("NoSuchString", unknown.text);
			Assert.Equal("Level 7", App.Localizer.GetLocalizedString("LevelNumber", new Dictionary<string, string> { { "{LEVEL_NUMBER}", "7" } }));
		}
	}
}
