using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

namespace AutomationServer.Connections
{
    public class AutomationServer
    {
        private const int DataBufferSize = 1024;

        private readonly int port;
        private readonly float clientTimeOut;
        private readonly Assets.Scripts.AutomationServer.AutomationServerMessageParser messageParser;
        private readonly Action<string> OnMessageReceived;

        private readonly Queue<string> outgoingMessageQueue = new Queue<string>();
        private readonly object outgoingMessageQueueLock = new object();

        public AutomationServer(int portNumber, float timeOut, Assets.Scripts.AutomationServer.AutomationServerMessageParser parser,
            Action<string> onMessageReceived)
        {
            port = portNumber;
            clientTimeOut = timeOut;
            messageParser = parser;
            OnMessageReceived = onMessageReceived;
        }

        /// <summary>
        /// Starts the server on a separate thread, which will begin listening for a connection.
        /// </summary>
        public void RunAsync()
        {
            UnityThreadHelper.CreateThread(RunServer);
        }

        /// <summary>
        /// Stores the provided message into a queue that will be sent to the host on the next pass of the connection loop.
        /// </summary>
        /// <param name="message">Outgoing message.</param>
        public void EnqueueMessage(string message)
        {
            lock (outgoingMessageQueueLock)
            {
                outgoingMessageQueue.Enqueue(message);
            }
        }

        /// <summary>
        /// Awaits a connection from the host.
        /// </summary>
        /// <returns>A client representing the connection to the host or null if the await is cancelled</returns>
        private TcpClient AwaitConnection(TcpListener tcpListener)
        {
            TcpClient client = null;

            try
            {
                //Waits for the host to request a connection, the call must execute asynchronously to allow listening
                // for forceStop calls on this thread.
                tcpListener.BeginAcceptTcpClient((ar) =>
                {
                    TcpListener tcpListenerAsync = (TcpListener)(ar.AsyncState);
                    try
                    {
                        client = tcpListenerAsync.EndAcceptTcpClient(ar);
                    }
                    catch (ObjectDisposedException)
                    {
                        //The listener was stopped while awaiting a connection: there is no client.
                    }
                    catch (SocketException)
                    {
                        //The same, where the pending accept is aborted by the stop.
                    }
                }, tcpListener);

                while (true)
                {
                    if (UnityThreading.ThreadBase.CurrentThread.ShouldStop)
                    {
                        return null;
                    }
                    else if (client != null)
                    {
                        break;
                    }

                    Thread.Sleep(10);
                }
            }
            catch (Exception)
            {
                //No logging will be performed here, if the connection is an issue the client time out will throw an exception.
            }

            return client;
        }

        /// <summary>
        /// Handles a connection request from the host. This will loop until either the server needs to halt or the client
        /// connection is no longer alive.
        /// </summary>
        /// <param name="tcpClient">Client connection data.</param>
        /// <returns>True if we should continue handling connections, false if we should stop.</returns>
        private bool HandleConnection(TcpClient tcpClient)
        {
            byte[] buffer = new byte[DataBufferSize];
            NetworkStream stream = tcpClient.GetStream();
            messageParser.Reset();

            DateTime lastMessageTime = DateTime.Now;
            try
            {
                while (true)
                {
                    if (UnityThreading.ThreadBase.CurrentThread.ShouldStop)
                    {
                        return false;
                    }

                    if (stream.DataAvailable)
                    {
                        int dataLength = stream.Read(buffer, 0, buffer.Length);

                        List<string> parsedMessages = messageParser.ConsumeBytes(buffer, dataLength);
                        foreach (string parsedMessage in parsedMessages)
                        {
                            DispatchMessageToUnityThread(parsedMessage);
                        }

                        lastMessageTime = DateTime.Now;
                    }

                    SendOutgoingMessages(stream);

                    DateTime currentTime = DateTime.Now;
                    TimeSpan timeSpan = currentTime.Subtract(lastMessageTime);
                    if (timeSpan.TotalSeconds > clientTimeOut)
                    {
                        break;
                    }

                    Thread.Sleep(10);
                }
            }
            catch (IOException)
            {
                //No logging will be performed here, if the connection is an issue the client time out will throw an exception.
            }
            catch (SocketException)
            {
                //No logging will be performed here, if the connection is an issue the client time out will throw an exception.
            }
            catch (Exception)
            {
                //The message parser refused a message (its length is past the maximum): drop this client, await the next.
            }
            finally
            {
                tcpClient.Close();
            }

            return true;
        }

        /// <summary>
        /// Executed on a separate thread, will run the server IP address listen loop. The method will only exit if another
        /// thread tells it to.
        /// </summary>
        private void RunServer()
        {
            //Start to listen for connection requests.
            TcpListener tcpListener = new TcpListener(IPAddress.Loopback, port);

            try
            {
                tcpListener.Start();
                while (true)
                {
                    TcpClient client = AwaitConnection(tcpListener);
                    if (client == null)
                    {
                        break;
                    }

                    if (!HandleConnection(client))
                    {
                        break;
                    }
                }

                tcpListener.Stop();
            }
            catch (Exception)
            {
                //Do nothing, the exception is likely just that we tried to accept a connection request after the TCP
                // listener was stopped.
            }
            finally
            {
                tcpListener.Stop();
            }
        }

        /// <summary>
        /// Sends all messages that have been queued to the host, when all messages have been sent to the host this method
        /// will return.
        /// </summary>
        /// <param name="stream">Client stream.</param>
        private void SendOutgoingMessages(Stream stream)
        {
            lock (outgoingMessageQueueLock)
            {
                while (outgoingMessageQueue.Count > 0)
                {
                    string message = outgoingMessageQueue.Dequeue();
                    if (message.Length > 0)
                    {
                        SendMessage(stream, message);
                    }
                }
            }
        }

        private void SendMessage(Stream outStream, string message)
        {
            byte[] messageBytes = Encoding.UTF8.GetBytes(message);

            //Send the size of the buffer following UTF8 encoding.
            int messageLength = messageBytes.Length;
            byte[] messageLengthBytes = BitConverter.GetBytes(messageLength);

            //Write the size of the message and the message to the out stream.
            outStream.Write(messageLengthBytes, 0, messageLengthBytes.Length);
            outStream.Write(messageBytes, 0, messageBytes.Length);
        }

        /// <summary>
        /// Routes a message to the main thread.
        /// </summary>
        /// <param name="message">Message to route.</param>
        private void DispatchMessageToUnityThread(string message)
        {
            UnityThreadHelper.Dispatcher.Dispatch(() =>
            {
                OnMessageReceived(message);
            });
        }
    }
}
