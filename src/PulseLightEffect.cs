/*
 * Every 15 seconds a light fades in, holds, and fades out. Meanwhile, Update sweeps its rotation
 * from InitialRotation to FinalRotation over Duration, restarting whenever Pulse resets
 * ActiveTime.
 */
using UnityEngine;
using System.Collections;

public class PulseLightEffect : MonoBehaviour {
	public Vector3 InitialRotation;
	public Vector3 FinalRotation;
	public Light PulseLight;
	public float Transition = 0.2f;
	public float Duration = 1f;
	public float MaxIntensity = 0.8f;
	float ActiveTime;

	void Start () {
		PulseLight.enabled = false;
		StartCoroutine(Pulse());
	}
	
	void Update () {
		ActiveTime += Time.deltaTime;
		float ratio = ActiveTime / Duration;
		if (ratio >= 0 && ratio <= 1) {
		    float lerp = Mathf.SmoothStep(0f, 1f, ratio);
		    PulseLight.transform.rotation = Quaternion.Slerp(Quaternion.Euler(InitialRotation), Quaternion.Euler(FinalRotation), lerp);
		}
	}

	IEnumerator Pulse() {
		while (true) {
			yield return new WaitForSeconds(15f);
			PulseLight.enabled = true;
			PulseLight.intensity = 0f;
			int steps = 10;
			ActiveTime = 0f;
			for (int i = 1; i <= steps; i++) {
				float ratio = (float) i / steps;
				float lerp = Mathf.SmoothStep(0f, 1f, ratio);
				PulseLight.intensity = lerp * MaxIntensity;
				yield return new WaitForSeconds(Transition / steps);
			}
			// The hold is whatever is left after both fades; with the defaults that is 1 - 0.2 * 2
			// = 0.6 s.
			yield return new WaitForSeconds(Duration - Transition*2f);
			// The fade-out starts at step 9, because step 10 (full intensity) was already set by
			// the fade-in.
			for (int i = steps - 1; i >= 0; i--) {
				float ratio = (float) i / steps;
				float lerp = Mathf.SmoothStep(0f, 1f, ratio);
				PulseLight.intensity = lerp * MaxIntensity;
				yield return new WaitForSeconds(Transition / steps);
			}
		}
	}
}
