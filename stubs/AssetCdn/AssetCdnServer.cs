// Stand-in for the game's asset CDN, which cannot be had here: an HTTP server on 127.0.0.1 that serves one
// folder of bundles. The last segment of a request's path names what it sends from that folder, whatever
// the path before it (platform, build, version): a file as it is (the concept file), a folder as an asset
// bundle (the zip that the AssetBundle stand-in reads); anything else is not found.
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using UnityEngine;

namespace AssetCdn.StandIn
{
	public sealed class AssetCdnServer : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly string folder;

		public AssetCdnServer(int port, string folder)
		{
			this.folder = folder;
			Url = "http://127.0.0.1:" + port;
			listener.Prefixes.Add(Url + "/");
			listener.Start();
			Task.Run(Serve);
		}

		// The address the game's CDN URL is set to.
		public string Url { get; private set; }

		private async Task Serve()
		{
			while (listener.IsListening) {
				HttpListenerContext context;
				try { context = await listener.GetContextAsync(); } catch (Exception) { return; }
				string name = Path.GetFileName(Uri.UnescapeDataString(context.Request.Url.AbsolutePath));
				string path = Path.Combine(folder, name);
				byte[] body = name.Length == 0 || name == ".." ? null
					: Directory.Exists(path) ? AssetBundle.Zip(path) : File.Exists(path) ? File.ReadAllBytes(path) : null;
				context.Response.StatusCode = body == null ? 404 : 200;
				if (body != null) context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		public void Dispose()
		{
			listener.Close();
		}
	}
}
