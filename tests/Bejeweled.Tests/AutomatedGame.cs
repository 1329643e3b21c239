using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Bejeweled.Model;
using Bejeweled.View;
using Newtonsoft.Json.Linq;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	// The game started as the player starts it with its automation server, and a client on loopback TCP
	// talking to it. The game runs on the test's thread, so the client steps the engine while it waits
	// for a reply.
	public class AutomatedGame : IDisposable
	{
		public readonly int Port = FreePort();
		public TcpClient Client;

		public AutomatedGame(int frames = 3)
		{
			GameRun.Start(frames, Port);
			// The server starts listening on its own thread.
			Stopwatch clock = Stopwatch.StartNew();
			while (Client == null)
			{
				try { Client = Connect(); }
				catch (SocketException) { Assert.True(clock.Elapsed.TotalSeconds < 10, "the automation server does not listen"); Thread.Sleep(10); }
			}
		}

		public void Dispose()
		{
			Client.Dispose();
		}

		public static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int free = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return free;
		}

		public TcpClient Connect()
		{
			return new TcpClient("127.0.0.1", Port);
		}

		// A request of that type with those fields (",\"Name\":\"...\"..."); the reply's ResponseMessage.
		public JToken Request(string type, string fields = "")
		{
			Send("{\"" + type + "\":{\"Type\":\"" + type + "\"" + fields + "}}");
			return Reply()["ResponseMessage"];
		}

		// A tap on the object of that name; the reply's text.
		public string Tap(string name)
		{
			return (string)Request("TapMoving", ",\"Name\":\"" + name + "\"")["TextResponseMessage"];
		}

		// A slide from a gem of a move that matches to its neighbour, the board then still; the reply's text.
		public string SlideAMatch(ViewBoard board)
		{
			IPossibleMove move = board.Model.MoveFinder.GetAllPossibleMoves(board.Model)[0];
			ViewPiece a = board.FromHandle(move.A()).Piece, b = board.FromHandle(move.B()).Piece;
			JToken slide = Request("Slide", ",\"Name\":\"" + a.name + "\",\"EndX\":" + b.transform.position.x + ",\"EndY\":" + b.transform.position.y);
			GameRun.UntilStill();
			return (string)slide["TextResponseMessage"];
		}

		public static byte[] Frame(string json)
		{
			byte[] body = Encoding.UTF8.GetBytes(json);
			return BitConverter.GetBytes(body.Length).Concat(body).ToArray();
		}

		public void Send(string json)
		{
			byte[] frame = Frame(json);
			Client.GetStream().Write(frame, 0, frame.Length);
		}

		// The next reply, stepping the engine while it comes; null when the server closes the connection.
		public JObject Reply()
		{
			byte[] length = Read(4);
			byte[] body = length != null ? Read(BitConverter.ToInt32(length, 0)) : null;
			return body != null ? JObject.Parse(Encoding.UTF8.GetString(body)) : null;
		}

		private byte[] Read(int count)
		{
			byte[] data = new byte[count];
			Stopwatch clock = Stopwatch.StartNew();
			for (int got = 0; got < count; )
			{
				Assert.True(clock.Elapsed.TotalSeconds < 10, "no reply from the automation server");
				if (!Client.Client.Poll(1000, SelectMode.SelectRead))
				{
					if (!Engine.IsQuitting)
					{
						Engine.Step();
					}
					continue;
				}
				int read = Client.GetStream().Read(data, got, count - got);
				if (read == 0)
				{
					return null;
				}
				got += read;
			}
			return data;
		}
	}
}
