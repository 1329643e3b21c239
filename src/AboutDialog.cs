/*
 * Fills an about dialog with the localized build string, the device name and the player ID. Start
 * writes the build and device lines once, subscribes to the Facebook manager's data-loaded event
 * and then fills the player ID line. Each later data-loaded notification rewrites only the player
 * ID line. OnDestroy removes the same handler, and the close button destroys the whole dialog
 * object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Bejeweled;

public class AboutDialog : MonoBehaviour 
{
    public Text buildNumberText;
    public Text userIdText;
    public Text deviceModleText;
    public Text buildInfoText;

    void Start()
    {
        Dictionary<string, string> arguments = new Dictionary<string, string>();

        arguments["{VERSION}"] = App.Instance.PlugIns.GetVersionStringPretty();
        App.Instance.Localizer.UpdateTextWithLocalizedString(buildNumberText, "BuildString", arguments);

        deviceModleText.text = App.Instance.PlugIns.GetDeviceName();
        deviceModleText.gameObject.SetActive(true);

        ISocial socialNetworkManager = SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook);
        socialNetworkManager.OnSocialNetworkDataLoaded += HandleOnSocialNetworkDataLoaded;

        Refresh();
    }

    void OnDestroy()
    {
        ISocial socialNetworkManager = SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook);
        // The event holds a delegate bound to this instance, so without this removal a later
        // notification would call Refresh on a destroyed dialog.
        socialNetworkManager.OnSocialNetworkDataLoaded -= HandleOnSocialNetworkDataLoaded;
    }

    void Refresh()
    {
        Dictionary<string, string> arguments = new Dictionary<string, string>();

        arguments["{PLAYERID}"] = Bejeweled.Persistence.GamePersistableManager.PlayerID.StringValue;

        App.Instance.Localizer.UpdateTextWithLocalizedString(userIdText, "PlayerID", arguments);
    }

    void HandleOnSocialNetworkDataLoaded (SocialNetwork network)
    {
        Refresh();
    }

	public void OnCloseClicked()
	{
		Destroy(gameObject);
	}
}
