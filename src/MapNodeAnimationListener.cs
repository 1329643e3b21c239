/*
 * Plays each listed particle system after its own random delay when enabled. OnStarExitScreen and
 * OnAnimationComplete call optional callbacks that code assigns.
 */
using System;
using UnityEngine;

public class MapNodeAnimationListener : MonoBehaviour
{
    public float maxParticleDelay = 0.5f;
    public ParticleSystem[] particlesToDelay;

    /// <summary>
    /// Not serialized, so these must be assigned at runtime and are null until then.
    /// </summary>
    [NonSerialized]
    public Action onStarExitHandler;
    [NonSerialized]
    public Action onCompleteHandler;

    void OnEnable()
    {
        for ( int i = 0, iEnd = this.particlesToDelay.Length; i < iEnd; ++i) {
            StartCoroutine(this.PlayParticlesAfterDelayCoroutine(this.particlesToDelay[i]));
        }
    }

    private System.Collections.IEnumerator PlayParticlesAfterDelayCoroutine(ParticleSystem pfx)
    {
        // Each system gets an independent uniform delay from 0 up to maxParticleDelay, which
        // staggers their start.
        float delay = UnityEngine.Random.Range(0.0f, this.maxParticleDelay);
        yield return new WaitForSeconds(delay); 
        pfx.Play();
    }

    public void OnStarExitScreen()
    {
        if (this.onStarExitHandler != null) {
            this.onStarExitHandler();
        }
    }

    public void OnAnimationComplete()
    {
        if (this.onCompleteHandler != null) {
            this.onCompleteHandler();
        }
    }
}
