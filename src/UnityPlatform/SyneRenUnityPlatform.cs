/*
 * Declares the platform-services contract: lifecycle hooks, identity and version strings, locale
 * codes, Supersonic setup, file access, performance-tracker factories, URL opening and review
 * requests; no order of calls is fixed here.
 */
using Bejeweled;
using Bejeweled.Api;
using static Bejeweled.AppEnvironment;
using Bejeweled.Localization;
using Chronos;

using Endure;
using Endure.Assertions;

using UnityEngine;

namespace UnityPlatform
{
    public interface SyneRenUnityPlatform
    {
        void Initialize();
        void OnFBReady(string userID);
        void OnSplashDone();
        string GetLocalUID();
        string GetGeneratedGUID();
        string GetVersionString();
        string GetPrettyVersionString();
        string GetBuildType();
        string GetBuildNumber();
        /// <summary>
        /// EnvironmentType resolves through the using static import of Bejeweled.AppEnvironment.
        /// </summary>
        EnvironmentType GetEnvironmentType();
        string GetFacebookAppId();
        string GetPlatformIdentifier();
        string GetOSVersion();
        string GetHardwareVersion();
        string GetVendorID();
        bool ShouldSendLocalNotesTelemetry();
        int GetLocalNoteStats();

        string GetLanguageCode();
        string GetCountryCode();

        string GetSupersonicAppKey();
        void InitializeSupersonic();

        IFile GetFileHandle();
        string GetPackagedBundleFileName();
        /// <summary>
        /// Four candidate prefabs go in and one comes back; the choice rule belongs to
        /// implementers.
        /// </summary>
        GameObject PickHockeyAppPrefabForPlatform( GameObject androidAlpha, GameObject iosAlpha, GameObject androidStore, GameObject iosStore );
        bool IsMobile();

        /// <summary>
        /// These return types are fully qualified since AutomationServer.PerformanceMetrics is not
        /// imported here.
        /// </summary>
        AutomationServer.PerformanceMetrics.GpuUsageTracker CreateGpuUsageTracker();
        AutomationServer.PerformanceMetrics.MemoryTracker CreateMemoryTracker();
        AutomationServer.PerformanceMetrics.CpuUsageTracker CreateCpuUsageTracker();
        /// <summary>
        /// The false defaults are compiled into each caller, so changing them needs callers
        /// rebuilt.
        /// </summary>
        bool CanOpenURL( string url, bool usePackageName = false );
        bool OpenURL( string url, bool usePackageName = false );

        void RequestReview();

        string GetUserAgentString();
        string GetPlatformString();
    }
}
