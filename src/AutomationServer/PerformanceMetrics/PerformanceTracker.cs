namespace AutomationServer.PerformanceMetrics
{
    /// <summary>
    /// A figure that is sampled now and then (Track) rather than every frame.
    /// </summary>
    public interface PerformanceTracker
    {
        void Track();
    }
}
