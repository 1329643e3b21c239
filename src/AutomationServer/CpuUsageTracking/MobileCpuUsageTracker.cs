/*
 * Estimates total CPU use across all visible processes. At most about once a second, it samples
 * each process's accumulated processor time and sums the growth since the previous sample. Track
 * is the entry point and throttles the work. A dictionary keyed by process id holds each process's
 * last sample, so the next sample can subtract it. The result is a whole-number string, or empty
 * when the estimate falls outside 0 to 1000.
 */
using System;
using System.Collections.Generic;
using AutomationServer.PerformanceMetrics;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace AutomationServer.CpuUsageTracking
{
    public class MobileCpuUsageTracker : CpuUsageTracker, PerformanceTracker
    {
        private const int NumberOfDecimalPlaces = 0;
        private const double UpdateIntervalInSeconds = 1.0;
        private readonly Dictionary<int, ProcessInfo> processInfoDictionary;

        private DateTime cpuLastUpdate = DateTime.Now;

        public MobileCpuUsageTracker()
        {
            FormattedCpuUsage = "0";
            processInfoDictionary = new Dictionary<int, ProcessInfo>();
        }

        public string FormattedCpuUsage { get; private set; }

        public void Track()
        {
            var now = DateTime.Now;
            // More than one second must pass, so calling Track every frame updates the value about
            // once a second.
            if (now.Subtract(cpuLastUpdate).TotalSeconds > UpdateIntervalInSeconds)
            {
                cpuLastUpdate = now;
                UpdateCpuUsage();
            }
        }

        private void UpdateCpuUsage()
        {
            var processes = System.Diagnostics.Process.GetProcesses();

            var deltaCpuUsageForProcessesInMilliseconds = 0.0;

            foreach (var process in processes)
            {
                try
                {
                    var processInfo = GetProcessInfoById(process.Id);
                    // A process seen for the first time only records its baseline and adds nothing
                    // this round. Right after construction every process is new, so the first
                    // result is 0.
                    if (processInfo == null)
                    {
                        processInfo = new ProcessInfo(process.Id, process.TotalProcessorTime.TotalMilliseconds);
                        processInfoDictionary.Add(process.Id, processInfo);
                    }
                    else
                    {
                        deltaCpuUsageForProcessesInMilliseconds += process.TotalProcessorTime.TotalMilliseconds -
                                                                   processInfo.CpuUsage;
                        processInfo.OldCpuUsage = processInfo.CpuUsage;
                        processInfo.CpuUsage = process.TotalProcessorTime.TotalMilliseconds;
                    }
                }
                catch (Exception)
                {
                    //The process has ended: it used no time since the last sample.
                }
            }

            // Treats the summed milliseconds as spent over about one second. For example, 1500 ms
            // of CPU time gives 150.
            var cpuUsageInPercentagePerSecond = deltaCpuUsageForProcessesInMilliseconds / 10.0;

            if (cpuUsageInPercentagePerSecond > 1000 || cpuUsageInPercentagePerSecond < 0.0)
            {
                FormattedCpuUsage = string.Empty;
                return;
            }

            FormattedCpuUsage = cpuUsageInPercentagePerSecond.ToString("f" + Mathf.Clamp(NumberOfDecimalPlaces, 0, 10));
        }

        private ProcessInfo GetProcessInfoById(int id)
        {
            return processInfoDictionary.ContainsKey(id) ? processInfoDictionary[id] : null;
        }
    }
}
