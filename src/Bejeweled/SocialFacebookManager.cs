using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using Bejeweled;
using Bejeweled.Content;
using Bejeweled.Events;
using Bejeweled.Persistence;
using Bejeweled.impl;
using Endure;
using Facebook.Unity;
using UnityEngine;

#region Event Delegates
#if SOCIAL_NETWORK_DELEGATES_COPY
// A second copy of the delegates of SocialNetworkDelegates.cs (namespace Bejeweled), which are built.
public delegate void OnSocialNetworkInitializedDelegate(SocialNetwork network);
public delegate void OnSocialNetworkLoginChangedDelegate(SocialNetwork network, SocialLoginType type);
public delegate void OnSocialNetworkDataLoadedDelegate(SocialNetwork network);
public delegate void OnSocialNetworkLoadingFailedDelegate(SocialNetwork network, string error);
public delegate void OnSocialNetworkProfilePictureLoadedDelegate(SocialNetwork network, Texture texture, string uid);
public delegate void OnSocialNetworkAchievementPostResultDelegate(SocialNetwork network, bool success);
public delegate void OnSocialNetworkLeaderBoardPostResultDelegate(SocialNetwork network, bool success);
public delegate void OnSocialNetworkPermissionAuthorizedDelegate(SocialNetwork network, string[] permissions);
public delegate void OnSocialNetworkAppRequestDataLoadedDelegate(SocialNetwork network, AppRequestData[] data);
#endif
#endregion


namespace Bejeweled {
	public class SocialFacebookManager : MonoBehaviour, ISocial {

		// Add Facebook AppIds here
		public const string FB_APPID_LIVE = "YOUR_FACEBOOK_APP_ID_LIVE";
		public const string FB_APPID_STAGE = "YOUR_FACEBOOK_APP_ID_STAGE"; 
		public const string FB_APPID_NIGHTLY = "YOUR_FACEBOOK_APP_ID_NIGHTLY";
		public const string FB_APPID_FEATURE = "YOUR_FACEBOOK_APP_ID_FEATURE";
		public const string FB_APPID_CONTENT = "YOUR_FACEBOOK_APP_ID_CONTENT";
		public const string FB_APPID_AUDIO = "YOUR_FACEBOOK_APP_ID_AUDIO";
		public const string FB_APPID_TEST = "YOUR_FACEBOOK_APP_ID_TEST";
		
		private const string FB_INVITE_APP_LINK_LIVE = "https://fb.me/YOUR_APP_LINK_ID_LIVE";
		private const string FB_INVITE_APP_LINK_STAGE = "https://fb.me/YOUR_APP_LINK_ID_STAGE";
		private const string DEFAULT_INVITE_PREVIEW_IMG = null;
		
		private const string FB_INVITE_REQUEST_TEXT = "{0} invited you to play SyneRen";
		
        private SocialProfile						_selfProfile;
		private List<string>						_friendIds;
		private Dictionary<string, SocialProfile>	_cachedProfiles = new Dictionary<string, SocialProfile>();
		private string								_selfGender;
		private int									_selfAgeRangeUpper;
		private int									_selfAgeRangeLower;
		private List<string>						_loadingInProgress = new List<string>();
		private bool								_requestLoadingInProgress;
		private bool								_bDataLoaded;
		private bool								_bPendingDataLoaded;
		private SocialDialogCallback				_mfsCallback;

		public bool									Initialized;
		
		#region Events
		public event OnSocialNetworkInitializedDelegate				OnSocialNetworkInitialized;
		public event Action<SocialNetwork>							OnSocialNetworkLogin;
		public event OnSocialNetworkLoginChangedDelegate			OnSocialNetworkLoginChanged;
		public event OnSocialNetworkDataLoadedDelegate				OnSocialNetworkDataLoaded;
		public event OnSocialNetworkLoadingFailedDelegate			OnSocialNetworkLoadingFailed;
		public event OnSocialNetworkProfilePictureLoadedDelegate	OnSocialNetworkProfilePictureLoaded;
		public event OnSocialNetworkAchievementPostResultDelegate	OnSocialNetworkAchievementPostResult;
		public event OnSocialNetworkLeaderBoardPostResultDelegate	OnSocialNetworkLeaderBoardPostResult;
		public event OnSocialNetworkPermissionAuthorizedDelegate	OnSocialNetworkPermissionAuthorized;		
		public event OnSocialNetworkAppRequestDataLoadedDelegate	OnSocialNetworkAppRequestDataLoaded;
		#endregion


		#region Implement ISocial
        void Start() {
            _selfProfile = new SocialProfile();
        }

        public void Initialize() {
			if (!FB.IsInitialized) {
				_bDataLoaded = false;
				_bPendingDataLoaded = false;
				
				#if UNITY_EDITOR
				Debug.Log("SocialFacebookManager trying initialize Init():"); 
				#endif
				
				FB.Init(appId: PlugIns.Instance.GetFacebookAppId(), 
						cookie: true, logging : true, status : true, 
						xfbml : false, frictionlessRequests : true,
						onInitComplete : FBInit, onHideUnity: FBOnUnityPause,authResponse: null);
			}
			else {
				FB.ActivateApp();
			}
		}
		
		private void FBInit() {
			Initialized = true;
			FB.ActivateApp();

			if (OnSocialNetworkInitialized != null) {
				OnSocialNetworkInitialized(SocialNetwork.Facebook);
			}
			
			CheckLogin();
		}

		private void CheckLogin() {
			
			#if UNITY_EDITOR
			Debug.Log("SocialFacebookManager.CheckLogin()");
			#endif
			
			if (FB.IsLoggedIn) {
				if (OnSocialNetworkLoginChanged != null) {
					OnSocialNetworkLoginChanged(SocialNetwork.Facebook, SocialLoginType.AutoLogin);
				}
				CheckPermissions();
			}
		}

		void CheckPermissions(bool reauth = false) {
			Debug.Log("Facebook CheckPermissions reauth = " + reauth);

			AccessToken token = AccessToken.CurrentAccessToken;

			if (token == null) {
				Debug.Log("Facebook access Token is null");
				
				if (!reauth) {
					// If this is not a reauth event, then flag as a failed login
					if (OnSocialNetworkLoadingFailed != null) {
						OnSocialNetworkLoadingFailed(SocialNetwork.Facebook, "Access Token is Null");
					}
				}
				else {
					if (OnSocialNetworkPermissionAuthorized != null) {
						OnSocialNetworkPermissionAuthorized(SocialNetwork.Facebook, null);
					}
				}
				return;
			}

			IEnumerable<string> granted = token.Permissions;

			Debug.Log("Facebook Request Permissions Count:" + granted.Count());
			
			foreach (string s in granted) {
				Debug.Log("Facebook Request Permissions is :" + s);
			}

			if (reauth) {
				if (OnSocialNetworkPermissionAuthorized != null) {
					OnSocialNetworkPermissionAuthorized(SocialNetwork.Facebook, granted.ToArray());	
				}
				
				return;
			}
			
			RequestMe();
		}

		private void RequestMe() {
			
			Debug.Log("SocialFacebookManager RequestMe()");
			
			Dictionary<string, string> dict = new Dictionary<string, string>();
			dict["fields"] = "id,name,picture,first_name,last_name";
			
			FacebookRetryManager.instance.QueryUntilSuccess("/me", HttpMethod.GET, ProcessMeData, dict);
		}
		
		void ProcessMeData (IGraphResult result) {
			if (!string.IsNullOrEmpty(result.Error)) {
				Debug.LogError("Facebook: ProcessMeData failed " + result.Error);

				if (OnSocialNetworkLoadingFailed != null) {
					OnSocialNetworkLoadingFailed(SocialNetwork.Facebook, result.Error);
				}
				
				return;
			}
			
			var dict = Json.Deserialize(result.RawResult) as Dictionary<string, object>;
			
			if (dict == null) {
				Debug.LogError("Facebook: ProcessMeData decoding failed " + result.RawResult);
				
				if (OnSocialNetworkLoadingFailed != null) {
					OnSocialNetworkLoadingFailed(SocialNetwork.Facebook, "ProcessMeData Decoding Failed");
				}
				
				return;
			}
			
            AccessToken token = AccessToken.CurrentAccessToken;
			GamePersistableManager.ChangeID(token.UserId);
			
            _selfProfile.uid = token.UserId;
            _selfProfile.name = GetStringFromDict(ref dict, "name");
            _selfProfile.locale = "EN-US";
			_selfGender = "UNDEFINED";
			_selfProfile.firstName = GetStringFromDict(ref dict, "first_name");
			_selfProfile.lastName = GetStringFromDict(ref dict, "last_name");
            _selfProfile.currency = "USD";
			_selfAgeRangeUpper = 0;
			_selfAgeRangeLower = 0;
            _selfProfile.installed = SocialInstallType.Installed;

            _cachedProfiles[_selfProfile.uid] = _selfProfile;

            GetProfilePictureDetails(ref dict, out _selfProfile.pictureUrl, out _selfProfile.silhouette);

			if (OnSocialNetworkLogin != null) {
				OnSocialNetworkLogin(SocialNetwork.Facebook);
			}

			RequestFriends();
		}

        public void RequestFriends() {
			Dictionary<string, string> dict = new Dictionary<string, string>();
			dict["fields"] = "id,name,picture,installed,first_name,last_name";
			
			FacebookRetryManager.instance.QueryUntilSuccess("/me/friends?limit=1000", HttpMethod.GET, ProcessFriendsData, dict);
		}

		void ProcessFriendsData(IGraphResult result) {
			if (!string.IsNullOrEmpty(result.Error)) {
				Debug.LogError("Facebook: ProcessFriendsData failed " + result.Error);

				if (OnSocialNetworkLoadingFailed != null) {
					OnSocialNetworkLoadingFailed(SocialNetwork.Facebook, result.Error);
				}
				
				return;
			}

			var dict = Json.Deserialize(result.RawResult) as Dictionary<string, object>;

			if (dict == null) {
				Debug.LogError("Facebook: ProcessFriendsData decoding failed " + result.RawResult);

				if (OnSocialNetworkLoadingFailed != null) {
					OnSocialNetworkLoadingFailed(SocialNetwork.Facebook, "ProcessFriendsData Decoding Failed");
				}

				return;
			}

            _friendIds = new List<string>();

            _cachedProfiles.Clear();
            _cachedProfiles[_selfProfile.uid] = _selfProfile;

			object obj; dict.TryGetValue("data", out obj);
			List<object> friends = obj as List<object>;
			
			for (int i = 0; i < friends.Count; ++i) {
				var friend = friends[i] as Dictionary<string, object>;
				SocialProfile profile;
				profile = new SocialProfile();
				string fuid = GetStringFromDict(ref friend, "id");
				if (string.IsNullOrEmpty(fuid)) continue;
				
				profile.uid = fuid;
				profile.name = GetStringFromDict(ref friend, "name");
				GetProfilePictureDetails(ref friend, out profile.pictureUrl, out profile.silhouette);
				profile.locale = "EN-US";
				profile.firstName = GetStringFromDict(ref friend, "first_name");
				profile.lastName = GetStringFromDict(ref friend, "last_name");

				object installed = GetObjectFromDict(ref friend, "installed");
				bool? inst = installed as bool?;
				
				if (inst.HasValue && inst.Value) {
				    profile.installed = SocialInstallType.Installed;
				} else {
				    profile.installed = SocialInstallType.NotInstalled;
				}
				
				_friendIds.Add(fuid);
				_cachedProfiles.Add(fuid, profile);
			}
			
			// Copernicus - /me/friends returns 0 friends if user has permitted the app access to their
			// adress book, but no friends have logged into the app.
			// If for some reason we hit a case where the user has login and missing "user_friends"
			// permission, set this number to -1 so that we are unable to distinguish whether the user
			// actually has 0 friends using the app or haven't granted permission
			if (!_bDataLoaded) {
				
				#if UNITY_EDITOR
				Debug.Log("ProcessFriendsData - LoggedIn event start");
				#endif
				
				int numAppUserFriends = (null != _friendIds) ? _friendIds.Count : -1;
				AccessToken token = AccessToken.CurrentAccessToken;
				
				if (null != token) {
					IEnumerable<string> granted = token.Permissions;
					bool bGrantedFriends = false;
					
					foreach (string s in granted) {
						if ("user_friends" == s) {
							bGrantedFriends = true;
							break;
						}
					}
					
					if ((0 == numAppUserFriends) && (false == bGrantedFriends)) {
						numAppUserFriends = -1;
					}
				}
			
				StartCoroutine(DoCopernicusLoginEvent(numAppUserFriends));
			}
			
			if (IsCompliantForSocialFeatures()) {
				_bDataLoaded = _bPendingDataLoaded = true;
				
				if (OnSocialNetworkDataLoaded != null) {
					OnSocialNetworkDataLoaded(SocialNetwork.Facebook);
				}
			}
			else {
				_bPendingDataLoaded = true;
			}
		}
		
		private IEnumerator DoCopernicusLoginEvent(int numAppUserFriends) {
			bool isDone = false;
				
			while (false == isDone) {
				if (App.Instance.IsInitialized) {
					App.Instance.EventManager.SendEvent<FacebookLoggedIn> (new FacebookLoggedIn () {
						FacebookUserID = _selfProfile.uid,
						Gender = _selfGender,
						NumAppUserFriends = numAppUserFriends,
						AgeRangeUpper = _selfAgeRangeUpper,
						AgeRangeLower = _selfAgeRangeLower,
					});
					
					isDone = true;
				}
				else {
					yield return new WaitForSeconds(1.0f);
				}
			}
		}
		
		public void HandleOnSocialFeaturesEnabled() {
			if (_bPendingDataLoaded) {
				_bDataLoaded = true;
				
				if (OnSocialNetworkDataLoaded != null) {
					OnSocialNetworkDataLoaded(SocialNetwork.Facebook);
				}
			}
		}
		
		private void FBOnUnityPause(bool isUnityShown) {
			
		}

		void LoginCallback(ILoginResult result) {
            if (FB.IsLoggedIn) {
				if (false == SocialFactory.socialFeaturesEnabled) {
					SocialFactory.socialFeaturesEnabled = true;
				}
				
				if (OnSocialNetworkLoginChanged != null) {
					OnSocialNetworkLoginChanged(SocialNetwork.Facebook, SocialLoginType.LogIn);
				}
				
				CheckPermissions();
			}
			else {
				if (OnSocialNetworkLoginChanged != null) {
					OnSocialNetworkLoginChanged(SocialNetwork.Facebook, SocialLoginType.Error);
				}
			}
		}

		public void ReloadData() {
			_bDataLoaded = false;
			_bPendingDataLoaded = false;
			
            StopAllCoroutines();

            _selfProfile = new SocialProfile();
            if (_friendIds != null)
                _friendIds.Clear();
            _cachedProfiles.Clear();
			_loadingInProgress.Clear();

			CheckPermissions();
		}

		public void Login() {
            if (FB.IsLoggedIn == false) {
                FB.LogInWithReadPermissions(new List<string>(){"public_profile", "user_friends"}, LoginCallback);
            } else {
				if (OnSocialNetworkLoginChanged != null) {
					OnSocialNetworkLoginChanged(SocialNetwork.Facebook, SocialLoginType.LogIn);
				}
				CheckPermissions();
			}
		}

		public void Logout() {
          
			_Logout();
			
			if (OnSocialNetworkLoginChanged != null) {
				OnSocialNetworkLoginChanged(SocialNetwork.Facebook, SocialLoginType.LogOut);
			}
			
			GamePersistableManager.RevertToGUID();
		}
		
		private void _Logout() {
			_bDataLoaded = false;
			_bPendingDataLoaded = false;
			
            StopAllCoroutines();

            _selfProfile = new SocialProfile();
            if (_friendIds != null)
                _friendIds.Clear();
            if (_cachedProfiles != null)
                _cachedProfiles.Clear();
            if (_loadingInProgress != null)
                _loadingInProgress.Clear();
            FB.LogOut();
		}

		public bool IsAuthenticated() {
            return FB.IsLoggedIn;
		}

		public bool IsDataLoaded() {
			return _bDataLoaded;
		}
		
		public bool IsCompliantForSocialFeatures() {
			return (SocialFactory.socialFeaturesEnabled || AgeCompliance.GetInstance().IsAgeCompliant());
		}
		
		public string GetAccessToken(bool fallbackToCache=true) {
            if (IsAuthenticated()) {
                AccessToken token = AccessToken.CurrentAccessToken;
                if (token != null && !String.IsNullOrEmpty(token.TokenString)) {
                    PlugIns.Instance.SaveValueToRegistry("FacebookAccessToken", token.TokenString, true);
                    return token.TokenString;
                }
            }
			if (fallbackToCache) {
				string str = PlugIns.Instance.GetValueFromRegistry("FacebookAccessToken", string.Empty, true);
				if (!string.IsNullOrEmpty(str))
					return str;
			}
			return null;
		}

		public SocialProfile? GetProfile(string uid = null) {
			if (_bDataLoaded == false) {
				return null;
			}
			
			if (null == uid) {
				return _selfProfile;
			}
			
			if (_cachedProfiles.ContainsKey(uid)) {
				return _cachedProfiles[uid];
			}
			
			return null;
		}

		public List<string> GetFriendIds() {
			if (_bDataLoaded == false) {
				return null;
			}

			if (null == this._friendIds) {
				Debug.LogError("Friend list is null but FB data is loaded");
			}

			return this._friendIds;
		}

        public void PostLeaderBoard(ILeaderBoard leaderBoard, int score, string uid = null) {
			
		}
		
		public bool ShowUI(SocialDialogConfiguration config = null) {
			
			#if UNITY_EDITOR
			Debug.Log("SocialFacebookManager.ShowDialog()");
			#endif
			
			if (config == null) {
				return false;
			}
			
			if (config.network != SocialNetwork.Facebook) {
				return false;
			}
			
			if (false == IsAuthenticated()) {
				return false;
			}
			
			FacebookAppRequestDialogConfiguration appRequestConfig = config as FacebookAppRequestDialogConfiguration;
			
			if (null != appRequestConfig) {
				SocialDialogBuilder.Configurations dialogConfig = appRequestConfig.config;
				
				if (null != dialogConfig) {
					switch (dialogConfig.DialogType) {
						case SocialDialogType.AppRequest:
						{
							#if UNITY_EDITOR
							Debug.Log("SocialFacebookManager AppRequest message = " + appRequestConfig.message);
							#endif
							
							OGActionType actionType = ((true == appRequestConfig.isRequest) ? OGActionType.ASKFOR : OGActionType.SEND);
							FB.AppRequest(appRequestConfig.message, actionType, appRequestConfig.objectID, appRequestConfig.recipients, appRequestConfig.data, appRequestConfig.title, result => {
								if ((appRequestConfig.callback != null) && (result != null)) {
									appRequestConfig.callback(string.IsNullOrEmpty(result.Error), result.RawResult);
								}
							});
							return true;
						}
					
						case SocialDialogType.MFS:
						{
							#if UNITY_EDITOR
							Debug.Log("SocialFacebookManager MFS message = " + appRequestConfig.message);
							#endif
							
							if (dialogConfig.DialogAppearance == SocialDialogAppearance.ForceSystemDialog) {
								if (null != _mfsCallback) {
									return false;
								}
								
								_mfsCallback = appRequestConfig.callback;
								
								App.Instance.PlugIns.ShowFacebookMFS(gameObject.name, 	// name of the GameObject for result handling
																"OnNativeMFSResult",
																appRequestConfig.title, 
																appRequestConfig.message,
																appRequestConfig.suggests,
																appRequestConfig.objectID,
																appRequestConfig.data);
								return true;
							}
							break;
						}
					}
				}
			}
			
			#if UNITY_EDITOR
			Debug.LogWarning("SocialFacebookManager Unknown Dialog Type or not implemented");
			#endif
			
			return false;
		}
		#endregion

		#region Native MFS Result
		private void OnNativeMFSResult(string message) {
			
			#if UNITY_EDITOR
			Debug.Log("SocialFacebookManager OnMFSResult " + message);
			#endif
			
			if (null != _mfsCallback) {
				_mfsCallback(
					((null != message) && (0 != string.Compare("error", message, true))), 	// success, if message is not Error
					message);
			}
			
			_mfsCallback = null;
		}
		#endregion

		#region ISocial
		public bool LoadUserProfilePicture(string uid = null) {
			if (_bDataLoaded == false) {
				return false;
			}
			
			string pictureUrl = null;
			Texture texture = null;
			
			if (null == uid) {
				pictureUrl = _selfProfile.pictureUrl;
				texture = _selfProfile.texture;
			}
			else if (_cachedProfiles.ContainsKey(uid)) {
				SocialProfile profile = _cachedProfiles[uid];
				pictureUrl = profile.pictureUrl;
				texture = profile.texture;
			}
			else {
				pictureUrl = null;
				texture = null;
			}
			
			if (null != texture) {
				if (OnSocialNetworkProfilePictureLoaded != null) {
					OnSocialNetworkProfilePictureLoaded(SocialNetwork.Facebook, texture, uid);
					return true;
				}
			}

			if (null != pictureUrl) {
				StartCoroutine(LoadPictureEnumerator(pictureUrl, uid));
			}

			return true;
		}
		
		public bool IsPermissionGranted(string permission) {
			if (_bDataLoaded == false) {
				return false;
			}
			
			AccessToken token = AccessToken.CurrentAccessToken;

			if (null != token) {
				IEnumerable<string> granted = token.Permissions;
				
				foreach (string s in granted) {
					if (s == permission) {
						return true;
					}
				}
			}
			
			return false;
		}
		
		public bool Authorize(string[] permissions) {
			if (_bDataLoaded == false) {
				return false;
			}
			
            if ((null == permissions) || (permissions.Length == 0)) {
				return false;
			}

            FB.LogInWithReadPermissions(permissions, result => CheckPermissions(true));
			return true;
		}

		public bool GetRequestData() {
			if (_bDataLoaded == false) {
				return false;
			}
			
            if (_requestLoadingInProgress == false) {
				_requestLoadingInProgress = true;
				FacebookRetryManager.instance.QueryUntilSuccess("me/apprequests", HttpMethod.GET, ProcessRequestData, null);
			}

			return true;
		}

		void ProcessRequestData(IGraphResult result) {
			if (!string.IsNullOrEmpty(result.Error)) {
				if (OnSocialNetworkAppRequestDataLoaded != null) {
					OnSocialNetworkAppRequestDataLoaded(SocialNetwork.Facebook, null);
				}
                _requestLoadingInProgress = false;
                return;
			}
			
			var dict = Json.Deserialize(result.RawResult) as Dictionary<string, object>;
			
			if (dict == null) {
				
				if (OnSocialNetworkAppRequestDataLoaded != null) {
					OnSocialNetworkAppRequestDataLoaded(SocialNetwork.Facebook, null);
                    _requestLoadingInProgress = false;
					return;
				}
			}
			else {
				List<AppRequestData> responses = new List<AppRequestData>();
				object obj; dict.TryGetValue("data", out obj);
				List<object> requests = obj as List<object>;
				
				int count = requests.Count;
				
				for (int i = 0; i < count; i++) {
					var request = requests[i] as Dictionary<string, object>;
					
					string timeString = (string)request["created_time"];
					Dictionary<string, object> fromJson = (Dictionary<string, object>)request["from"];
					Dictionary<string, object> apiJson = (Dictionary<string, object>)request["application"];
					
					AppRequestData data;
					data = new AppRequestData();
					data.requestId = (string)request["id"];
					data.data = GetStringFromDict(ref request, "data");
					data.sentTime = DateTime.Parse(timeString);
					data.from = (string) fromJson["name"];
					data.networkId =(string) fromJson["id"];
					data.objectID = (string)apiJson["id"];
					responses.Add(data);
				}

				if (OnSocialNetworkAppRequestDataLoaded != null) {
					OnSocialNetworkAppRequestDataLoaded(SocialNetwork.Facebook, responses.ToArray());
				}
			}
			
			_requestLoadingInProgress = false;
		}
		
		public bool DeleteRequest(AppRequestData data) {
			if ((_bDataLoaded == false) || (data.requestId == null)) {
				return false;
			}
			
			FacebookRetryManager.instance.QueryUntilSuccess(data.requestId, HttpMethod.DELETE, null, null);
			return true;
		}
		#endregion
		
		private object GetObjectFromDict(ref Dictionary<string, object> dict, string key) {
			if (dict == null) {
				return null;
			}
			object obj;
			dict.TryGetValue(key, out obj);
			return obj;
		}
		
		private string GetStringFromDict(ref Dictionary<string, object> dict, string key) {
			object obj = GetObjectFromDict(ref dict, key);
			return (obj == null) ? null : obj.ToString();
		}
		
		private string GetCurrencyFromDict(ref Dictionary<string, object> dict) {
			object obj = GetObjectFromDict(ref dict, "currency");
			if (obj == null) {
				return null;
			}
			
			Dictionary<string, object> currency = obj as Dictionary<string, object>;
			if (currency == null) {
				return null;
			}
			
			object user_currency;
			if (!currency.TryGetValue("user_currency", out user_currency)) {
				return null;
			}
			
			return user_currency.ToString();
		}
		
		private int GetIntFromDict(ref Dictionary<string, object> dict, string key, int defaultValue) {
			string str = GetStringFromDict(ref dict, key);
			int value;
			
			if (string.IsNullOrEmpty(str)) {
				value = defaultValue;
			}
			else if (!int.TryParse(str, out value)) {
				value = defaultValue;
			}
			
			return value;
		}
		
		private void GetProfilePictureDetails(ref Dictionary<string, object> dict, out string url, out bool silhouette) {
			object picture_object = GetObjectFromDict(ref dict, "picture");
			if (picture_object == null){
				url = null;
                silhouette = true;
                return;
			}
			
			Dictionary<string, object> picture = picture_object as Dictionary<string, object>;
			object data_object = GetObjectFromDict(ref picture, "data");
			if (data_object == null) {
				url = null;
                silhouette = true;
                return;
			}
			
			Dictionary<string, object> data = data_object as Dictionary<string, object>;
			url = GetStringFromDict(ref data, "url");
			string is_silhouette = GetStringFromDict(ref data, "is_silhouette");
            silhouette = false;
			bool.TryParse(is_silhouette, out silhouette);
		}
		
		private IEnumerator LoadPictureEnumerator(string url, string fbid=null) {
			
			string uid = fbid ?? _selfProfile.uid;
			
			if (false == _loadingInProgress.Contains(uid)) {
				while (_loadingInProgress.Count > 5) {
					yield return new WaitForSeconds(0.2f);
				}
				
				_loadingInProgress.Add(uid);
				
				if (null != url) {
					#if UNITY_EDITOR
					Debug.Log("SocialFacebookManager LoadPictureEnumerator() url = " + url + " uid = " + uid);
					#endif
					
					WWW www = new WWW(url);
					yield return www;
					
					if (string.IsNullOrEmpty(www.error)) {
						// If fbid == null, then fetching self avatar pic
						if (null == fbid) {
							_selfProfile.texture = www.texture;
						}
						else if (_cachedProfiles.ContainsKey(fbid)) {
							SocialProfile profile = _cachedProfiles[fbid];
							profile.texture = www.texture;
							_cachedProfiles[fbid] = profile;
						}
						
						if (OnSocialNetworkProfilePictureLoaded != null) {
							OnSocialNetworkProfilePictureLoaded(SocialNetwork.Facebook, www.texture, fbid);
						}
					}
					
					www.Dispose();
				}
				
				_loadingInProgress.Remove(uid);
			}
		}
		
		public string GetFacebookAppLink() {
			AppEnvironment.EnvironmentType environment = AppEnvironment.GetEnvironmentType();
			
			switch (environment) {
				case AppEnvironment.EnvironmentType.Stage:
					return FB_INVITE_APP_LINK_STAGE;
				case AppEnvironment.EnvironmentType.Live:
					return FB_INVITE_APP_LINK_LIVE;
				default:
					return FB_INVITE_APP_LINK_LIVE;
			}
		}
		
		public void InviteFriends() {
			
			#if UNITY_EDITOR
			Debug.Log("SocialFacebookManager.InviteFriends() self uid = " + _selfProfile.uid + " name = " + _selfProfile.name);
			#endif
			
			CopernicusObject.instance.ReportUIBehavior(SourceNames.Map, "InviteFriendsButton", "", "ButtonClicked");

			string message = string.Format(FB_INVITE_REQUEST_TEXT, _selfProfile.name);

			IEnumerable<object> filters = new List<object>() { "app_non_users" };
			FB.AppRequest(message, null, filters, null, 50, "", "Invite Friends", HandleResult);
		}

		void HandleResult(IResult result)
		{
			CopernicusObject.instance.ReportUIBehavior(SourceNames.Map, "InviteFriendsButton", "", result.Cancelled ? "Close" : "Accept");
		}
	}
}
