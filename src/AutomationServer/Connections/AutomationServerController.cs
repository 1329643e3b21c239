/*
 * Connects the TCP automation server to the request handlers. Initialize must run before
 * StartConnection, which starts the server thread. The server dispatches received messages onto
 * the Unity thread through OnMessageReceived. Screenshot, scroll and slide requests go to handlers
 * that send their own replies, and every other request is answered at once by HandleRequest. Send
 * queues a reply for the server's connection loop to write.
 */
using System;
using System.Net.Sockets;
using Assets.Scripts.AutomationServer;
using UnityEngine;

namespace AutomationServer.Connections
{
    public class AutomationServerController : IAutomationConnection
    {
        /// <summary>
        /// Seconds without incoming data after which the server drops the client and awaits
        /// another.
        /// </summary>
        private const float TimeOut = 20.0f;
        /// <summary>
        /// Four bytes, matching the parser's BitConverter.ToInt32 read of the prefix.
        /// </summary>
        private const int MessageLengthIdentifierInBytes = 4;
        /// <summary>
        /// 1048576 bytes is the largest incoming body the parser accepts; a larger length ends the
        /// connection.
        /// </summary>
        private const int MessageLengthMaximumBytes = 1048576;

        private AutomationServer automationServer;
        /// <summary>
        /// One parser shared by all connections; the server resets it for each new client.
        /// </summary>
        private readonly AutomationServerMessageParser messageParser = new AutomationServerMessageParser(MessageLengthIdentifierInBytes, MessageLengthMaximumBytes);

        public void Initialize(int port)
        {
            automationServer = new AutomationServer(port, TimeOut, messageParser, OnMessageReceived);
        }

        public void StartConnection()
        {
            automationServer.RunAsync();
        }

        /// <summary>
        /// Before Initialize, or for a null message, nothing is queued and nothing is reported.
        /// </summary>
        public void Send(string message)
        {
            if (automationServer != null && message != null)
            {
                automationServer.EnqueueMessage(message);
            }
        }

        private void OnMessageReceived(string message)
         {
             AutomationRequestParser requestParser = new AutomationRequestParser();
             // A null request falls through to HandleRequest.
             AutomationRequest request = requestParser.Parse(message);
             if (request != null && request.GetRequestType() == AutomationRequestType.Screenshot)
             {
                 AutomationScreenshotRequestHandler screenshotHandler = new AutomationScreenshotRequestHandler();
                 screenshotHandler.TakeScreenshot((AutomationScreenshotRequest)request, this);
             }
             else if (request != null && request.GetRequestType() == AutomationRequestType.Scroll)
             {
                 AutomationScrollRequestHandler scrollHandler = new AutomationScrollRequestHandler();
                 scrollHandler.StartScroll((AutomationScrollRequest)request, this);
             }
             else if (request != null && request.GetRequestType() == AutomationRequestType.Slide)
             {
                 AutomationSlideRequestHandler slideHandler = new AutomationSlideRequestHandler();
                 slideHandler.StartSlide((AutomationSlideRequest)request, this);
             }
             else
             {
                 HandleRequest(request);
             }
         }

        public void HandleRequest(AutomationRequest request)
        {
            AutomationRequestHandler requestHandler = new AutomationRequestHandler();
            string response = requestHandler.HandleRequest(request);
            // Responses containing 'GetMessageHierarchy' are not logged, but they are still sent;
            // Send skips a null response.
            if (!String.IsNullOrEmpty(response) && !response.Contains(("GetMessageHierarchy")))
            {
			    Debug.Log("RESPONSE   \n" + response);
            }
            
            Send(response);
        }
    }
}
