/*
 * Base behaviour for a cinematic that waits for a single tap and then hands control to a subclass
 * through OnUserTap. Start allows input only if the app is already initialized. Update then passes
 * one tap to OnUserTap, once the optional gate object is active. A tap is either exactly one
 * screen touch or a fake-touch event received while the component is enabled.
 */
using UnityEngine;
using Bejeweled;

public abstract class CinematicControllerBase : MonoBehaviour
{
    [Tooltip("If defined, this object must be active able to continue")]
    public GameObject RequireEnabledBeforeUserTap = null;

    private bool CanNavigate = false;
    private bool isFakeTouchTriggered = false;
    private bool _hasBeenTapped;

    public abstract void OnUserTap();

    /// <summary>
    /// CanNavigate is set only here, so if the app isn't initialized at Start, the component never
    /// reacts to taps.
    /// </summary>
    public void Start()
    {
        if (Bejeweled.App.Instance.IsInitialized)
        {
            App.Instance.EventManager.SendEvent<Bejeweled.Events.CinematicLoaded>();
            CanNavigate = true;
        }
        else
        {
            CanNavigate = false;
        }
    }

    public void OnEnable()
    {
        PartClouds();
        isFakeTouchTriggered = false;

        App.Instance.EventManager.RegisterListenerForEvent<Bejeweled.Events.FakeCinematicTouchEvent>(HandleFakeCinematicTouchEvent);
    }

    public void OnDisable()
    {
        App.Instance.EventManager.UnregisterListenerForEvent<Bejeweled.Events.FakeCinematicTouchEvent>(HandleFakeCinematicTouchEvent);
    }

    public void Update()
    {
        if (!CanNavigate)
        {
            return;
        }
        if (!IsTimeToAllowUserInput())
        {
            return;
        }

        // _hasBeenTapped is never cleared, so OnUserTap and the continue sound run at most once
        // per instance, even when a touch is held across several frames.
        if (DidUserTap() && !_hasBeenTapped)
        {
            _hasBeenTapped = true;
            OnUserTap();
            App.SoundManager.PlaySoundEvent(AudioEventList.PLAY_UI_ANIMATIC_BUTTON_CONTINUE, null);
        }
    }

    private void PartClouds()
    {
        Hud.Instance.DoCinematicLoadingOutro();
    }

    private bool IsTimeToAllowUserInput()
    {
        if (RequireEnabledBeforeUserTap == null || RequireEnabledBeforeUserTap.activeInHierarchy)
        {
            return true;
        }

        return false;
    }

    private void HandleFakeCinematicTouchEvent(Bejeweled.Events.FakeCinematicTouchEvent param)
    {
        isFakeTouchTriggered = true;
    }

    private bool DidUserTap()
    {
        if (isFakeTouchTriggered)
        {
            return true;
        }
        return (Input.touchCount == 1);
    }
}
