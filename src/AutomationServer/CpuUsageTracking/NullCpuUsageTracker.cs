/*
 * Reports no CPU usage: Track does nothing and the formatted value is always empty.
 */
using AutomationServer.PerformanceMetrics;

namespace AutomationServer.CpuUsageTracking
{
    public class NullCpuUsageTracker : CpuUsageTracker, PerformanceTracker
    {
        public string FormattedCpuUsage
        {
            get { return string.Empty; }
        }

        public void Track()
        {
        }
    }
}
