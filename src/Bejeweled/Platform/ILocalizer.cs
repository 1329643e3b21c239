/*
 * Declares the localization contract the UI code relies on. It covers text lookup by key with
 * optional placeholder replacements, locale-aware formatting of durations, numbers, dates and
 * links, and country checks. It also has helpers that write text into Unity Text, TextMesh and
 * TextMesh Pro fields. Each text component type gets its own overload, so callers never convert
 * between them.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Bejeweled.Platform
{
    public interface ILocalizer
    {
        Language CurrentLanguage { get; }
        string CurrentLocale { get; }

        string GetLocalizedString(string key, Dictionary<string, string> replacements = null);
        /// <summary>
        /// Both time formatters take the same optional limits: at most 4 fields by default, zero
        /// fields displayed unless displayZeroFields is false, and forceMinutesOnly off.
        /// </summary>
        string GetTimeString(System.TimeSpan timeSpan, int maxTimeFields = 4, bool displayZeroFields = true, bool forceMinutesOnly = false);
        string GetTimeStringLong(System.TimeSpan timeSpan, int maxTimeFields = 4, bool displayZeroFields = true, bool forceMinutesOnly = false);
        string FormatNumber(int number);
        string FormatDate(System.DateTime date);
        string FormatLinkForLocale(string urlToProcess);

        string GetCurrencySymbol();

        string GetCurrentCountryCode();
        string GetCarrierCountryCode();
        bool IsEUCountryCode();
        bool IsGermany();

        void UpdateDictionaryWithEventStrings(Dictionary<string, object> eventStrings);

        void UpdateTextWithLocalizedString(TextMeshProUGUI textField, string key, Dictionary<string, string> replacements = null);
        void UpdateTextWithLocalizedString(Text textField, string key, Dictionary<string, string> replacements = null);
		void UpdateTextWithLocalizedString(TextMesh textField, string key, Dictionary<string, string> replacements = null);

        void UpdateTextWithString(Text textField, string newString);
		void UpdateTextWithString(TextMesh textField, string newString);
        void UpdateTextWithString(TextMeshProUGUI textField, string newString);

        /// <summary>
        /// The name helpers take a SocialProfile rather than a string, and both FitNameToText
        /// overloads default tryEntireNameFirst to false.
        /// </summary>
        string GetAbbreviatedName(SocialProfile profile);

        void FitNameToText(Text textField, SocialProfile profile, bool tryEntireNameFirst = false);

        void FitStringToText(Text textField, string content);

        void FitNameToText(TextMeshProUGUI textField, SocialProfile profile, bool tryEntireNameFirst = false);

        void FitStringToText(TextMeshProUGUI textField, string content);

        Font GetReplacementFont(Font originalFont);
    }
}
