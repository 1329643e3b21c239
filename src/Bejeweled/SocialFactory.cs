/*
 * Creates one social-network manager per network, caches it in a static dictionary shared by all
 * callers, and later removes it. Each manager is a component on a GameObject named after the
 * network that survives scene loads. Also stores the social-features flag as an unlock in the
 * local player's inventory, and checks connectivity before a login attempt.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Fabric;

namespace Bejeweled {
	public class SocialFactory {
		/// <summary>
		/// Keys are the network after any remapping, so Apple Game Center requests share the Null
		/// entry.
		/// </summary>
		private static Dictionary<SocialNetwork, ISocial> SocialNetworks = new Dictionary<SocialNetwork, ISocial>();

		public SocialFactory() {
		}

        public static bool socialFeaturesEnabled
        {
            get
            {
                return App.LocalPlayer.Profile.GetInventory().IsUnlocked(ConstellationUnlockables.SocialFeatureUnlock);
            }
            set
            {
                if (value)
                {
                    App.LocalPlayer.Profile.GetInventory().Unlock(ConstellationUnlockables.SocialFeatureUnlock);
                }
                else
                {
                    App.LocalPlayer.Profile.GetInventory().Lock(ConstellationUnlockables.SocialFeatureUnlock);
                }
            }
        }

		public static ISocial GetSocialNetworkManager(SocialNetwork network) {
			//don't have our own manager, just use Null manager
			if(network == SocialNetwork.AppleGameCenter) {
				network = SocialNetwork.Null;
			}

			// An entry that is present but holds null is rebuilt, not returned.
			if(SocialNetworks.ContainsKey(network) && SocialNetworks[network] != null) {
				return SocialNetworks[network];
			} else {
				// The object's name must match network.ToString(), because
				// DestroySocialNetworkManager finds it by that name.
				var newManager = new GameObject(network.ToString());
				UnityEngine.Object.DontDestroyOnLoad(newManager);
				ISocial socialManager = null;
				switch(network) {
				case SocialNetwork.Null:
					socialManager = newManager.AddComponent<NullSocialManager>();
					break;
				case SocialNetwork.Facebook:
					socialManager = newManager.AddComponent<SocialFacebookManager>();
					break;
				case SocialNetwork.AppleGameCenter:
					socialManager = newManager.AddComponent<NullSocialManager>();
					break;
				// Google gets the Null manager, but under its own key and GameObject.
				case SocialNetwork.GoogleGameService:
					socialManager = newManager.AddComponent<NullSocialManager>();
					break;
				}
				SocialNetworks[network] = socialManager;
				return socialManager;
			}
			
		}

		public static bool DestroySocialNetworkManager(SocialNetwork network) {
			// Returns false only when no manager was stored for this key.
			if(SocialNetworks.ContainsKey(network)) {
				SocialNetworks.Remove(network);
				var socialObject = GameObject.Find(network.ToString());
				GameObject.Destroy(socialObject);
				return true;

			} else {
				return false;
			}
		}

        public static bool CanAttemptSocialNetworkLogin(bool DoQualityOfServiceTest = false)
        {
            // The second argument is true when the helper's main object is inactive.
            return NetworkConnectionTester.IsConnectedToInternet(DoQualityOfServiceTest, !Hud.Instance.fueHelper.MainObject.activeSelf);
		}

	}
}
