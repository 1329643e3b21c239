// Stand-in for the Endure cloud-save server, which cannot be had: an HTTP server on 127.0.0.1 that
// keeps in memory what each account saves in each bucket, with a revision number, and sends it back.
//   load: {"execute":"load","accounts":[ids],"bucket":b,...} -> [{"account":id,"dto":{...}}] for each
//         account that has saved in b
//   save: {"execute":"save","account":id,"bucket":b,"v":n,"force":f,"dto":{...}} -> {"status":"Success","v":n+1}
//         when n is the revision held (or f is true), else {"status":"NeedsResolve","v":held,"dto":{held}}
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Endure.StandIn
{
	public class EndureServer : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly Dictionary<string, KeyValuePair<int, JToken>> saved = new Dictionary<string, KeyValuePair<int, JToken>>();

		public EndureServer(int port)
		{
			Url = "http://127.0.0.1:" + port + "/";
			listener.Prefixes.Add(Url);
			listener.Start();
			Task.Run(Serve);
		}

		public string Url { get; private set; }

		public void Dispose()
		{
			listener.Close();
		}

		private async Task Serve()
		{
			while (listener.IsListening) {
				HttpListenerContext context;
				try {
					context = await listener.GetContextAsync();
				} catch (Exception) {
					return;
				}
				try {
					var reader = new JsonTextReader(new StreamReader(context.Request.InputStream)) { DateParseHandling = DateParseHandling.None };
					byte[] answer = Encoding.UTF8.GetBytes(Answer((JObject)JToken.ReadFrom(reader)).ToString(Formatting.None));
					context.Response.OutputStream.Write(answer, 0, answer.Length);
				} catch (Exception) {
					context.Response.StatusCode = 400;
				}
				context.Response.Close();
			}
		}

		private JToken Answer(JObject request)
		{
			string bucket = (string)request["bucket"];
			KeyValuePair<int, JToken> held;
			lock (saved) {
				if ((string)request["execute"] == "load") {
					var results = new JArray();
					foreach (JToken account in request["accounts"])
						if (saved.TryGetValue(account + "/" + bucket, out held))
							results.Add(new JObject { { "account", account }, { "dto", held.Value } });
					return results;
				}
				if ((string)request["execute"] != "save")
					throw new ArgumentException("unknown request");
				string key = (string)request["account"] + "/" + bucket;
				saved.TryGetValue(key, out held);
				if ((int)request["v"] != held.Key && !(bool)request["force"])
					return new JObject { { "status", "NeedsResolve" }, { "v", held.Key }, { "dto", held.Value } };
				saved[key] = new KeyValuePair<int, JToken>(held.Key + 1, request["dto"]);
				return new JObject { { "status", "Success" }, { "v", held.Key + 1 } };
			}
		}
	}
}
