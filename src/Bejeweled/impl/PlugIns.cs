using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Bejeweled.impl
{
	// The native plug-ins as this machine has them: the desktop. Locale, number formats, the registry
	// (kept in PlayerPrefs), versions (from the app's assembly), the device name and the network are
	// real; what only a phone has (telephony, badges, clipboard, keychain, iCloud, notches, Facebook's
	// native dialogs, store version checks) answers "not available".
	public class PlugIns : IPlugIns
	{
		public static IPlugIns Instance { get; private set; }

		private int BadgeNumber;
		private string DeepLinkObject;
		private readonly Dictionary<string, string> DeepLinkCommands = new Dictionary<string, string>();
		private readonly List<string> PendingDeepLinks = new List<string>();
		private string NetworkMonitor;

		public PlugIns()
		{
			Instance = this;
		}

		private static Assembly AppAssembly { get { return Assembly.GetEntryAssembly() ?? typeof(PlugIns).Assembly; } }

		public void PassCheckpoint(string checkpoint) { Debug.Log("PlugIns: checkpoint " + checkpoint); }

		public void SubmitUserFeedback(string levelKey, string feedback) { Debug.Log("PlugIns: feedback on " + levelKey + ": " + feedback); }

		// No telephony here: the country is the one of the machine's locale.
		public string GetCurrCountryCode() { return RegionInfo.CurrentRegion.TwoLetterISORegionName.ToLowerInvariant(); }

		public string GetCarrierCountryCode() { return string.Empty; }

		public string GetCurrLanguageCode() { return CultureInfo.CurrentCulture.TwoLetterISOLanguageName; }

		// The app's own locale is the one its texts are shown in; the device's is the regional one.
		public string GetCurrLocaleCode(bool useAppDefined = true)
		{
			return (useAppDefined ? CultureInfo.CurrentUICulture : CultureInfo.CurrentCulture).Name.Replace('-', '_');
		}

		public string GetCurrencyCode() { return RegionInfo.CurrentRegion.ISOCurrencySymbol; }

		public string GetCurrencySymbol() { return CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol; }

		public string FormatNumberWithLocaleAwareness(int input, int groupingSize = 3)
		{
			return FormatNumberWithLocaleAwareness(input, groupingSize, false, false);
		}

		// Plain numbers keep up to two decimals; currency takes the locale's own decimals.
		public string FormatNumberWithLocaleAwareness(double input, int groupingSize, bool inputIsCurrency, bool withCurrencySymbol)
		{
			NumberFormatInfo format = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
			format.NumberGroupSizes = format.CurrencyGroupSizes = new[] { groupingSize };
			if (!withCurrencySymbol) {
				format.CurrencySymbol = string.Empty;
			}
			return inputIsCurrency ? input.ToString("C", format).Trim() : input.ToString("#,0.##", format);
		}

		// -1: not known here.
		public float GetSystemVolume() { return -1f; }

		public string GetTextFromClipboard() { return string.Empty; }

		public float GetBatteryLevel() { return -1f; }

		public bool CanOpenSettingsApp() { return false; }

		public void OpenSettingsApp() { Debug.Log("PlugIns: no settings app here"); }

		public string GetVersionString() { return AppAssembly.GetName().Version.ToString(3); }

		public string GetVersionStringPretty() { return GetVersionString() + " (" + GetBuildNumber() + ")"; }

		public string GetInternalVersionString()
		{
			AssemblyInformationalVersionAttribute info = AppAssembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>();
			return GetVersionStringPretty() + " " + GetBuildType() + (info != null ? " " + info.InformationalVersion : string.Empty);
		}

		public string GetBundleId() { return AppAssembly.GetName().Name; }

		public string GetUserAgentString()
		{
			return GetBundleId() + "/" + GetVersionString() + " (" + RuntimeInformation.OSDescription + "; " + RuntimeInformation.FrameworkDescription + ")";
		}

		// The registry is kept in PlayerPrefs, saved at once. Obfuscated values are stored as given.
		public string GetValueFromRegistry(string key, string defaultValue, bool obfuscated = true)
		{
			return PlayerPrefs.GetString(key, defaultValue);
		}

		public void SaveValueToRegistry(string key, string value, bool obfuscated = true)
		{
			PlayerPrefs.SetString(key, value);
			PlayerPrefs.Save();
		}

		// An array is its count under "<name>.Count" and its values under "<name>.<index>".
		public void SaveValueToArrayInRegistry(string arrayName, string value)
		{
			int count = PlayerPrefs.GetInt(arrayName + ".Count", 0);
			PlayerPrefs.SetString(arrayName + "." + count, value);
			PlayerPrefs.SetInt(arrayName + ".Count", count + 1);
			PlayerPrefs.Save();
		}

		public int GetValueIndexFromArrayInRegistry(string arrayName, string value)
		{
			int count = PlayerPrefs.GetInt(arrayName + ".Count", 0);
			for (int i = 0; i < count; i++) {
				if (PlayerPrefs.GetString(arrayName + "." + i) == value) {
					return i;
				}
			}
			return -1;
		}

		public void SetApplicationBadgeNumber(int number) { BadgeNumber = number; }

		public int GetApplicationBadgeNumber() { return BadgeNumber; }

		// No Facebook app here to show the selector: the result is an error, sent back as the native side would.
		public void ShowFacebookMFS(string objectName, string function, string title, string message, string[] suggestions, string objectId, string data)
		{
			Debug.Log("PlugIns: no native Facebook friend selector for \"" + title + "\"");
			GameObject target = GameObject.Find(objectName);
			if (target != null) {
				target.SendMessage(function, "error");
			}
		}

		public void MinimizeApp() { Debug.Log("PlugIns: the app cannot be minimized here"); }

		public void ForceAppCrash() { Environment.FailFast("PlugIns.ForceAppCrash"); }

		// No touch screen here.
		public void DisableMultiTouch() { }

		public string GetVendorID() { return string.Empty; }

		public string GetAdvertiserID() { return string.Empty; }

		public string GetDeviceName() { return Environment.MachineName; }

		public string GetBuildType()
		{
			AssemblyConfigurationAttribute configuration = AppAssembly.GetCustomAttribute<AssemblyConfigurationAttribute>();
			return configuration != null ? configuration.Configuration : string.Empty;
		}

		public string GetBuildNumber() { return AppAssembly.GetName().Version.Revision.ToString(); }

		// A release build runs against the live servers, any other against stage.
		public AppEnvironment.EnvironmentType GetEnvironmentType()
		{
			return GetBuildType() == "Release" ? AppEnvironment.EnvironmentType.Live : AppEnvironment.EnvironmentType.Stage;
		}

		public string GetFacebookAppId() { return string.Empty; }

		// A deep link that opens the game ("scheme://command?name=value&..."), as the phone's system hands
		// it over: its command's method, registered for its scheme, gets the parameters as a JSON object,
		// on the deep link object (once that is registered).
		public void OpenDeepLink(string url)
		{
			if (DeepLinkObject == null)
			{
				PendingDeepLinks.Add(url);
				return;
			}
			int schemeEnd = url.IndexOf("://");
			string[] parts = schemeEnd < 0 ? null : url.Substring(schemeEnd + 3).Split('#')[0].Split(new[] { '?' }, 2);
			string func;
			if (parts == null || !DeepLinkCommands.TryGetValue(url.Substring(0, schemeEnd) + "://" + parts[0].TrimEnd('/'), out func))
			{
				Debug.Log("PlugIns: no deep link command for " + url);
				return;
			}
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			foreach (string pair in parts.Length > 1 ? parts[1].Split('&') : new string[0])
			{
				string[] nameValue = pair.Split(new[] { '=' }, 2);
				parameters[nameValue[0]] = nameValue.Length > 1 ? nameValue[1] : string.Empty;
			}
			GameObject.Find(DeepLinkObject).SendMessage(func, Endure.Json.Serialize(parameters));
		}

		public void RegisterDeepLinkCommand(string command, string[] schemes, string func)
		{
			foreach (string scheme in schemes)
			{
				DeepLinkCommands[scheme + "://" + command] = func;
			}
			Debug.Log("PlugIns: deep link command " + command + " -> " + func + " (" + string.Join(", ", schemes) + ")");
		}

		public void RegisterDeepLinkObject(string name)
		{
			DeepLinkObject = name;
			Debug.Log("PlugIns: deep link object " + name);
			PendingDeepLinks.ForEach(OpenDeepLink);
			PendingDeepLinks.Clear();
		}

		public void RegisterDeepLinkScheme(string scheme, bool allowExternal)
		{
			Debug.Log("PlugIns: deep link scheme " + scheme + (allowExternal ? " (external)" : ""));
		}

		// No store to ask: this version is supported and the newest.
		public void InitializeVersionCheck() { }

		public bool IsCurrentVersionSupported() { return true; }

		public bool IsNewVersionAvailable() { return false; }

		public void ShowUpgradeDialog(bool forceUpgrade) { Debug.Log("PlugIns: no upgrade to show"); }

		// The status is read afresh on every call; changes are not reported here.
		public void RegisterNetworkMonitor(string objName, string funcName)
		{
			NetworkMonitor = objName + "." + funcName;
			Debug.Log("PlugIns: network monitor " + NetworkMonitor);
		}

		public NetworkMonitorStatus GetNetworkStatus(bool forceRefresh = false)
		{
			NetworkInterface[] up = NetworkInterface.GetAllNetworkInterfaces()
				.Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback).ToArray();
			if (up.Length == 0) {
				return NetworkMonitorStatus.None;
			}
			return up.All(n => n.NetworkInterfaceType == NetworkInterfaceType.Wwanpp || n.NetworkInterfaceType == NetworkInterfaceType.Wwanpp2)
				? NetworkMonitorStatus.Data3G : NetworkMonitorStatus.Wifi;
		}

		public bool IsNetworkReachable() { return GetNetworkStatus() != NetworkMonitorStatus.None; }

		// No keychain or iCloud here: nothing is kept, nothing is found.
		public void WriteItemToKeyChain(string identifier, string key, string value) { }

		public string ReadItemFromKeyChain(string identifier, string key) { return string.Empty; }

		public void ResetKeychainItem(string identifier, string key) { }

		public bool IsICloudContainerAvailable() { return false; }

		public string ReadItemFromICloud(string key, bool syncBeforeQuery = false, bool queryOnlyOnSyncSuccess = false) { return string.Empty; }

		public void WriteItemToICloud(string key, string value, bool syncImmediately = false) { }

		public void ResetICloudItem(string key, bool syncImmediately = false) { }

		// Files are written straight to the disk here.
		public void SyncFS() { }

		public string GetPlatformPartnerAffiliations() { return string.Empty; }

		public void OnApplicationPause() { }

		public void OnApplicationResume() { }

		public bool IsDeviceiPhoneX() { return false; }

		public bool IsAndroidNotchPresent() { return false; }

		public int GetTopNotchDisplayHeight() { return 0; }

		public int GetBottomNotchDisplayHeight() { return 0; }
	}
}
