using System.Diagnostics;

namespace Assets.Scripts.AutomationServer
{
	// The game's resident memory off Android: the working set of its process.
	public class AutomationPerformanceMemoryDesktop : AutomationPerformanceMemory
	{
		public long GetResidentMemoryUsage()
		{
			using (Process process = Process.GetCurrentProcess())
			{
				return process.WorkingSet64;
			}
		}
	}
}
