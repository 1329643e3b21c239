using UnityEngine;

// The level's world-space canvas: the dark overlay over the board that a tutorial's highlights rise above.
public class WorldSpaceUIHelper : MonoBehaviour
{
	public GameObject DarkBoardOverlay;
}
