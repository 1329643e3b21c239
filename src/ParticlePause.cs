/*
 * Pauses the attached particle system every frame, holding it frozen.
 */
using UnityEngine;

public class ParticlePause : MonoBehaviour {
	void Update () {
        gameObject.GetComponent<ParticleSystem>().Pause();
    }
}
