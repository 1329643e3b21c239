using UnityEngine;
using System;
using System.Collections.Generic;
using Bejeweled.Content;

namespace Bejeweled
{
#if SOCIAL_NETWORK_OLDER_ENUM
	// An older copy of SocialNetwork: the one in SocialNetwork.cs, whose members the callers use, is built.
	public enum SocialNetwork
	{
		FACEBOOK,
		TWITTER,
		FOURSQUARE,
		TUMBLR
	}
#endif

	public interface ISocial
	{
		event OnSocialNetworkInitializedDelegate OnSocialNetworkInitialized;
		event Action<SocialNetwork> OnSocialNetworkLogin;
		event OnSocialNetworkLoginChangedDelegate OnSocialNetworkLoginChanged;
		event OnSocialNetworkDataLoadedDelegate OnSocialNetworkDataLoaded;
		event OnSocialNetworkLoadingFailedDelegate OnSocialNetworkLoadingFailed;
		event OnSocialNetworkProfilePictureLoadedDelegate OnSocialNetworkProfilePictureLoaded;
		event OnSocialNetworkAchievementPostResultDelegate OnSocialNetworkAchievementPostResult;
		event OnSocialNetworkLeaderBoardPostResultDelegate OnSocialNetworkLeaderBoardPostResult;
		event OnSocialNetworkPermissionAuthorizedDelegate OnSocialNetworkPermissionAuthorized;
		event OnSocialNetworkAppRequestDataLoadedDelegate OnSocialNetworkAppRequestDataLoaded;

		void Initialize();

		void Login();
		void Logout();
		void ReloadData();

		string GetAccessToken(bool fallbackToCache = true);
		bool IsDataLoaded();
		bool IsAuthenticated();
		bool IsCompliantForSocialFeatures();
		SocialProfile? GetProfile(string uid = null);
		List<string> GetFriendIds();
		void PostLeaderBoard(ILeaderBoard leaderBoard, int score, string uid = null);
		bool ShowUI(SocialDialogConfiguration config = null);
		bool LoadUserProfilePicture(string uid = null);
		bool IsPermissionGranted(string permission);
		bool Authorize(string[] permissions);
		bool GetRequestData();
		bool DeleteRequest(AppRequestData data);
	}
}
