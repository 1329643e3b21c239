/*
 * Marker holding a node spacing distance in unnormalized path units.
 */
using UnityEngine;

public class MapNodeSpacing : MonoBehaviour {
    public float SpacingUnnormalizedDistance;
}
