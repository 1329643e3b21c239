/*
 * Implements ISocial as a component that does nothing. It never logs in, holds no profile or
 * friend data, ignores every request, and raises none of its events.
 */
using System;
using System.Collections.Generic;
using Bejeweled.Content;
using UnityEngine;

namespace Bejeweled
{
	/// <summary>
	/// The social manager of a network the game has no manager for: never logged in, no data, no
	/// dialogs.
	/// </summary>
	public class NullSocialManager : MonoBehaviour, ISocial
	{
		/// <summary>
		/// These events are declared for ISocial but never raised here, so a subscriber never hears
		/// back, not even after Initialize or Login.
		/// </summary>
		public event OnSocialNetworkInitializedDelegate OnSocialNetworkInitialized;
		public event Action<SocialNetwork> OnSocialNetworkLogin;
		public event OnSocialNetworkLoginChangedDelegate OnSocialNetworkLoginChanged;
		public event OnSocialNetworkDataLoadedDelegate OnSocialNetworkDataLoaded;
		public event OnSocialNetworkLoadingFailedDelegate OnSocialNetworkLoadingFailed;
		public event OnSocialNetworkProfilePictureLoadedDelegate OnSocialNetworkProfilePictureLoaded;
		public event OnSocialNetworkAchievementPostResultDelegate OnSocialNetworkAchievementPostResult;
		public event OnSocialNetworkLeaderBoardPostResultDelegate OnSocialNetworkLeaderBoardPostResult;
		public event OnSocialNetworkPermissionAuthorizedDelegate OnSocialNetworkPermissionAuthorized;
		public event OnSocialNetworkAppRequestDataLoadedDelegate OnSocialNetworkAppRequestDataLoaded;

		/// <summary>
		/// Initialize, Login, Logout and ReloadData have empty bodies, so nothing changes state and
		/// nothing loads.
		/// </summary>
		public void Initialize() { }
		public void Login() { }
		public void Logout() { }
		public void ReloadData() { }

		/// <summary>
		/// Returns null even when fallbackToCache is true.
		/// </summary>
		public string GetAccessToken(bool fallbackToCache = true) { return null; }
		public bool IsDataLoaded() { return false; }
		public bool IsAuthenticated() { return false; }
		public bool IsCompliantForSocialFeatures() { return false; }
		/// <summary>
		/// Returns null for every uid, including the default of null.
		/// </summary>
		public SocialProfile? GetProfile(string uid = null) { return null; }
		/// <summary>
		/// Returns null rather than an empty list, so iterating the result without a null check
		/// throws.
		/// </summary>
		public List<string> GetFriendIds() { return null; }
		/// <summary>
		/// Posted scores are dropped.
		/// </summary>
		public void PostLeaderBoard(ILeaderBoard leaderBoard, int score, string uid = null) { }
		/// <summary>
		/// This method and every bool method below return false: nothing is shown, loaded, granted,
		/// authorized or deleted.
		/// </summary>
		public bool ShowUI(SocialDialogConfiguration config = null) { return false; }
		public bool LoadUserProfilePicture(string uid = null) { return false; }
		public bool IsPermissionGranted(string permission) { return false; }
		public bool Authorize(string[] permissions) { return false; }
		public bool GetRequestData() { return false; }
		public bool DeleteRequest(AppRequestData data) { return false; }
	}
}
