// A plain stand-in for the Unity engine's WWW: a real HTTP GET that is done when it is made.
using System;
using System.Net.Http;
using System.Text;
using StbImageSharp;

namespace UnityEngine
{
	public class WWW
	{
		static HttpClient client = new HttpClient();

		public string text = "";
		public Texture2D texture = new Texture2D(8, 8);

		public WWW(string url)
		{
			try
			{
				byte[] bytes = client.GetByteArrayAsync(url).GetAwaiter().GetResult();
				text = Encoding.UTF8.GetString(bytes);
				ImageResult image = ImageResult.FromMemory(bytes);
				texture = new Texture2D(image.Width, image.Height);
			}
			catch (Exception)
			{
			}
		}
	}
}
