/*
 * Gives Swrve the SIM carrier name, country code and carrier code on Android through a native
 * plugin object. The constructor creates the plugin with the current activity and asks it once,
 * through deviceCarrierInfo, whether telephony data can be read. That flag then gates every later
 * query.
 */
using UnityEngine;

namespace Swrve.Device
{
  /// <summary>
  /// Provides basic device/carrier information to Swrve.
  /// </summary>
  public class DeviceCarrierInfo : ICarrierInfo
  {
    public DeviceCarrierInfo()
    {
      pluginInterface =
        new AndroidJavaObject("com.lanronix.BejeweledSkies.Plugins", AndroidApplicationContext());
      androidTelephonyManagerAvailable =
        pluginInterface.Call<bool>("deviceCarrierInfo",
                                   AndroidApplicationContext());
    }

    /// <summary>
    /// Get the current Android activity.
    /// </summary>
    private static AndroidJavaObject AndroidApplicationContext()
    {
      AndroidJavaClass unityPlayer =
        new AndroidJavaClass("com.unity3d.player.UnityPlayer");
      // Looked up on each call rather than stored, so every plugin call receives the activity that
      // is current at that moment.
      return unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
    }

    /// <summary>
    /// Query the Android Telephony Manager for the given device/carrier attribute.
    /// </summary>
    private string AndroidGetTelephonyManagerAttribute(string method)
    {
      if (androidTelephonyManagerAvailable)
      {
        // The method name is passed as a string for the plugin to run on the telephony manager;
        // the three getters below differ only in that name.
        return
          pluginInterface.Call<string>("getTelephonyManagerAttribute",
                                       AndroidApplicationContext(), method);
      }
      // Null, not an empty string, means telephony data is unavailable, so callers must handle
      // null.
      return null;
    }

    /// <summary>
    // Get the name of the current mobile carrier.
    /// </summary>
    public string GetName()
    {
      return AndroidGetTelephonyManagerAttribute("getSimOperatorName");
    }

    /// <summary>
    // Get the current ISO country code.
    /// </summary>
    public string GetIsoCountryCode()
    {
      return AndroidGetTelephonyManagerAttribute("getSimCountryIso");
    }

    /// <summary>
    // Get the current mobile carrier code.
    /// </summary>
    public string GetCarrierCode()
    {
      return AndroidGetTelephonyManagerAttribute("getSimOperator");
    }

    private bool androidTelephonyManagerAvailable;
    private AndroidJavaObject pluginInterface;
  }
}
