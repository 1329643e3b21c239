/*
 * Provides an iOS rate-my-app ad as a Unity component: CreateAd ignores the payload and hands back
 * one ad instance per provider, which reports itself loaded but offers no reward.
 */
using UnityEngine;
using System;
using System.Collections;

namespace LanroNix.DraperClient
{
    public class RateMyAppForIOSAdProvider : MonoBehaviour, IAdProvider
    {
        private const string AD_TYPE = "ios_rate_my_app";

        public RateMyAppForIOSAdProvider()
        {
        }

        public string AdType
        {
            get
            {
                return AD_TYPE;
            }
        }

        /// <summary>
        /// Created once with the component, so every CreateAd call on it returns the same ad.
        /// </summary>
        private readonly IAd RateMyAppIad = new RateMyAppForIosIad();

        public void CreateAd(Hashtable payload, Action<IAd> createAdCallback)
        {
            createAdCallback.Invoke(RateMyAppIad);
        }
    }

    class RateMyAppForIosIad : IAd
    {
        public RateMyAppForIosIad()
        {
        }

        public void Show(ShowCompletedDelegate showCompleted)
        {
            // Reports completion as false immediately, without displaying anything.
            showCompleted.Invoke(false);
        }

        public bool IsLoaded
        {
            get
            {
                return true;
            }
        }

        public bool HasReward
        {
            get
            {
                return false;
            }
        }
    }
}
