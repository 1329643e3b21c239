/*
 * Instantiates a message dialog from a template, fills its title, description and exit button
 * texts, and on OK runs an optional callback before destroying itself. Templates flagged as debug
 * error dialogs are shown under the HUD's error anchor instead of the usual dialog parent.
 */
using UnityEngine;
using UnityEngine.UI;
using Bejeweled;

public class GenericDialog : MonoBehaviour
{
	public Text TitleLabel;
    public Text DescriptionLabel;
    public Text ExitButtonLabel;

	public TMPro.TextMeshProUGUI TitleLabelTMPro;
    public TMPro.TextMeshProUGUI DescriptionLabelTMPro;
    public TMPro.TextMeshProUGUI ExitButtonLabelTMPro;

    /// <summary>
    /// Read from the template in Create to choose where the dialog is shown.
    /// </summary>
    public bool IsDebugErrorDialog = false;

	#region Accessor Methods

    private System.Action _callback;

	#endregion

    #region Button Callbacks

    public void HandleOkOnClickCallback()
    {
        if (null != _callback)
        {
            // The callback runs before Destroy, which Unity carries out later in the frame, so the
            // dialog still exists while it runs.
            _callback();
        }

        Destroy(gameObject);
    }

    #endregion

    public void AddCallback(System.Action callback) {
        // Replaces any earlier callback rather than adding to it.
        _callback = callback;
    }

    public static GameObject Create(GameObject template,
                                    string titleText,
                                    string descriptionText,
                                    string exitButtonText, 
                                    string name = "",
	                                System.Action callback = null)
	{
        GameObject go = null;

		// Check if this is an error log dialog. If so, show them in a different location.
		GenericDialog genericDialog = template.GetComponent<GenericDialog>();
		if (genericDialog != null && genericDialog.IsDebugErrorDialog) {
			go = DialogManager.Instance.ShowDialog(template, Hud.Instance.ErrorDialogAnchor);
        }
		else {
        	// Instantiate the template, add it to the backstack and give it a parent
        	go = DialogManager.Instance.ShowDialog(template);
		}

        // When ShowDialog returns null nothing is filled and null is returned.
        if (null != go)
        {
            // Assign text fields to dialog
            GenericDialog dialog = go.GetComponent<GenericDialog>();
            if (null != dialog)
            {
                // The legacy title label decides the whole set: if present all three texts go to
                // legacy Text fields, otherwise all go to the TMPro ones.
                if (null != dialog.TitleLabel)
                {
                	// Null or empty strings leave the template's own text in place.
                	if (!string.IsNullOrEmpty(titleText)) {
                    	App.Localizer.UpdateTextWithString(dialog.TitleLabel, titleText);
					}

					if (!string.IsNullOrEmpty(descriptionText)) {
                    	App.Localizer.UpdateTextWithString(dialog.DescriptionLabel, descriptionText);
					}

					if (!string.IsNullOrEmpty(exitButtonText)) {
                    	App.Localizer.UpdateTextWithString(dialog.ExitButtonLabel, exitButtonText);
					}
				}
				else
                {
                	if (!string.IsNullOrEmpty(titleText)) {
                    	App.Localizer.UpdateTextWithString(dialog.TitleLabelTMPro, titleText);
					}

					if (!string.IsNullOrEmpty(descriptionText)) {
                    	App.Localizer.UpdateTextWithString(dialog.DescriptionLabelTMPro, descriptionText);
					}

					if (!string.IsNullOrEmpty(exitButtonText)) {
                    	App.Localizer.UpdateTextWithString(dialog.ExitButtonLabelTMPro, exitButtonText);
					}
                }

                // An empty name keeps the instantiated object's default name.
                if (!string.IsNullOrEmpty(name))
                {
                    go.name = name;
                }

                // Set directly, replacing whatever the instance carried.
                dialog._callback = callback;
            }            
        }

        return go;
    }
}
