// Stand-in for Fabric's FabricManager (Tazman Audio's Fabric audio middleware): the component a scene
// holds to set Fabric going; Fabric is up once one has woken. Nothing plays.
using UnityEngine;

namespace Fabric
{
	public class FabricManager : MonoBehaviour
	{
		private static FabricManager s_Instance;

		private void Awake() { s_Instance = this; }

		public static bool IsInitialised() { return s_Instance != null; }
	}
}
