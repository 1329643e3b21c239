/*
 * Wraps a WWW image download. Load starts it and returns the request for a coroutine to yield on,
 * and GetTexture caches the resulting texture.
 */
using UnityEngine;

namespace LanroNix.DraperClient
{
	public class AdImage
	{
		private WWW www;
		private Texture2D texture;

		public AdImage() {}

		public WWW Load(string asset)
		{
			www = new WWW(asset);
			return www;
		}

		public Texture2D GetTexture()
		{
			if (texture == null) {
				texture = www.texture;
			}
			return texture;
		}

		public bool IsLoaded()
		{
			return (www != null && string.IsNullOrEmpty(www.error));
		}
	}
}
