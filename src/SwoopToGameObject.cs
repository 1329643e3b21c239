/*
 * Moves its object to target along a curved path over swoopDuration seconds, then raises
 * onSwoopComplete. Start runs three eased tweens: a hidden marker moving straight to the target, a
 * blend factor from 0 to 1, and an orbit radius from 0 to a share of the starting distance. Each
 * frame, Update blends a point circling the start position with the marker, so the object spirals
 * out and is then drawn onto the straight path.
 */
using UnityEngine;
using Bejeweled;
using Bejeweled.View;

public class SwoopToGameObject : MonoBehaviour
{
	public delegate void OnSwoopCompleteDelegate (GameObject swooper, GameObject target);
	public event OnSwoopCompleteDelegate onSwoopComplete;

	public GameObject target;
	public float maxAngularSpeed = 360f * 0.75f;
	public float swoopRadiusProportionOfDistance = 0.6f;
	public float swoopDuration = 0.75f;
	public LeanTweenType easeType = LeanTweenType.easeOutCubic;

	float _startTime = 0;
	Vector3 _startPosition;
	GameObject _linearTweenMarker = null;
	float _interpolationFactor;

	float _currentSwoopRadius, _angularSpeed, _swoopRadius;

	Vector3 _startingDirection;

	void Start()
	{
		_startingDirection = Random.onUnitSphere;
		_startingDirection.z = 0;
		_startingDirection = _startingDirection.normalized;

		_angularSpeed = Random.Range(-maxAngularSpeed, maxAngularSpeed);

		_startTime = Time.time;
		_startPosition = transform.position;

		_linearTweenMarker = new GameObject();
		_linearTweenMarker.transform.position = transform.position;

		// target must already be set here. With the defaults, a target 10 units away gives an
		// orbit radius of 6.
		_swoopRadius = (transform.position - target.transform.position).magnitude * swoopRadiusProportionOfDistance;

		LeanTween.move(_linearTweenMarker, target.transform.position, swoopDuration).
			setEase(easeType);
		LeanTween.value(gameObject, (val) =>
		{
			_interpolationFactor = val;
		}, 0f, 1f, swoopDuration).
			setEase(easeType);
		LeanTween.value(gameObject, (val) =>
		{
			_currentSwoopRadius = val;
		}, 0f, _swoopRadius, swoopDuration).
			setEase(easeType);
	}

	Vector3 GetPositionOnCircle(Vector3 relativeToMe)
	{
		float elapsedTime = Time.time - _startTime;
		Vector3 pointOnCircle = relativeToMe +
			Quaternion.Euler(0, 0, _angularSpeed * elapsedTime) * _startingDirection * _currentSwoopRadius;
		return pointOnCircle;
	}

	void Update()
	{
		// The end is timed from _startTime rather than by the tweens. Afterwards the component
		// disables itself, so the event fires once.
		if ((Time.time - _startTime) >= swoopDuration)
		{
			if (target != null)
			{
				transform.position = target.transform.position;

				Destroy(_linearTweenMarker);

				if (onSwoopComplete != null)
				{
					this.onSwoopComplete(this.gameObject, target);
				}
			}
			this.enabled = false;
		}
		else
		{
			Vector3 rotatingPos = GetPositionOnCircle(_startPosition);
			// Lerp will not stick around the circle.  It will linearly interpolate.
			if (_linearTweenMarker != null)
			{
				// Weighted blend: at factor 0.25 the object sits three quarters of the way toward
				// the orbit point and one quarter toward the marker, and at 1 it is on the marker.
				Vector3 lerpedPosition = _linearTweenMarker.transform.position * _interpolationFactor + (rotatingPos * (1 - _interpolationFactor));
				transform.position = lerpedPosition;
			}
		}
	}
}
