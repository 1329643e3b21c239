namespace AutomationServer.PerformanceMetrics
{
    /// <summary>
    /// Returned by UnityPlatform.SyneRenUnityPlatform.CreateMemoryTracker; no member of it is called.
    /// </summary>
    public interface MemoryTracker
    {
    }
}
