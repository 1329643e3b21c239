using System;
using System.Runtime.InteropServices;
using AutomationServer.CpuUsageTracking;
using AutomationServer.PerformanceMetrics;
using Bejeweled;
using Bejeweled.Persistence;
using Endure;
using UnityEngine;

namespace UnityPlatform
{
	// The platform as this machine has it: a desktop (standalone) player. Versions, build, locale and
	// the user agent come from the native plug-ins, the IDs from the device ID persistor, files from the
	// file system; a desktop opens web addresses but has no other apps to open, no store review, no
	// crash-reporter prefab, no ads and no GPU or memory tracker.
	public class StandaloneUnityPlatform : SyneRenUnityPlatform
	{
		private readonly IDPersistor IDs = new MobileIDPersistor();

		private static IPlugIns PlugIns { get { return Bejeweled.impl.PlugIns.Instance; } }

		public void Initialize() { }
		public void OnFBReady(string userID) { }
		public void OnSplashDone() { }
		public string GetLocalUID() { return IDs.GetLocalUID(); }
		public string GetGeneratedGUID() { return IDs.GetGeneratedGUID(); }
		public string GetVersionString() { return PlugIns.GetVersionString(); }
		public string GetPrettyVersionString() { return PlugIns.GetVersionStringPretty(); }
		public string GetBuildType() { return PlugIns.GetBuildType(); }
		public string GetBuildNumber() { return PlugIns.GetBuildNumber(); }
		public AppEnvironment.EnvironmentType GetEnvironmentType() { return PlugIns.GetEnvironmentType(); }
		public string GetFacebookAppId() { return PlugIns.GetFacebookAppId(); }
		public string GetPlatformIdentifier() { return Application.platform.ToString(); }
		public string GetOSVersion() { return RuntimeInformation.OSDescription; }
		public string GetHardwareVersion() { return RuntimeInformation.ProcessArchitecture.ToString(); }
		public string GetVendorID() { return PlugIns.GetVendorID(); }
		public bool ShouldSendLocalNotesTelemetry() { return false; }
		public int GetLocalNoteStats() { return 0; }
		public string GetLanguageCode() { return PlugIns.GetCurrLanguageCode(); }
		public string GetCountryCode() { return PlugIns.GetCurrCountryCode(); }
		// No ads account here: the key is empty, and the ads SDK stand-in never fills.
		public string GetSupersonicAppKey() { return string.Empty; }
		public void InitializeSupersonic() { SupersonicManager.instance.Initialize(GetSupersonicAppKey()); }
		public IFile GetFileHandle() { return new FileWrapper(); }
		public string GetPackagedBundleFileName() { return string.Empty; }
		public GameObject PickHockeyAppPrefabForPlatform(GameObject androidAlpha, GameObject iosAlpha, GameObject androidStore, GameObject iosStore) { return null; }
		public bool IsMobile() { return false; }
		public GpuUsageTracker CreateGpuUsageTracker() { return null; }
		public MemoryTracker CreateMemoryTracker() { return null; }
		public CpuUsageTracker CreateCpuUsageTracker() { return new MobileCpuUsageTracker(); }

		// A web address opens in the browser; an app by its package name or scheme is not here.
		public bool CanOpenURL(string url, bool usePackageName = false)
		{
			Uri uri;
			return !usePackageName && Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
		}

		public bool OpenURL(string url, bool usePackageName = false)
		{
			if (!CanOpenURL(url, usePackageName)) return false;
			Application.OpenURL(url);
			return true;
		}

		public void RequestReview() { Debug.Log("UnityPlatform: no store review here"); }
		public string GetUserAgentString() { return PlugIns.GetUserAgentString(); }
		public string GetPlatformString() { return Application.platform.ToString(); }
	}
}
