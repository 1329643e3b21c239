/*
 * Routes each text message from the websocket client to a handler. The parser turns the message
 * into a request. Screenshot, scroll and slide requests go to their own handlers, with this
 * controller as the connection. Every other request is handled at once, and its result is queued
 * back through Send. Initialize must run before StartConnection, because it adds and sets up the
 * client component.
 */
using Assets.Scripts.AutomationServer;
using UnityEngine;

namespace AutomationServer.Connections
{
    public class AutomationWebSocketClientController : MonoBehaviour, IAutomationConnection
    {
        /// <summary>
        /// Seconds without received data before the client closes the socket.
        /// </summary>
        private const float TimeOut = 20;
        private AutomationWebSocketClient wsClient;

        public void Initialize(int port)
        {
            wsClient = gameObject.AddComponent<AutomationWebSocketClient>();
            wsClient.Initialize(port, TimeOut, OnMessageReceived);
        }

        public void StartConnection()
        {
            wsClient.StartConnection();
        }

        private void OnMessageReceived(string message)
        {
            var requestParser = new AutomationRequestParser();
            var req = requestParser.Parse(message);

            if (req != null && req.GetRequestType() == AutomationRequestType.Screenshot)
            {
                var wrapperRequest = new AutomationScreenshotRequestHandler();
                wrapperRequest.TakeScreenshot((AutomationScreenshotRequest)req, this);
            }
            else if (req != null && req.GetRequestType() == AutomationRequestType.Scroll)
            {
                var scrollRequestManager = new AutomationScrollRequestHandler();
                scrollRequestManager.StartScroll((AutomationScrollRequest)req, this);
            }
            else if (req != null && req.GetRequestType() == AutomationRequestType.Slide)
            {
                new AutomationSlideRequestHandler().StartSlide((AutomationSlideRequest)req, this);
            }
            else
            {
                // Messages the parser returns as null also land here and are passed to
                // AutomationRequestHandler.
                HandleRequest(req);
            }
        }

        public void Send(string message)
        {
            wsClient.EnqueueMessage(message);
        }

        public void HandleRequest(AutomationRequest request)
        {
            // Pass the request off to the manager
            var manager = new AutomationRequestHandler();
            var result = manager.HandleRequest(request);
            if (!string.IsNullOrEmpty(result))
            {
                if (!result.Contains("GetMessageHierarchy"))
                {
                    UnityEngine.Debug.Log("RESPONSE   \n" + result);
                }
            }
            
            // An empty result is still queued, but the client drops zero-length messages when it
            // drains the queue.
            Send(result);
        }
    }
}
