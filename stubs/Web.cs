// Stand-in for the engine's web requests, WWW and UnityWebRequest: each does a real HTTP GET when
// it is made or sent and is done by the time a coroutine waiting on it resumes.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine
{
	public class WWW
	{
		readonly UnityWebRequest request;

		public WWW(string url)
		{
			request = UnityWebRequest.Get(url);
			request.SendWebRequest();
		}

		public string error { get { return request.error; } }

		public void LoadImageIntoTexture(Texture2D texture)
		{
			if (request.error == null) texture.data = request.downloadHandler.data;
		}

		public void Dispose() { request.Dispose(); }
	}
}

namespace UnityEngine.Networking
{
	public class UnityWebRequest
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly string url;

		UnityWebRequest(string url) { this.url = url; }

		public static UnityWebRequest Get(string url) { return new UnityWebRequest(url); }

		public bool isNetworkError { get; private set; }
		public bool isHttpError { get; private set; }
		public string error { get; private set; }
		public DownloadHandler downloadHandler { get; } = new DownloadHandler();

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			try
			{
				using (HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult())
				{
					downloadHandler.data = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
					isHttpError = !response.IsSuccessStatusCode;
					if (isHttpError) error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
			{
				isNetworkError = true;
				error = e.Message;
			}
			return new UnityWebRequestAsyncOperation();
		}

		// The response is read whole and released as the request is sent, so nothing is left to release.
		public void Dispose() { }
	}

	public class UnityWebRequestAsyncOperation { }

	public class DownloadHandler
	{
		public byte[] data = new byte[0];
		public string text { get { return Encoding.UTF8.GetString(data); } }
	}
}
