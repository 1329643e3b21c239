using System;
using System.Collections;
using Bejeweled;
using Bejeweled.Bundles;
using Bejeweled.Events;
using UnityEngine;
using UnityEngine.UI;

public class AllAssetDownloadController : MonoBehaviour
{
    [SerializeField]
    GameObject errorDialogPrefab;

    [SerializeField]
    Image progressBarImage;

    [SerializeField]
    GameObject progressBar;

    [SerializeField]
    GameObject text;

    public event Action OnComplete;

    bool working = true;

    void Start()
    {
        CharmWidget.OnAllCharmsDownloadComplete += OnDownloadComplete;
        CharmWidget.OnAllCharmsDownloadFailure += OnFailure;

        if(!CharmWidget.HasCharmsDownloadHappened())
        {
            StartCoroutine(DownloadCharms());
        }
        progressBar.SetActive(false);
        text.SetActive(false);
    }

    void OnDestroy()
    {
        CharmWidget.OnAllCharmsDownloadComplete -= OnDownloadComplete;
        CharmWidget.OnAllCharmsDownloadFailure -= OnFailure;

        UnloadAllBundles();
    }

    void Update()
    {
        if (!working)
        {
            return;
        }

        float inProgress = CharmWidget.GetCurrentAllCharmsDownloadProgress();

        progressBarImage.fillAmount = Mathf.Max(progressBarImage.fillAmount, inProgress);
    }

    static void UnloadAllBundles()
    {
        foreach(var key in CharmList.instance.ItemsByName)
        {
            AssetBundleManager.Instance.UnloadAsset(key.Value.largeConceptID);
        }
    }

    IEnumerator DownloadCharms()
    {
        if (App.Instance.PlugIns.IsNetworkReachable())
        {
            //If we are not able to download at this point (auth token not yet recieved)
            //we will wait 10 seconds in hopes of getting the token
            float timer = 10f;
            while(!AssetBundleManager.Instance.CanDownload)
            {
                yield return null;
                timer -= Time.deltaTime;
                if(timer <= 0)
                {
                    //atempt to download anyway
                    break;
                }
            }
            CharmWidget.DownloadAllCharms();
        }
        else
        {
            ShowErrorDialog();
        }
    }

    void ShowErrorDialog()
    {
        //If dialog manager is not created yet (as in testing in the middle of bejeweled loading process)
        //we will wait for the manager to become present.
        if(DialogManager.Instance != null)
        {
            var assetErrorDialog = (DialogManager.Instance.ShowDialog(errorDialogPrefab)).GetComponent<AssetErrorDialog>();
            assetErrorDialog.SetAsPreloadDialog(true);

            App.Instance.EventManager.RegisterListenerForEvent<LastDialogClosed>(OnDialogClosed);

        }
        else
        {
            StartCoroutine(WaitForDialogManager());
        }
    }

    IEnumerator WaitForDialogManager()
    {
        while(DialogManager.Instance == null)
        {
            yield return new WaitForSeconds(.2f);
        }

        ShowErrorDialog();
    }

    void OnDialogClosed(LastDialogClosed e)
    {
        App.Instance.EventManager.UnregisterListenerForEvent<LastDialogClosed>(OnDialogClosed);
        Complete();
    }

    void OnDownloadComplete()
    {
        if(!working)
        {
            return;
        }

        working = false;

        Complete();
    }

    void OnFailure()
    {
        if(!working)
        {
            return;
        }

        working = false;
        ShowErrorDialog();
    }

    void Complete()
    {
        if(OnComplete != null)
        {
            OnComplete();
        }
        progressBar.SetActive(false);
        text.SetActive(false);
    }

	public void OnSplashAnimPauseFrame()
	{
        //We only want to show the progress bar after the
        //first frame of the second splash logo is presented,
        //otherwise it will not line up
        progressBar.SetActive(true);
        text.SetActive(true);
		progressBarImage.fillAmount = CharmWidget.GetCurrentAllCharmsDownloadProgress();
	}
}
