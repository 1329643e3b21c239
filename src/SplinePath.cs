using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The path the saga map follows: a line through its spline nodes in order, with the map's triggers
/// along it. A place on it is a normalized distance: 0 at the first node, 1 at the last.
/// </summary>
public class SplinePath : MonoBehaviour
{
	public List<GameObject> splineNodes = new List<GameObject>();
	public List<MapTrigger> triggers = new List<MapTrigger>();

	public float GetApproximatePathLength()
	{
		float length = 0f;
		for (int i = 1; i < splineNodes.Count; i++)
		{
			length += Vector3.Distance(splineNodes[i - 1].transform.position, splineNodes[i].transform.position);
		}
		return length;
	}

	public Vector3 GetPositionOnPath(float normalizedDistance)
	{
		float remaining = Mathf.Clamp01(normalizedDistance) * GetApproximatePathLength();
		for (int i = 1; i < splineNodes.Count; i++)
		{
			Vector3 from = splineNodes[i - 1].transform.position;
			Vector3 to = splineNodes[i].transform.position;
			float segment = Vector3.Distance(from, to);
			if (remaining <= segment || i == splineNodes.Count - 1)
			{
				return segment > 0f ? Vector3.Lerp(from, to, remaining / segment) : to;
			}
			remaining -= segment;
		}
		return splineNodes.Count > 0 ? splineNodes[0].transform.position : transform.position;
	}

	// The normalized distance of the place on the path nearest the point.
	public float GetApproximateNormalizedDistanceToPoint(Vector3 point)
	{
		float walked = 0f, nearest = float.MaxValue, nearestDistance = 0f;
		for (int i = 1; i < splineNodes.Count; i++)
		{
			Vector3 from = splineNodes[i - 1].transform.position;
			Vector3 to = splineNodes[i].transform.position;
			float segment = Vector3.Distance(from, to);
			float along = segment > 0f ? Mathf.Clamp01(Vector3.Dot(point - from, to - from) / (segment * segment)) : 0f;
			float distance = Vector3.Distance(point, Vector3.Lerp(from, to, along));
			if (distance < nearest)
			{
				nearest = distance;
				nearestDistance = walked + along * segment;
			}
			walked += segment;
		}
		return UnnormalizedToApproximateNormalizedDistance(nearestDistance);
	}

	public float UnnormalizedToApproximateNormalizedDistance(float distance)
	{
		float length = GetApproximatePathLength();
		return length > 0f ? distance / length : 0f;
	}
}
