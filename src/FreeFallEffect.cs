using UnityEngine;

/// <summary>
/// Art flung loose from the board: while enabled it moves by its velocity under gravity and turns by
/// its angular velocity (and spin) each frame, until it has fallen for its lifetime and goes.
/// </summary>
public class FreeFallEffect : MonoBehaviour
{
	public Vector3 InitialVelocity;
	public Vector3 InitialAngularVelocity;
	public float Gravity = 9.8f;
	public float Lifetime = 2f;
	private float Elapsed;
	private Vector3 Velocity;
	private float Spin;
	private bool Started;

	public void EnableCollider(bool enable)
	{
		Collider collider = GetComponent<Collider>();
		if (collider != null)
		{
			collider.enabled = enable;
		}
	}

	public void SetSpin(float spin)
	{
		Spin = spin;
	}

	void Update()
	{
		if (!Started)
		{
			Started = true;
			Velocity = InitialVelocity;
		}
		Velocity += Vector3.down * Gravity * Time.deltaTime;
		transform.position += Velocity * Time.deltaTime;
		transform.eulerAngles += (InitialAngularVelocity + Vector3.forward * Spin) * Time.deltaTime;
		Elapsed += Time.deltaTime;
		if (Elapsed >= Lifetime)
		{
			Destroy(gameObject);
		}
	}
}
