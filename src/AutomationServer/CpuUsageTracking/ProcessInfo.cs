/*
 * Holds the current and previous processor-time samples, in milliseconds, for one process id.
 * MobileCpuUsageTracker updates these samples.
 */
namespace AutomationServer.CpuUsageTracking
{
    public class ProcessInfo
    {
        public readonly int ProcessId;

        public ProcessInfo(int id, double cpuUsage)
        {
            ProcessId = id;
            CpuUsage = cpuUsage;
            OldCpuUsage = 0.0;
        }

        public double CpuUsage { get; set; }

        public double OldCpuUsage { get; set; }
    }
}
