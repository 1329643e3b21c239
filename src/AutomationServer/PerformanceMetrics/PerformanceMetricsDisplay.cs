/*
 * Nothing is shown until the first toggle event, which creates the label and the memory reader;
 * later toggles show or hide that label. While it is shown, Update feeds the trackers every frame
 * and rewrites the text once the sample time has passed.
 */
using Assets.Scripts.AutomationServer;
using AutomationServer.FrameRateTracking;
using Bejeweled;
using Bejeweled.Events;
using UnityEngine;
using UnityEngine.UI;

namespace AutomationServer.PerformanceMetrics
{
    /// <summary>
    /// The performance metrics that the TogglePerformanceMetricsCheat shows and hides: frame rate, CPU usage and
    /// resident memory, sampled every CrossPlatformFrameRateTracker.Frequency seconds into the text of a
    /// "PerformanceMetrics" object (which the automation hierarchy dump reads).
    /// </summary>
    public class PerformanceMetricsDisplay : MonoBehaviour
    {
        private const float BytesPerMegabyte = 1024f * 1024f;

        private readonly CrossPlatformFrameRateTracker frameRateTracker = new CrossPlatformFrameRateTracker();
        /// <summary>
        /// Update casts this tracker to PerformanceTracker, so the platform's tracker has to
        /// implement both interfaces.
        /// </summary>
        private readonly CpuUsageTracker cpuUsageTracker = UnityPlatform.StaticUnityPlatform.Get().CreateCpuUsageTracker();
        private AutomationPerformanceMemory performanceMemory;
        private Text label;
        private float nextSampleTime;

        private void Start()
        {
            App.Instance.EventManager.RegisterListenerForEvent<TogglePerformanceMetricsCheat>(OnToggle);
        }

        private void OnDestroy()
        {
            // App may already be gone when this object is destroyed, so unregistering is skipped
            // then.
            if (App.Instance != null)
            {
                App.Instance.EventManager.UnregisterListenerForEvent<TogglePerformanceMetricsCheat>(OnToggle);
            }
        }

        private void OnToggle(TogglePerformanceMetricsCheat cheat)
        {
            // The first toggle only creates the label, which starts out shown, and returns without
            // flipping visibility.
            if (label == null)
            {
                performanceMemory = new AutomationPerformanceMemeoryFactory().GetCheatPerformanceMemory();
                GameObject labelObject = new GameObject("PerformanceMetrics");
                labelObject.transform.SetParent(transform, false);
                label = labelObject.AddComponent<Text>();
                // The first sample comes one period after creation, so the label stays empty until
                // then.
                nextSampleTime = Time.time + CrossPlatformFrameRateTracker.Frequency;
                return;
            }
            label.gameObject.SetActive(!label.gameObject.activeSelf);
        }

        private void Update()
        {
            if (label == null || !label.gameObject.activeSelf)
            {
                return;
            }

            // Per-frame feeding runs even between samples; Track is called only when a sample is
            // due.
            frameRateTracker.Update();
            ((PerformanceTracker)cpuUsageTracker).Track();
            if (Time.time < nextSampleTime)
            {
                return;
            }
            nextSampleTime = Time.time + CrossPlatformFrameRateTracker.Frequency;

            frameRateTracker.Track();
            // Memory is shown in MB with one decimal, e.g. 157286400 bytes / 1048576 = 150.0 MB.
            label.text = "FPS " + frameRateTracker.FormattedFPS
                + " (now " + frameRateTracker.FormattedInstantFPS
                + ", min " + frameRateTracker.FormattedMinimumFPS
                + ", under " + frameRateTracker.FormattedMinFPSThreshold + ": " + frameRateTracker.FormattedFPSUnderThresholdCount
                + ") CPU " + cpuUsageTracker.FormattedCpuUsage + "%"
                + " Memory " + (performanceMemory.GetResidentMemoryUsage() / BytesPerMegabyte).ToString("f1") + " MB";
        }
    }
}
