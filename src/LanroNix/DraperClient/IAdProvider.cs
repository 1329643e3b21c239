/*
 * Creates ads of its AdType from a Hashtable payload and delivers each ad to a callback instead of
 * returning it.
 */
using System.Collections;
using UnityEngine;

namespace LanroNix.DraperClient
{
    public interface IAdProvider
    {
        string AdType { get; }

        void CreateAd(Hashtable Payload, System.Action<IAd> CreateAdCallback);
    }
}
