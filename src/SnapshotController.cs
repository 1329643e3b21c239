using UnityEngine;

// Keeps the level's background as a snapshot that its camera renders only when asked: StartUpdateRender
// has the camera render it on the next frame.
public class SnapshotController : MonoBehaviour
{
	public Camera SnapshotCamera;

	public void StartUpdateRender()
	{
		SnapshotCamera.enabled = true;
	}

	void LateUpdate()
	{
		SnapshotCamera.enabled = false;
	}
}
