/*
 * Builds a reusable modal dialog whose visible buttons depend on a mode. Create asks DialogManager
 * for an instance of a template, fills the labels, shows the button set for the chosen DialogMode,
 * and stores the caller's handler. The button callbacks each report a DialogResult through that
 * handler. Only the close callback also destroys the dialog.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GenericYesNoDialog : MonoBehaviour
{
	public Text TitleLabel;
	public Text DescriptionLabel;
	public Button CloseButton;
    public Button YesButton;
    public Button NoButton;
    public Button YesButtonCentered;
    public Button NoButtonCentered;
    public GameObject Checkbox;

    /// <summary>
    /// Set only by Create, after the buttons are configured; when null, results are dropped
    /// silently.
    /// </summary>
    private Action<DialogResult> handler;

    /// <summary>
    /// The Continue, Warning and Yes callbacks all report YesButtonClicked, so the handler cannot
    /// tell them apart.
    /// </summary>
    public enum DialogResult
    {
        CloseButtonClicked,
        YesButtonClicked,
        NoButtonClicked,
        CheckboxSetOn,
        CheckboxSetOff,
    }

    // This is what determines what buttons and description text (and checkboxes) are used to show the dialog.
    public enum DialogMode
    {
        YesNoWithoutTitle,
        YesNo,
        Confirmation,
        Warning,
        WarningWithPreference,
    }

    private void CallDelegate( DialogResult result )
    {
        if (handler != null)
        {
            handler.Invoke( result );
        }
    }

    /// <summary>
    /// The handler is called before Destroy, so it runs while the dialog object still exists;
    /// Unity's Destroy takes effect at the end of the frame.
    /// </summary>
    public void HandleCloseClickCallback()
    {
        CallDelegate(DialogResult.CloseButtonClicked);
        Destroy(gameObject);
    }

    // Possible confirmation handlers.
    public void HandleContinueClickCallback()
    {
        CallDelegate(DialogResult.YesButtonClicked);
    }

    public void HandleWarningClickCallback()
    {
        CallDelegate(DialogResult.YesButtonClicked);
    }

    // Possible Yes / No handlers
    public void HandleYesClickCallback()
    {
        CallDelegate(DialogResult.YesButtonClicked);
    }

    public void HandleNoClickCallback()
    {
        CallDelegate(DialogResult.NoButtonClicked);
    }

    /// <summary>
    /// Neither checkbox callback closes the dialog, so the handler receives every toggle.
    /// </summary>
    public void HandleCheckboxSetToOnCallback()
    {
        CallDelegate(DialogResult.CheckboxSetOn);
    }

    public void HandleCheckboxSetToOffCallback()
    {
        CallDelegate(DialogResult.CheckboxSetOff);
    }
    
    /// <summary>
    /// Returns null if DialogManager returns null. If the instance lacks a GenericYesNoDialog, it
    /// is returned unconfigured and without a handler. buttonText labels the single centered button
    /// in Confirmation and Warning modes, but labels Yes in the two Yes/No modes, where
    /// secondButtonText labels No. checkboxText is used only in WarningWithPreference.
    /// </summary>
    public static GameObject Create(GameObject template, DialogMode mode, string titleText, string descriptionText, string buttonText, string secondButtonText = "", string checkboxText = "", bool showCloseButton = true, Action<DialogResult> handler = null, string name = null, Transform anchor = null)
	{
        GameObject newDialog = null;
        newDialog = DialogManager.Instance.ShowDialog(template, anchor);
		if(newDialog != null)
		{
			GenericYesNoDialog genericDialog = newDialog.GetComponent<GenericYesNoDialog>();

			if(genericDialog != null)
			{
                genericDialog.TitleLabel.text = titleText;
                genericDialog.DescriptionLabel.text = descriptionText;

                // A null or empty name leaves the instance's existing name unchanged.
                if(!String.IsNullOrEmpty(name))
                {
                    newDialog.name = name;
                }

                // Each case sets all four buttons and the checkbox explicitly, so the template's
                // own active states for them don't matter. The title is hidden only in
                // YesNoWithoutTitle.
                switch (mode)
                {
                    case DialogMode.Confirmation:
                        {
                            genericDialog.YesButtonCentered.gameObject.SetActive(true);
                            genericDialog.NoButtonCentered.gameObject.SetActive(false);
                            genericDialog.YesButton.gameObject.SetActive(false); ;
                            genericDialog.NoButton.gameObject.SetActive(false);
                            genericDialog.Checkbox.gameObject.SetActive(false);

                            genericDialog.YesButtonCentered.GetComponentInChildren<Text>().text = buttonText;
                        }
                        break;

                    // Warning and WarningWithPreference show only the centered No button, labelled
                    // with buttonText.
                    case DialogMode.Warning:
                        {
                            genericDialog.YesButtonCentered.gameObject.SetActive(false);
                            genericDialog.NoButtonCentered.gameObject.SetActive(true);
                            genericDialog.YesButton.gameObject.SetActive(false);
                            genericDialog.NoButton.gameObject.SetActive(false);
                            genericDialog.Checkbox.gameObject.SetActive(false);

                            genericDialog.NoButtonCentered.GetComponentInChildren<Text>().text = buttonText;
                        }
                        break;

                    case DialogMode.WarningWithPreference:
                        {
                            genericDialog.YesButtonCentered.gameObject.SetActive(false);
                            genericDialog.NoButtonCentered.gameObject.SetActive(true);
                            genericDialog.YesButton.gameObject.SetActive(false);
                            genericDialog.NoButton.gameObject.SetActive(false);
                            genericDialog.Checkbox.gameObject.SetActive(true);

                            genericDialog.NoButtonCentered.GetComponentInChildren<Text>().text = buttonText;
                            genericDialog.Checkbox.GetComponentInChildren<Text>().text = checkboxText;
                        }
                        break;

                    case DialogMode.YesNo:
                        {
                            genericDialog.YesButtonCentered.gameObject.SetActive(false);
                            genericDialog.NoButtonCentered.gameObject.SetActive(false);
                            genericDialog.YesButton.gameObject.SetActive(true);
                            genericDialog.NoButton.gameObject.SetActive(true);
                            genericDialog.Checkbox.gameObject.SetActive(false);

                            genericDialog.YesButton.GetComponentInChildren<Text>().text = buttonText;
                            genericDialog.NoButton.GetComponentInChildren<Text>().text = secondButtonText;
                        }
                        break;
                    // TitleLabel's text was already set above; this mode only hides it.
                    case DialogMode.YesNoWithoutTitle:
                        {
                            genericDialog.TitleLabel.gameObject.SetActive(false);
                            genericDialog.YesButtonCentered.gameObject.SetActive(false);
                            genericDialog.NoButtonCentered.gameObject.SetActive(false);
                            genericDialog.YesButton.gameObject.SetActive(true);
                            genericDialog.NoButton.gameObject.SetActive(true);
                            genericDialog.Checkbox.gameObject.SetActive(false);

                            genericDialog.YesButton.GetComponentInChildren<Text>().text = buttonText;
                            genericDialog.NoButton.GetComponentInChildren<Text>().text = secondButtonText;
                        }
                        break;
                }


                // Close button visibility is independent of mode, so, for example, a Confirmation
                // dialog can still be dismissed with CloseButtonClicked when showCloseButton is
                // true.
                genericDialog.CloseButton.gameObject.SetActive(showCloseButton);

                genericDialog.handler = handler;

			}
		}

        // Callers get the GameObject, not the component; null here means no dialog was shown.
        return newDialog;
	}
}
