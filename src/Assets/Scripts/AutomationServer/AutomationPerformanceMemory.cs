namespace Assets.Scripts.AutomationServer
{
	// The game's resident memory, in bytes, as the platform reports it.
	public interface AutomationPerformanceMemory
	{
		long GetResidentMemoryUsage();
	}
}
