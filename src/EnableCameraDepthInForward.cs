/*
 * At start, gives the camera a depth texture unless a depth mode is already set.
 */
using UnityEngine;

/// Forward rendering always renders fog and does AA, even if camera.depthTextureMode
/// isn't set to enable a depth texture. This script sets the flag so that it is set
/// consistently in forward and deferred modes.

[RequireComponent (typeof(Camera))]
public class EnableCameraDepthInForward : MonoBehaviour
{
	void Start ()
	{
		Set();
	}

	private void Set()
	{
		// Other modes, such as DepthNormals, are left as they are.
		if (GetComponent<Camera>().depthTextureMode == DepthTextureMode.None)
		{
			GetComponent<Camera>().depthTextureMode = DepthTextureMode.Depth;
		}
	}
}
