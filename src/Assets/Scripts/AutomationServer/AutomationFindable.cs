using UnityEngine;

namespace Assets.Scripts.AutomationServer
{
	// Gives an object a fixed name for the automation client: the hierarchy dump lists the object
	// under AutomationId in place of its GameObject name.
	public class AutomationFindable : MonoBehaviour
	{
		public string AutomationId;
	}
}
