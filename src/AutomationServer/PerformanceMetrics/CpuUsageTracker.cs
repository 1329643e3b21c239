/*
 * CPU usage as ready-formatted text; the metrics display appends the percent sign.
 */
namespace AutomationServer.PerformanceMetrics
{
    public interface CpuUsageTracker
    {
        string FormattedCpuUsage { get; }
    }
}
