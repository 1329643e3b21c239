using System.Collections;
using Bejeweled;
using Bejeweled.Events;
using UnityEngine;
using TMPro;
using System.Collections.Generic;

/// <summary>
/// This class is designed to produce either a dialog that tells the user there is a problem downloading assets
/// pre-boarde (since during onboarding we do not check for connectivity since we don't want to enforce connectivity for large number of players)
/// or post-boarding when they are already reported to be connected 
/// </summary>
public class AssetErrorDialog : MonoBehaviour
{
	private const string preloadTitleLocID = "AssetBundlePreloadErrorTitle";
	private const string preloadContentLocID = "AssetBundlePreloadErrorMessage";
	private const string preloadInsetLocID = "AssetBundleErrorInset";

	private const string standardTitleLocID = "AssetBundleStandardErrorTitle";
	private const string standardContentLocID = "AssetBundleStandardErrorMessage";
	private const string standardInsetLocID = "AssetBundleErrorInset";

    [SerializeField]
    TextMeshProUGUI titleText;

    [SerializeField]
    TextMeshProUGUI contentText;

    [SerializeField]
    TextMeshProUGUI insetText;

    public void SetAsPreloadDialog(bool isPreload)
    {
        Bejeweled.App.Localizer.UpdateTextWithLocalizedString(titleText, isPreload ? preloadTitleLocID : standardTitleLocID, null);
        Bejeweled.App.Localizer.UpdateTextWithLocalizedString(contentText, isPreload ? preloadContentLocID : standardContentLocID, null);
        Bejeweled.App.Localizer.UpdateTextWithLocalizedString(insetText, isPreload ? preloadInsetLocID : standardInsetLocID, null);
    }

    public void OnCloseClick()
    {
        Close();
    }

    void Close()
    {
        StartCoroutine(OnOutroComplete());
    }

    IEnumerator OnOutroComplete()
    {
        var animator = GetComponent<Animator>();
        animator.SetTrigger("Pop");
        var playTime = animator.runtimeAnimatorController.animationClips[2].length;
        yield return new WaitForSeconds(playTime);
        Destroy(this.gameObject);
    }
}
