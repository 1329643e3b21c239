namespace AutomationServer.PerformanceMetrics
{
    /// <summary>
    /// Frame rate figures; Update is called once a frame.
    /// </summary>
    public interface FrameRateTracker
    {
        void Update();

        string FormattedFPS { get; }

        string FormattedInstantFPS { get; }

        string FormattedMinimumFPS { get; }

        string FormattedFPSUnderThresholdCount { get; }

        string FormattedMinFPSThreshold { get; }
    }
}
