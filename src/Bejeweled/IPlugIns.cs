/*
 * Declares the native platform services the game calls into: locale and currency formatting,
 * device and build details, storage in the registry, keychain and iCloud, Facebook deep links and
 * messaging, version checks, network status and screen notches. Each member is a direct query or
 * command with no shared state at this level. Some calls, such as RegisterNetworkMonitor and
 * ShowFacebookMFS, take an object name and a method name rather than a delegate.
 */
using System;
using UnityEngine.Networking;

namespace Bejeweled
{
    public interface IPlugIns
    {
        void PassCheckpoint(string checkpoint);

        // Submits string feedback for the given level.
        void SubmitUserFeedback(string levelKey, string feedback);

        // Which country (lowercase two letters) are we in, per telephony report (NOT device locale)?
        string GetCurrCountryCode();

        // If GetPhoneCountry fails, use this carrier's ISO country code as a fallback.
        // In the US, this reports the same as GetCurrCountryCode. Empty string if none available.
        string GetCarrierCountryCode();

        // Get the language code from the devices current locale.
        string GetCurrLanguageCode();

        // ie. "en" and "US"
        string GetCurrLocaleCode(bool useAppDefined = true);

        string GetCurrencyCode();
        string GetCurrencySymbol();
        /// <summary>
        /// The int overload groups digits in threes by default; the double overload has no defaults
        /// and also chooses whether the value is currency and whether a symbol is shown.
        /// </summary>
        string FormatNumberWithLocaleAwareness(int input, int groupingSize = 3);
        string FormatNumberWithLocaleAwareness(double input, int groupingSize, bool inputIsCurrency, bool withCurrencySymbol);

        float GetSystemVolume();
        string GetTextFromClipboard();
        float GetBatteryLevel();

        bool CanOpenSettingsApp();

        // Go to the system level settings, should be used with explanation of why it is needed.
        void OpenSettingsApp();

        // Set of app version strings, with increasingly developer-focused data.
        string GetVersionString();
        string GetVersionStringPretty();
        string GetInternalVersionString();

        // Simple readback of bundle id.
        string GetBundleId();

        // For Analytics, info, these will contain lots of junk like os names and version numbers.
        string GetUserAgentString();

        // Registry access
        string GetValueFromRegistry(string key, string defaultValue, bool obfuscated = true);
        void SaveValueToRegistry(string key, string value, bool obfuscated = true);

        // So you can store and retrieve values in order from a list in the registry as an array of values.
        void SaveValueToArrayInRegistry(string arrayName, string value);
        /// <summary>
        /// Returns the position of value within the named registry array that
        /// SaveValueToArrayInRegistry writes to.
        /// </summary>
        int GetValueIndexFromArrayInRegistry(string arrayName, string value);


        // Badge syscalls
        void SetApplicationBadgeNumber(int number);
        int GetApplicationBadgeNumber();

        void ShowFacebookMFS(string objectName, string function, string title, string message, string[] suggestions, string objectId, string data);
        void MinimizeApp();
        void ForceAppCrash();

        // Used when users can use multi-finger gestures in areas that can't recover from multiple simulatenous input events
        void DisableMultiTouch();

        string GetVendorID();
        string GetAdvertiserID();

        string GetDeviceName();

        string GetBuildType();

        string GetBuildNumber();

        /// <summary>
        /// Returns an AppEnvironment enum value, while GetBuildType gives a string.
        /// </summary>
        AppEnvironment.EnvironmentType GetEnvironmentType();

        string GetFacebookAppId();

        // Facebook Deep linking
        void RegisterDeepLinkCommand(string command, string[] schemes, string func);
        /// <summary>
        /// Deep links take three kinds of registration: a command with its schemes and function
        /// name, an object name, and each scheme with whether it is allowed externally.
        /// </summary>
        void RegisterDeepLinkObject(string name);
        void RegisterDeepLinkScheme(string scheme, bool allowExternal);

        // Version check
        void InitializeVersionCheck();
        /// <summary>
        /// These are two separate answers, so a version can be supported while a newer one is
        /// available; ShowUpgradeDialog's flag chooses a forced or optional upgrade.
        /// </summary>
        bool IsCurrentVersionSupported();
        bool IsNewVersionAvailable();
        void ShowUpgradeDialog(bool forceUpgrade);

        // Network Status Change
        void RegisterNetworkMonitor(string objName, string funcName);
        /// <summary>
        /// forceRefresh defaults to false, so callers pass true only when they need a new reading.
        /// </summary>
        NetworkMonitorStatus GetNetworkStatus(bool forceRefresh = false);

        // DEPRECATED
        bool IsNetworkReachable();

        // keychain
        void WriteItemToKeyChain(string identifier, string key, string value);
        /// <summary>
        /// Keychain items are addressed by identifier plus key on write, read and reset alike.
        /// </summary>
        string ReadItemFromKeyChain(string identifier, string key);
        void ResetKeychainItem(string identifier, string key);

        // iCloud
        bool IsICloudContainerAvailable();
        /// <summary>
        /// Both sync flags default to false, and writes and resets also default to not syncing at
        /// once.
        /// </summary>
        string ReadItemFromICloud(string key, bool syncBeforeQuery = false, bool queryOnlyOnSyncSuccess = false);
        void WriteItemToICloud(string key, string value, bool syncImmediately = false);
        void ResetICloudItem(string key, bool syncImmediately = false);
        void SyncFS();

        string GetPlatformPartnerAffiliations();

        // UseLifeCycle callbacks
        void OnApplicationPause();
        void OnApplicationResume();

        bool IsDeviceiPhoneX();

        bool IsAndroidNotchPresent();
        /// <summary>
        /// Notch heights come back as separate top and bottom ints, next to the bool
        /// IsAndroidNotchPresent check.
        /// </summary>
        int GetTopNotchDisplayHeight();
        int GetBottomNotchDisplayHeight();
    }
}
