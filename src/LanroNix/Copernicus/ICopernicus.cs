using System.Collections;

namespace Lanronix.Copernicus
{
    /// <summary>
    /// Copernicus interface containing only public API methods.
    /// </summary>
    public interface ICopernicus
    {
        /// <summary>
        /// Sends a specified metrics, along with the user-provided data, to be tracked.
        /// </summary>
        /// <param name="inMetricsType">The metrics type we're sending.</param>
        /// <param name="inPayload">A key-value payload that this metric contains.</param>
        void SendMetric(string inMetricsType, Hashtable inPayload);

        /// <summary>
        /// Update function that must be called periodically to process queued messages.
        /// </summary>
        void Update();

        /// <summary>
        /// Call when the client is cleaning up e.g. end of scene
        /// </summary>
        void Close();
    }
}
