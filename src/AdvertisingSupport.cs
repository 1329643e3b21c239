using System;

public class AdvertisingSupport
{
	public AdvertisingSupport () {}
	  
	private static string DraperAdvertisingIdentifier()
	{
		return null;
	}

	private static bool DraperAdvertisingTrackingEnabled() {
		return false;
	}

	/**
	 * Returns the install tracking url with {idfa} replaced by the advertising identifier.
	 * Returns NULL if the tracking is not enabled.
	 */
	public static string FormatInstallTrackUrl(string trackInstallUrl) {
		if (trackInstallUrl == null) {
			return null;
		}

		if (!DraperAdvertisingTrackingEnabled()) {
			return null; // don't track if the user has asked to disable tracking
		}

		string identifier = DraperAdvertisingIdentifier();

		string formattedUrl = trackInstallUrl.Replace("{idfa}", identifier);
		return formattedUrl;
	}
}
