/*
 * Exposes the gem light's facing through a static Instance set in Awake, falling back to
 * Vector3.forward when no light is assigned.
 */
using UnityEngine;

namespace Bejeweled.View{
	public class LightController : MonoBehaviour
	{
		private static LightController instance;
		
		public Light GemLight;
		
		public static LightController Instance
		{
			get{ return instance;}
		}
		
		public Vector3 LightDirection{
			get
			{
				if(GemLight!=null){
					return GemLight.transform.forward;
				}
				return Vector3.forward;
			}
		}
		
		void Awake()
		{
			instance = this;
		}
	}
}
