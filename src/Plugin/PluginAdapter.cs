/*
 * Bridge to the native plugin. It covers initialization and startup notices, version, build and
 * environment queries, opening and checking URLs, user-agent and platform strings, and review
 * requests.
 */
using System;

namespace Plugin
{
	public interface PluginAdapter
	{
		void Initialize();

		void OnFBReady(String userID);

		void OnSplashDone();

		String GetVersionString();

		String GetPrettyVersionString();

		String GetBuildType();

        String GetBuildNumber();

		Bejeweled.AppEnvironment.EnvironmentType GetEnvironmentType();

		Boolean OpenURL(String url, Boolean usePackageName);

		Boolean CanOpenURL(String url, Boolean usePackageName);

        String GetUserAgentString();

        String GetPlatformString();

        void RequestReview();
	}
}
