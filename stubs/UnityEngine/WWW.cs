// Stand-in for Unity's WWW (UnityEngine): a real download of the URL (http or https), or a POST of the
// given bytes, on a worker thread (a file:// URL is read at once); a coroutine that yields it resumes
// once it is done. texture reads the size of a PNG or JPEG answer; its pixels are not decoded (nothing is
// drawn) and an answer that is not an image gives Unity's 8x8 stand-in texture. A file:// URL naming a
// folder gives that folder as an asset bundle (AssetBundle.cs); LoadFromCacheOrDownload keeps no cache.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient s_Client = new HttpClient();

        private readonly Task<byte[]> m_Download;
        private Texture2D m_Texture;

        public WWW(string url)
        {
            this.url = url;
            m_Download = url.StartsWith("file:") ? Download(url) : Task.Run(() => Download(url));
        }

        public WWW(string url, byte[] postData)
        {
            this.url = url;
            m_Download = Task.Run(() => Upload(url, postData));
        }

        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            return new WWW(url);
        }

        public string url { get; private set; }

        public float progress
        {
            get { return isDone ? 1f : 0f; }
        }

        public AssetBundle assetBundle
        {
            get { return error == null ? AssetBundle.FromZip(bytes) : null; }
        }

        public bool isDone
        {
            get { return m_Download.IsCompleted; }
        }

        public string error
        {
            get
            {
                if (!m_Download.IsCompleted)
                    return null;
                if (m_Download.IsFaulted)
                    return m_Download.Exception.GetBaseException().Message;
                return null;
            }
        }

        public byte[] bytes
        {
            get { return m_Download.IsCompleted && !m_Download.IsFaulted ? m_Download.Result : new byte[0]; }
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }

        public Texture2D texture
        {
            get
            {
                if (m_Texture == null)
                {
                    Texture2D texture = new Texture2D(8, 8);
                    texture.LoadImageSize(bytes);
                    m_Texture = texture;
                }
                return m_Texture;
            }
        }

        public void Dispose()
        {
        }

        // Yielding a WWW waits until the download is done.
        public override bool keepWaiting
        {
            get { return !isDone; }
        }

        private static async Task<byte[]> Upload(string url, byte[] postData)
        {
            using (HttpResponseMessage response = await s_Client.PostAsync(url, new ByteArrayContent(postData)))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsByteArrayAsync();
            }
        }

        private static async Task<byte[]> Download(string url)
        {
            Uri uri = new Uri(url);
            if (uri.IsFile && Directory.Exists(uri.LocalPath))
                return AssetBundle.Zip(uri.LocalPath);
            if (uri.IsFile)
                return File.ReadAllBytes(uri.LocalPath);
            using (HttpResponseMessage response = await s_Client.GetAsync(uri))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsByteArrayAsync();
            }
        }
    }
}
