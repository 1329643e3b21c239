using Assets.Scripts.AutomationServer;

namespace AutomationServer.Connections
{
    /// <summary>
    /// A transport the automation client reaches the game through (the TCP server or the WebSocket client).
    /// </summary>
    public interface IAutomationConnection
    {
        void Initialize(int port);

        void StartConnection();

        void Send(string message);

        /// <summary>
        /// Handles a request and sends its reply; the asynchronous handlers call it when they are done.
        /// </summary>
        void HandleRequest(AutomationRequest request);
    }
}
