namespace AutomationServer.PerformanceMetrics
{
    /// <summary>
    /// Returned by UnityPlatform.SyneRenUnityPlatform.CreateGpuUsageTracker; no member of it is called.
    /// </summary>
    public interface GpuUsageTracker
    {
    }
}
