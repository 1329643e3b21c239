using System;
using System.Collections.Generic;
using System.Globalization;
using Bejeweled.Platform;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Bejeweled.Localization
{
	// The game's texts by key from its string table (Resources/LocalizedStrings: a JSON object of key
	// to text, in English); a key the table does not hold shows as itself. Replacements such as
	// {ITEM_NAME} are put in as given. Locale, country and number formats come from the plug-ins.
	public class Localizer : ILocalizer
	{
		private static readonly string[] EUCountryCodes = { "at", "be", "bg", "hr", "cy", "cz", "dk", "ee", "fi", "fr", "de", "gr", "hu", "ie", "it", "lv", "lt", "lu", "mt", "nl", "pl", "pt", "ro", "sk", "si", "es", "se" };
		private static readonly string[] ShortUnits = { "d", "h", "m", "s" };
		private static readonly string[] LongUnits = { " day", " hour", " minute", " second" };

		private readonly IPlugIns PlugIns;
		private readonly Dictionary<string, string> Strings;

		public Localizer(IPlugIns plugIns)
		{
			PlugIns = plugIns;
			TextAsset table = Resources.Load<TextAsset>("LocalizedStrings");
			Strings = table != null ? JsonConvert.DeserializeObject<Dictionary<string, string>>(table.text) : new Dictionary<string, string>();
		}

		public Language CurrentLanguage { get { return Language.English; } }
		public string CurrentLocale { get { return PlugIns.GetCurrLocaleCode(); } }

		public string GetLocalizedString(string key, Dictionary<string, string> replacements = null)
		{
			string text;
			if (key == null || !Strings.TryGetValue(key, out text)) {
				return key;
			}
			if (replacements != null) {
				foreach (KeyValuePair<string, string> replacement in replacements) {
					text = text.Replace(replacement.Key, replacement.Value);
				}
			}
			return text;
		}

		public string GetTimeString(TimeSpan timeSpan, int maxTimeFields = 4, bool displayZeroFields = true, bool forceMinutesOnly = false)
		{
			return TimeString(timeSpan, maxTimeFields, displayZeroFields, forceMinutesOnly, false);
		}

		public string GetTimeStringLong(TimeSpan timeSpan, int maxTimeFields = 4, bool displayZeroFields = true, bool forceMinutesOnly = false)
		{
			return TimeString(timeSpan, maxTimeFields, displayZeroFields, forceMinutesOnly, true);
		}

		// Days, hours, minutes and seconds from the first field that is not zero, at most maxFields of
		// them; forceMinutesOnly shows the whole span in minutes.
		private static string TimeString(TimeSpan span, int maxFields, bool zeroFields, bool minutesOnly, bool longUnits)
		{
			long[] values = minutesOnly ? new long[] { 0, 0, (long)span.TotalMinutes } : new long[] { span.Days, span.Hours, span.Minutes, span.Seconds };
			int first = 0;
			while (first < values.Length - 1 && values[first] == 0) {
				first++;
			}
			List<string> fields = new List<string>();
			for (int i = first; i < values.Length && i < first + maxFields; i++) {
				if (values[i] != 0 || zeroFields || i == first) {
					fields.Add(values[i] + (longUnits ? LongUnits[i] + (values[i] == 1 ? "" : "s") : ShortUnits[i]));
				}
			}
			return string.Join(" ", fields.ToArray());
		}

		public string FormatNumber(int number) { return PlugIns.FormatNumberWithLocaleAwareness(number); }

		public string FormatDate(DateTime date) { return date.ToString("d", CultureInfo.CurrentCulture); }

		// The links the game holds are already chosen by locale (LegalLinkLocator).
		public string FormatLinkForLocale(string urlToProcess) { return urlToProcess; }

		public string GetCurrencySymbol() { return PlugIns.GetCurrencySymbol(); }

		public string GetCurrentCountryCode() { return PlugIns.GetCurrCountryCode(); }

		public string GetCarrierCountryCode() { return PlugIns.GetCarrierCountryCode(); }

		public bool IsEUCountryCode() { return Array.IndexOf(EUCountryCodes, GetCurrentCountryCode()) >= 0; }

		public bool IsGermany() { return GetCurrentCountryCode() == "de"; }

		// Texts that come with a live event join the table under their keys.
		public void UpdateDictionaryWithEventStrings(Dictionary<string, object> eventStrings)
		{
			foreach (KeyValuePair<string, object> entry in eventStrings) {
				Strings[entry.Key] = Convert.ToString(entry.Value, CultureInfo.InvariantCulture);
			}
		}

		public void UpdateTextWithLocalizedString(TextMeshProUGUI textField, string key, Dictionary<string, string> replacements = null)
		{
			textField.text = GetLocalizedString(key, replacements);
		}

		public void UpdateTextWithLocalizedString(Text textField, string key, Dictionary<string, string> replacements = null)
		{
			textField.text = GetLocalizedString(key, replacements);
		}

		public void UpdateTextWithLocalizedString(TextMesh textField, string key, Dictionary<string, string> replacements = null)
		{
			textField.text = GetLocalizedString(key, replacements);
		}

		public void UpdateTextWithString(Text textField, string newString) { textField.text = newString; }

		public void UpdateTextWithString(TextMesh textField, string newString) { textField.text = newString; }

		public void UpdateTextWithString(TextMeshProUGUI textField, string newString) { textField.text = newString; }

		// The first name and the last name's initial ("Ann B."), or the name as given.
		public string GetAbbreviatedName(SocialProfile profile)
		{
			if (string.IsNullOrEmpty(profile.firstName)) {
				return profile.name;
			}
			return string.IsNullOrEmpty(profile.lastName) ? profile.firstName : profile.firstName + " " + profile.lastName[0] + ".";
		}

		// Nothing is drawn here, so any text fits its field: the entire name when it is tried first.
		public void FitNameToText(Text textField, SocialProfile profile, bool tryEntireNameFirst = false)
		{
			textField.text = tryEntireNameFirst ? profile.name : GetAbbreviatedName(profile);
		}

		public void FitStringToText(Text textField, string content) { textField.text = content; }

		public void FitNameToText(TextMeshProUGUI textField, SocialProfile profile, bool tryEntireNameFirst = false)
		{
			textField.text = tryEntireNameFirst ? profile.name : GetAbbreviatedName(profile);
		}

		public void FitStringToText(TextMeshProUGUI textField, string content) { textField.text = content; }

		// English texts are shown in the fonts the views name.
		public Font GetReplacementFont(Font originalFont) { return originalFont; }
	}
}
