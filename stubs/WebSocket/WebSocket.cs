// Stand-in for the global WebSocket class of Unity's "Simple WebSockets for Unity WebGL" sample, as
// AutomationWebSocketClient calls it, handed on to .NET's System.Net.WebSockets.ClientWebSocket:
// Connect is a coroutine that ends when the connection is open or has failed (error is then set);
// messages that arrive queue up for RecvString; Send writes one binary message.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public class WebSocket
{
	private const int ReceiveBufferSize = 8192;
	private const int CloseWaitMilliseconds = 1000;

	private readonly Uri url;
	private readonly System.Net.WebSockets.ClientWebSocket socket = new System.Net.WebSockets.ClientWebSocket();
	private readonly Queue<string> messages = new Queue<string>();
	private readonly object stateLock = new object();
	private string errorText;

	public WebSocket(Uri url)
	{
		this.url = url;
	}

	// The last failure (connecting, receiving, sending or the other side closing); null while all is well.
	public string error
	{
		get
		{
			lock (stateLock)
			{
				return errorText;
			}
		}
	}

	public IEnumerator Connect()
	{
		Task connecting = socket.ConnectAsync(url, CancellationToken.None);
		while (!connecting.IsCompleted)
		{
			yield return 0;
		}
		if (connecting.Exception != null)
		{
			SetError(connecting.Exception.GetBaseException().Message);
			yield break;
		}
		Task.Run(ReceiveMessages);
	}

	// The oldest message received and not yet read, or null.
	public string RecvString()
	{
		lock (stateLock)
		{
			return messages.Count > 0 ? messages.Dequeue() : null;
		}
	}

	public void Send(byte[] buffer)
	{
		try
		{
			socket.SendAsync(new ArraySegment<byte>(buffer), System.Net.WebSockets.WebSocketMessageType.Binary, true, CancellationToken.None).Wait();
		}
		catch (Exception e)
		{
			SetError(e.GetBaseException().Message);
		}
	}

	public void Close()
	{
		try
		{
			if (socket.State == System.Net.WebSockets.WebSocketState.Open)
			{
				socket.CloseAsync(System.Net.WebSockets.WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None).Wait(CloseWaitMilliseconds);
			}
		}
		catch (Exception)
		{
			// The other side is gone already.
		}
		socket.Dispose();
	}

	private async Task ReceiveMessages()
	{
		byte[] buffer = new byte[ReceiveBufferSize];
		MemoryStream message = new MemoryStream();
		try
		{
			while (true)
			{
				System.Net.WebSockets.WebSocketReceiveResult result =
					await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
				if (result.MessageType == System.Net.WebSockets.WebSocketMessageType.Close)
				{
					SetError("closed by the server");
					return;
				}
				message.Write(buffer, 0, result.Count);
				if (result.EndOfMessage)
				{
					lock (stateLock)
					{
						messages.Enqueue(Encoding.UTF8.GetString(message.ToArray()));
					}
					message.SetLength(0);
				}
			}
		}
		catch (Exception e)
		{
			SetError(e.GetBaseException().Message);
		}
	}

	private void SetError(string text)
	{
		lock (stateLock)
		{
			if (errorText == null)
			{
				errorText = text;
			}
		}
	}
}
