/*
 * Callback signatures for social network events, each naming the network first: initialization,
 * login changes, data, request and picture loads, loading failures, permission grants, and
 * achievement and leaderboard post results.
 */
namespace Bejeweled
{
	using UnityEngine;
		
	public delegate void OnSocialNetworkAchievementPostResultDelegate(SocialNetwork network, bool success);
	public delegate void OnSocialNetworkAppRequestDataLoadedDelegate(SocialNetwork network, AppRequestData[] requests);
	public delegate void OnSocialNetworkDataLoadedDelegate(SocialNetwork network);
	public delegate void OnSocialNetworkInitializedDelegate(SocialNetwork network);
	public delegate void OnSocialNetworkLeaderBoardPostResultDelegate(SocialNetwork network, bool success);
	public delegate void OnSocialNetworkLoadingFailedDelegate(SocialNetwork network, string error);
	public delegate void OnSocialNetworkLoginChangedDelegate(SocialNetwork network, SocialLoginType type);
	public delegate void OnSocialNetworkPermissionAuthorizedDelegate(SocialNetwork network, string[] grantedPermission);
	/// <summary>
	/// Carries the loaded texture together with the uid of the profile it belongs to.
	/// </summary>
	public delegate void OnSocialNetworkProfilePictureLoadedDelegate(SocialNetwork network, Texture texture, string uid);
}
