using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityThreading;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationServer
	{
		private const int DATA_BUFFER_SIZE = 1024;

		private readonly int Port;

		private readonly float ClientTimeOut;

		private readonly AutomationServerMessageParser MessageParser;
		private readonly Action<string> OnMessageReceived;

		private readonly Queue<string> OutgoingMessageQueue = new Queue<string>();
		private readonly object OutgoingMessageQueueLock = new object();

		public AutomationServer(int port,
		                        float clientTimeOut, 
		                        AutomationServerMessageParser messageParser, 
		                        Action<string> onMessageReceived)
		{
			Port = port;
			ClientTimeOut = clientTimeOut;
			MessageParser = messageParser;
			OnMessageReceived = onMessageReceived;
		}

		public void RunAsync()
		{
			UnityThreadHelper.CreateThread(RunServer);
		}

		public void EnqueueMessage(string message)
		{
			lock (OutgoingMessageQueueLock) {
				OutgoingMessageQueue.Enqueue(message);
			}
		}

		/**
		 * Blocks while awaiting the next connection on the TCP listener. Returns the connection on success.
		 * 
		 * The connection is accepted asynchronously so that the wait can end when the thread is asked to stop.
		 */
		private TcpClient AwaitConnection(TcpListener tcpListener)
		{
			TcpClient tcpClient = null;
			try {
				tcpListener.BeginAcceptTcpClient(delegate(IAsyncResult ar) {
					TcpListener listener = (TcpListener) ar.AsyncState;
					tcpClient = listener.EndAcceptTcpClient(ar);
				}, tcpListener);
				
				while (true) {
					if (ThreadBase.CurrentThread.ShouldStop) {
						return null;
					}
					// Otherwise if we got a valid connection, return that
					else if (tcpClient != null) {
						break;
					}
					// Nothing to do, sleep a while
					else {
						Thread.Sleep(10);
					}
				}
			} catch (Exception) {
				
			}

			return tcpClient;
		}

		/**
		 * Returns whether the thread should continue running after the connection is closed.
		 */
		private bool HandleConnection(TcpClient tcpClient)
		{
			var buffer = new byte[DATA_BUFFER_SIZE];
			var stream = tcpClient.GetStream();
			var lastMessageReceivedTime = DateTime.Now;
			
			try {
				while (true) {
					if (ThreadBase.CurrentThread.ShouldStop) {
						return false;
					}

					if (stream.DataAvailable) {
						var bytesRead = stream.Read(buffer, 0, buffer.Length);
						// Parse this buffer into message(s)
						var messages = MessageParser.ConsumeBytes(buffer, bytesRead);
						foreach (var message in messages) {
							DispatchMessageToUnityThread(message);
						}
						
						lastMessageReceivedTime = DateTime.Now;
					}

					// Sends any messages that have been queued for client
					SendOutgoingMessages(stream);

					// Timeout if we haven't received a message after a while. Currently, the UI sends a status ping every
					// five seconds so we can adjust the timeIntervalAsSeconds appropriately from there. Don't disconnect
					// forever because the client may need the server to be idle to fulfil its request
					var now = DateTime.Now;
					var timeSinceLastMessage = now.Subtract(lastMessageReceivedTime);
					if (timeSinceLastMessage.TotalSeconds > ClientTimeOut) {
						break;
					}

					Thread.Sleep(10);
				}
			} catch (IOException) {
				// Caused by client disconnecting
			} catch (SocketException) {
				// Caused by client disconnecting
			} finally {
				tcpClient.Close();
			}
			
			return true;
		}

		private void RunServer()
		{
			var tcpListener = new TcpListener(IPAddress.Loopback, Port);
			try {
				tcpListener.Start();
				
				while (true) {
					var tcpClient = AwaitConnection(tcpListener);
					if (tcpClient == null) {
						break;
					}
					
					if (!HandleConnection(tcpClient)) {
						break;
					}
				}
				
				tcpListener.Stop();
			} catch (Exception) {
				// Serverside problem
			} finally {
				tcpListener.Stop();
			}
		}

		private void SendOutgoingMessages(Stream stream)
		{
			lock (OutgoingMessageQueueLock) {
				while (OutgoingMessageQueue.Count > 0) {
					var message = OutgoingMessageQueue.Dequeue();
					if (message.Length > 0) {
						SendMessage(stream, message);
					}
				}
			}
		}

		private void SendMessage(Stream outStream, string message)
		{
			var dataToSend = Encoding.UTF8.GetBytes(message);

			// Send the number of bytes in the message using 4 bytes, little endian
			var messageByteCount = dataToSend.Length;
			var messageByteCountBytes = BitConverter.GetBytes(messageByteCount);
			outStream.Write(messageByteCountBytes, 0, messageByteCountBytes.Length);

			// Send the message
			outStream.Write(dataToSend, 0, dataToSend.Length);
		}

		private void DispatchMessageToUnityThread(string message)
		{
			UnityThreadHelper.Dispatcher.Dispatch(() => OnMessageReceived(message));
		}
	}
}
