namespace Assets.Scripts.AutomationServer
{
	public class AutomationPerformanceMemeoryFactory
	{
		public AutomationPerformanceMemeoryFactory()
		{
		}

		public AutomationPerformanceMemory GetCheatPerformanceMemory()
		{
			return new AutomationPerformanceMemoryAndroid();
		}
	}
}
