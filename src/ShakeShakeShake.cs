using UnityEngine;

/// <summary>
/// Shakes an object about where it rests: Begin starts it at an intensity (at once: the seconds to ease
/// in and between shakes are not kept), Stop puts the object back.
/// </summary>
public class ShakeShakeShake : MonoBehaviour
{
	public float Intensity;
	private Vector3 Rest;

	public static void Begin(GameObject target, float intensity, float easeIn, float period)
	{
		if (target == null)
		{
			return;
		}
		ShakeShakeShake shake = target.GetComponent<ShakeShakeShake>() ?? target.AddComponent<ShakeShakeShake>();
		shake.Rest = target.transform.localPosition;
		shake.Intensity = intensity;
	}

	public static void Stop(GameObject target, float easeOut)
	{
		ShakeShakeShake shake = target != null ? target.GetComponent<ShakeShakeShake>() : null;
		if (shake != null)
		{
			target.transform.localPosition = shake.Rest;
			Destroy(shake);
		}
	}

	void Update()
	{
		transform.localPosition = Rest + (Vector3)Random.insideUnitCircle * Intensity;
	}
}
