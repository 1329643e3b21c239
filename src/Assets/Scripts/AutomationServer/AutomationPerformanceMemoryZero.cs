/*
 * Memory reader that reports 0 on every call.
 */
namespace Assets.Scripts.AutomationServer
{
	public class AutomationPerformanceMemoryZero : AutomationPerformanceMemory
	{
		public AutomationPerformanceMemoryZero()
		{
		}

		public long GetResidentMemoryUsage()
		{
			return 0;
		}
	}
}
