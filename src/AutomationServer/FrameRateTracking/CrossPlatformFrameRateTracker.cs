/*
 * Measures frame rate from Time.deltaTime. Update samples one frame and records the lowest rate
 * and how many frames fell below 15 fps. Track turns the frames summed since the last Track into
 * an average string and resets the sum. The minimum and the under-threshold count are never reset.
 */
using AutomationServer.PerformanceMetrics;
using UnityEngine;

namespace AutomationServer.FrameRateTracking
{
    public class CrossPlatformFrameRateTracker : FrameRateTracker, PerformanceTracker
    {
        public const float MinFpsThreshold = 15;
        public const float Frequency = 0.5f;
        public const int NumberOfDecimalPlaces = 0;
        private float accumulatedFrames;
        private int frames;
        private float instantFps;
        private float minimumFps;
        private bool firstUpdate;
        private int fpsUnderThresholdCount;

        public CrossPlatformFrameRateTracker()
        {
            firstUpdate = true;
            minimumFps = 1000;
            FormattedFPS = "0";
            fpsUnderThresholdCount = 0;
        }

        public string FormattedInstantFPS
        {
            get { return Mathf.FloorToInt(instantFps).ToString(); }
        }

        public string FormattedMinimumFPS
        {
            get { return Mathf.FloorToInt(minimumFps).ToString(); }
        }

        public string FormattedFPSUnderThresholdCount
        {
            get { return fpsUnderThresholdCount.ToString(); }
        }

        public string FormattedFPS { get; private set; }

        public string FormattedMinFPSThreshold
        {
            get { return MinFpsThreshold.ToString(); }
        }

        public void Update()
        {
            // Scaled by timeScale: at timeScale 1 and deltaTime 0.02 this is 50. With timeScale 0
            // the rate is 0, which is summed but skipped for the minimum and the threshold count.
            instantFps = Time.timeScale / Time.deltaTime;
            accumulatedFrames += instantFps;

            // The first call is excluded from minimum and threshold tracking.
            if (instantFps > 0.0 && !firstUpdate)
            {
                if (instantFps < MinFpsThreshold)
                {
                    fpsUnderThresholdCount++;
                }

                if (instantFps < minimumFps)
                {
                    minimumFps = instantFps;
                }
            }

            ++frames;

            firstUpdate = false;
        }

        public void Track()
        {
            var fps = accumulatedFrames / frames;
            if (frames > 0)
            {
                // For example, 30 frames summing to 1500 average 50, printed with no decimals as
                // "50". With no frames, the previous string stays.
                FormattedFPS = fps.ToString("f" + Mathf.Clamp(NumberOfDecimalPlaces, 0, 10));
            }

            accumulatedFrames = 0.0f;
            frames = 0;
        }
    }
}
