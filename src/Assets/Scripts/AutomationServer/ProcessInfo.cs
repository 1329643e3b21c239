/*
 * Holds a process id together with its current CPU usage, plus a previous usage value that always
 * starts at zero.
 */
namespace Assets.Scripts.AutomationServer
{
    public class ProcessInfo
    {
        public ProcessInfo(int id, double cpuUsage)
        {
            ProcessId = id;
            CpuUsage = cpuUsage;
            OldCpuUsage = 0;
        }

        public double CpuUsage { get; set; }

        public double OldCpuUsage { get; set; }

        public int ProcessId { get; set; }
    }
}
