using UnityEngine;

/// <summary>
/// Scrolls its layers at their own speeds: at a scroll position p (0 to 1) the layer at depth d
/// stands p * d * BaseLayerHeight below where it started, so the nearer layers (deeper in the list)
/// move the farthest.
/// </summary>
public class Parallaxer : MonoBehaviour
{
	public float BaseLayerHeight;
	public Transform[] Layers = new Transform[0];

	private Vector3[] startPositions = new Vector3[0];

	public void Start()
	{
		startPositions = new Vector3[Layers.Length];
		for (int i = 0; i < Layers.Length; i++)
		{
			startPositions[i] = Layers[i].localPosition;
		}
	}

	public void ScrollImmediate(float normalizedScrollPosition)
	{
		for (int i = 0; i < startPositions.Length; i++)
		{
			float depth = (i + 1f) / Layers.Length;
			Layers[i].localPosition = startPositions[i] - new Vector3(0f, normalizedScrollPosition * depth * BaseLayerHeight, 0f);
		}
	}
}
