using System;
using System.Collections.Generic;
using System.IO;
using Bejeweled.Persistence;
using Endure;
using UnityEngine;

namespace Bejeweled
{
	/// <summary>
	/// How far the player's Facebook friends have come on the map: their next level, from their public
	/// level progress in the cloud save, asked for once the Facebook data has loaded ("loaded" is raised
	/// then, and again as each friend's progress comes). The player's own is the local one.
	/// </summary>
	public class FriendProgressManager
	{
		static FriendProgressManager _instance;

		public static FriendProgressManager instance
		{
			get { return _instance ?? (_instance = new FriendProgressManager()); }
		}

		public event Action loaded;
		public bool isLoaded { get; private set; }
		public List<string> FriendIDs { get; private set; }

		readonly ISocial facebook = SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook);
		readonly Dictionary<string, int> nextLevels = new Dictionary<string, int>();

		FriendProgressManager()
		{
			FriendIDs = new List<string>();
			facebook.OnSocialNetworkDataLoaded += network => Load();
			if (facebook.IsDataLoaded())
			{
				Load();
			}
		}

		void Load()
		{
			nextLevels.Clear();
			FriendIDs = new List<string>(facebook.GetFriendIds() ?? new List<string>());
			if (!string.IsNullOrEmpty(EndureStorage.EndureURL))
			{
				foreach (string id in FriendIDs)
				{
					string friend = id;
					Persistor<LevelProgressData>.Create(UnityEngine.Object.FindObjectOfType<GamePersistableManager>(), Path.Combine(Application.persistentDataPath, "friends"),
						EndureStorage.EndureURL, null, data => { nextLevels[friend] = new LevelProgress(data).GetCurrentLevel(); Loaded(); }, new Persistence.Logger())
						.load(Account.CreateFacebook(friend, facebook.GetAccessToken()));
				}
			}
			Loaded();
		}

		void Loaded()
		{
			isLoaded = true;
			if (loaded != null)
			{
				loaded();
			}
		}

		/// <summary>
		/// A friend's next level; the player's own for no id or the player's id; 0 while unknown.
		/// </summary>
		public int GetNextLevelForFriend(string id)
		{
			SocialProfile? self = facebook.GetProfile();
			if (id == null || (self.HasValue && self.Value.uid == id))
			{
				return App.LocalPlayer.Profile.GetLevelProgress().GetCurrentLevel();
			}
			int level;
			return nextLevels.TryGetValue(id, out level) ? level : 0;
		}

		public List<string> GetFriendIDsWithAnyProgress()
		{
			return FriendIDs.FindAll(id => GetNextLevelForFriend(id) > 0);
		}

		/// <summary>
		/// Furthest first; at the same level the player first (or last), then by name.
		/// </summary>
		public void SortByProgressionAndName(List<string> ids, bool playerAheadInCaseOfTie)
		{
			ids.Sort((a, b) => GetNextLevelForFriend(b).CompareTo(GetNextLevelForFriend(a)) * 4 + CompareTie(a, b, playerAheadInCaseOfTie));
		}

		/// <summary>
		/// Closest to the level first (or furthest first); at the same distance the player first (or
		/// last), then by name.
		/// </summary>
		public void SortByClosestInLevelProgression(List<string> ids, bool furthestFirst, bool playerAheadInCaseOfTie, int level)
		{
			ids.Sort((a, b) => Math.Abs(GetNextLevelForFriend(a) - level).CompareTo(Math.Abs(GetNextLevelForFriend(b) - level)) * (furthestFirst ? -4 : 4) + CompareTie(a, b, playerAheadInCaseOfTie));
		}

		int CompareTie(string a, string b, bool playerAhead)
		{
			SocialProfile? self = facebook.GetProfile();
			string selfId = self.HasValue ? self.Value.uid : null;
			int player = (a == selfId ? -1 : 0) + (b == selfId ? 1 : 0);
			return (playerAhead ? player : -player) * 2 + Math.Sign(string.Compare(Name(a), Name(b), StringComparison.Ordinal));
		}

		string Name(string id)
		{
			SocialProfile? profile = facebook.GetProfile(id);
			return profile.HasValue ? profile.Value.name : id;
		}
	}
}
