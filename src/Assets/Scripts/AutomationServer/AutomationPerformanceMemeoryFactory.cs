/*
 * Chooses the memory-usage reader by platform: the Java-backed one on Android, and the desktop one
 * everywhere else, including the editor.
 */
using UnityEngine;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationPerformanceMemeoryFactory
	{
		public AutomationPerformanceMemeoryFactory()
		{
		}

		public AutomationPerformanceMemory GetCheatPerformanceMemory()
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				return new AutomationPerformanceMemoryAndroid();
			}
			return new AutomationPerformanceMemoryDesktop();
		}
	}
}
