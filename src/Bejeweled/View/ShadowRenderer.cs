/*
 * Places this object each LateUpdate at a local offset derived from the gem light's direction.
 */
using UnityEngine;

namespace Bejeweled.View{
	public class ShadowRenderer : MonoBehaviour {
		
		public float shadowMotionAmount = 0.3f;
		
		void LateUpdate () {
			
			Vector3 shadowDir = LightController.Instance != null ? LightController.Instance.LightDirection : Vector3.forward;
			Vector3 finalShadowDir = Vector3.forward + shadowDir;
			finalShadowDir.Normalize();
			
			// A light facing along +z gives (0,0,2), which normalises to (0,0,1); dropping z then
			// leaves a zero offset.
			finalShadowDir.z=0f;
			finalShadowDir *= shadowMotionAmount;
			
			transform.localPosition = finalShadowDir;
		}
	}
}
