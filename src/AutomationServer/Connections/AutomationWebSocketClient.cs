/*
 * Opens a websocket to Url plus the port given to Initialize, then polls it once per frame in a
 * coroutine. Each received string goes to the callback, and queued outgoing strings are sent as
 * UTF-8 bytes. Initialize must run before StartConnection, because the port, timeout and callback
 * are read there. The polling loop stops and closes the socket after an error, or after
 * clientTimeOut seconds with no data received.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using UnityEngine;

namespace AutomationServer.Connections
{
    /// <summary>
    /// A lightweight wrapper for our websocket implementation
    /// </summary>
    public class AutomationWebSocketClient : MonoBehaviour
    {
        // Where the automation client listens (scheme and host; Initialize gives the port).
        public string Url = "wss://automation.game.example";

        private WebSocket websocket;
        /// <summary>
        /// Filled by EnqueueMessage and drained only inside the polling loop, so queued messages
        /// wait until the next frame's poll.
        /// </summary>
        private readonly Queue<string> outgoingMessageQueue = new Queue<string>();
        private Action<string> OnMessageReceived;
        private int port;
        private float clientTimeOut;

        public void Initialize(int portNumber, float timeOut, Action<string> onMessageReceived)
        {
            port = portNumber;
            OnMessageReceived = onMessageReceived;
            clientTimeOut = timeOut;
        }

        public void StartConnection()
        {
            Connect();
            StartCoroutine(HandleConnection());
        }

        private void Connect()
        {
            var url = new Uri(Url + ":" + port);
            websocket = new WebSocket(url);
            StartCoroutine(websocket.Connect());
        }

        IEnumerator HandleConnection()
        {
            // The timeout clock starts when polling starts, so a server that never sends anything
            // still ends the loop after clientTimeOut seconds.
            var dataLastReceived = DateTime.Now;
            while (websocket != null)
            {
                var reply = websocket.RecvString();
                if (reply != null)
                {
                    dataLastReceived = DateTime.Now;
                    DispatchMessage(reply);
                }
                
                var now = DateTime.Now;
                var elapsed = now.Subtract(dataLastReceived);
                if (elapsed.TotalSeconds > clientTimeOut)
                {
                    UnityEngine.Debug.Log("Automation Time out");
                    break;
                }

                if (!string.IsNullOrEmpty(websocket.error))
                {
                    UnityEngine.Debug.Log("Automation web socket error: " + websocket.error);
                    break;
                }

                SendOutgoingMessages();

                // Yielding waits one frame, so the receive, the timeout and error checks, and the
                // send drain each run once per frame.
                yield return 0;
            }

            if (websocket != null)
            {
                websocket.Close();
            }
        }

        public void EnqueueMessage(string message)
        {
            outgoingMessageQueue.Enqueue(message);
        }

        private void SendOutgoingMessages()
        {
            while (outgoingMessageQueue.Count > 0)
            {
                var message = outgoingMessageQueue.Dequeue();
                // Zero-length messages are dropped rather than sent.
                if (message.Length > 0)
                {
                    websocket.Send(Encoding.UTF8.GetBytes(message));
                }
            }
        }

        private void DispatchMessage(string message)
        {
            OnMessageReceived(message);
        }
    }
}
