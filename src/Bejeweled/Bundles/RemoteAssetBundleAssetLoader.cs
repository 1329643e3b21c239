/*
 * Builds the remote download URL for asset bundles from a template, then hands over to the base
 * loader's Initialize. Platform and environment come from the caller. App version, build type and
 * build number come from the plugin instance. The stream name and the Android compression folder
 * come from text assets under Resources.
 */
using UnityEngine;

namespace Bejeweled.Bundles
{
	public sealed class RemoteAssetBundleAssetLoader : AssetBundleAssetLoader
	{
		public const string AndroidCompressionFilePath = "Bejeweled/Build/AndroidCompression";
		public const string StreamNameFilePath = "Bejeweled/Build/StreamName";
		private const string ServerURLFormat = "{CDN}/assetbundles/{PLATFORM}/{BUILD_TYPE}/{STREAM_NAME}/{VERSION}.{BUILD_NUMBER}/";

		protected sealed override string URL
		{
			get
			{
				return url;
			}
		}

		public override void Initialize(IApplication app, AssetBundleManager manager, string environment, string platform)
		{
			// Placeholders are replaced one at a time, and the URL is complete before
			// base.Initialize runs at the end.
			url = ServerURLFormat.Replace("{CDN}", AssetBundleManager.CdnURL);
			url = url.Replace("{PLATFORM}", platform);
			url = url.Replace("{VERSION}", impl.PlugIns.Instance.GetVersionString());

			overrideURL = false;

			string streamName = GetStringFromTextFile(StreamNameFilePath);

			if( overrideURL )
			{
				url = url.Replace("{ENVIRONMENT}", overrideEnvironment.ToString().ToLower());
				url = url.Replace("{BUILD_TYPE}", overrideBuildType.ToString().ToLower());
				url = url.Replace("{BUILD_NUMBER}", overrideBuildNumber.ToString());
				url = url.Replace("{STREAM_NAME}", overrideStreamName.ToString().ToLower());
			}
			else
			{
				url = url.Replace("{ENVIRONMENT}", environment.ToLower());
				url = url.Replace("{BUILD_TYPE}", impl.PlugIns.Instance.GetBuildType().ToLower());
				url = url.Replace("{BUILD_NUMBER}", impl.PlugIns.Instance.GetBuildNumber());
				url = url.Replace("{STREAM_NAME}", streamName);
			}

			// Appending the compression folder and a slash gives
			// {CDN}/assetbundles/<platform>/<build type>/<stream>/<version>.<build
			// number>/<compression>/.
			url = url + GetStringFromTextFile(AndroidCompressionFilePath) + "/";

			base.Initialize(app, manager, environment, platform);
		}

		private enum Streams
		{
			Dev,
			Content,
			Feature,
			Rel,
		}

		private enum Environments
		{
			Test,
			Nightly,
			Feature,
			Content,
			Stage,
			Live,
		}

		private enum BuildTypes
		{
			Continuous,
			Nightly,
			Release,
			ReleaseCheat,
		}

		/// <summary>
		/// Resources.Load returns null for a missing path, so the resource has to exist. Its text
		/// is used exactly as stored, and the asset is unloaded once the text is copied.
		/// </summary>
		private string GetStringFromTextFile(string textFilePath)
		{
			TextAsset textAsset = Resources.Load<TextAsset>(textFilePath);
			string result = textAsset.text;
			Resources.UnloadAsset(textAsset);
			return result;
		}

		private string url;

		[SerializeField]
		private bool overrideURL;

		[SerializeField]
		private Environments overrideEnvironment;

		[SerializeField]
		private BuildTypes overrideBuildType;

		[SerializeField]
		private int overrideBuildNumber;

		[SerializeField]
		private Streams overrideStreamName;
	}
}
