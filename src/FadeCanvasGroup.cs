/*
 * Fades the attached CanvasGroup's alpha with a LeanTween value tween, using separate configured
 * durations and one ease for fading in, out, or to a given alpha.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class FadeCanvasGroup : MonoBehaviour
{
    [SerializeField]
    private CanvasGroup canvasGroup;

    [SerializeField]
    private float fadeToTime = 1.0f;

    [SerializeField]
    private float fadeInTime = 1.0f;

    [SerializeField]
    private float fadeOutTime = 1.0f;

    [SerializeField]
    private LeanTweenType easeType = LeanTweenType.easeOutQuad;

    public void FadeIn(Action onCompleteCallback = null)
    {
        // Starts from 0 whatever the current alpha, so a partly visible group snaps to invisible
        // first.
        FadeCanvas(0.0f, 1.0f, fadeInTime, onCompleteCallback);
    }

    public void FadeOut(Action onCompleteCallback = null)
    {
        // Likewise starts from fully opaque.
        FadeCanvas(1.0f, 0.0f, fadeOutTime, onCompleteCallback);
    }

    public void FadeTo(float toAlpha, Action onCompleteCallback = null)
    {
        FadeCanvas(canvasGroup.alpha, toAlpha, fadeToTime, onCompleteCallback);
    }

    // Private
    private void FadeCanvas(float fromAlpha, float toAlpha, float time, Action onCompleteCallback)
    {
        // With no CanvasGroup assigned no tween runs and the completion callback is never called.
        if (null != canvasGroup)
        {
            LeanTween.value(gameObject, SetCanvasAlpha, fromAlpha, toAlpha, time).setEase(easeType).setOnComplete(onCompleteCallback);
        }
    }

    private void SetCanvasAlpha(float val)
    {
        if (null != canvasGroup)
        {
            canvasGroup.alpha = val;
        }
    }
}
