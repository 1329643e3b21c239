/*
 * Connects a loopback automation server to request handling. StartServer builds an
 * AutomationServer with a 20-second client timeout and the controller's length-prefixed message
 * parser. Each message the server receives is parsed into a request and routed to the screenshot
 * handler, the scroll handler or the generic AutomationRequestHandler. Responses return through
 * SendMessage to the server's outgoing queue.
 */
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using UnityEngine;
using UnityThreading;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationServerController : AutomationServerControllerInterface
	{
		private const float TIME_OUT = 20f;
		/// <summary>
		/// This is passed to the parser as the length-prefix size, and it matches the 4-byte count
		/// that AutomationServer writes before each outgoing message.
		/// </summary>
		private const int MESSAGE_LENGTH_IDENTIFIER_BYTES = 4;
		
		// This limit is added to protect against a massive message length name being sent, which could lead to an
		// OutOfMemoryException and crash the server. 
		private const int MESSAGE_LENGTH_MAXIMUM_BYTES = 1048576; // 1 MB

		private AutomationServer AutomationServer;
		/// <summary>
		/// One parser instance per controller is handed to the server that StartServer creates.
		/// </summary>
		private readonly AutomationServerMessageParser MessageParser = 
			new AutomationServerMessageParser(MESSAGE_LENGTH_IDENTIFIER_BYTES, MESSAGE_LENGTH_MAXIMUM_BYTES);

		public void StartServer(int port)
		{
			AutomationServer = new AutomationServer(port, TIME_OUT, MessageParser, OnMessageReceived);
			AutomationServer.RunAsync();
		}

		/// <summary>
		/// Does nothing before StartServer or for a null message. Otherwise the message is only
		/// queued, and the server thread writes it on a later loop pass while a client is
		/// connected.
		/// </summary>
		public void SendMessage(string message)
		{
			if (AutomationServer != null && message != null) {
				AutomationServer.EnqueueMessage(message);
			}
		}

		/// <summary>
		/// The server dispatches this call to the Unity thread, not its socket thread.
		/// </summary>
		private void OnMessageReceived(string message)
		{
			var parser = new AutomationRequestParser();
			var request = parser.Parse(message);

			if (request.GetRequestType() == AutomationRequestType.Screenshot) {
				new AutomationScreenshotRequestHandler()
					.TakeScreenshot((AutomationScreenshotRequest) request, this);
			}
			else if (request.GetRequestType() == AutomationRequestType.Scroll) {
				new AutomationScrollRequestHandler()
					.StartScroll((AutomationScrollRequest) request, this);
			}
			else {
				HandleRequest(request);
			}
		}
		
		public void HandleRequest(AutomationRequest request)
		{
			var handler = new AutomationRequestHandler();
			var response = handler.HandleRequest(request);
			// Logs every non-empty response except those containing "GetMessageHierarchy". A null
			// response is logged nowhere and then dropped by SendMessage.
			if (!string.IsNullOrEmpty(response) && !response.Contains("GetMessageHierarchy")) {
				Debug.Log("RESPONSE   \n" + response);
			}

			SendMessage(response);
		}
	}
}
