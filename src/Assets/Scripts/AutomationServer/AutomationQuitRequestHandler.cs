/*
 * Closes the application; in the Unity editor Application.Quit has no effect.
 */
using UnityEngine;

namespace Assets.Scripts.AutomationServer
{
	class AutomationQuitRequestHandler
	{
		public AutomationQuitRequestHandler()
		{
		}

		public void HandleRequest()
		{
			Application.Quit();
		}
	}
}
