/*
 * Serves the promotion from a local HttpListener and checks that LoadImage stores its image, link
 * and yes/no answer on GameManager. It also checks that ShowImage on the cash-count Canvas shows
 * and opens the promotion only when that is allowed. Server reserves a free port by briefly
 * binding a TcpListener to port 0, then listens there and answers each request on a background
 * task until it is disposed. Load points LoadImage at that server and runs 0.1 s so the requests
 * finish before the using block closes the server.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class PromotionTests : SceneTest
{
	const string Link = "http://127.0.0.1/promotion";

	// A promotion server on this machine answering the three paths LoadImage asks for.
	sealed class Server : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		readonly Dictionary<string, byte[]> bodies = new Dictionary<string, byte[]>();
		/// <summary>
		/// status applies to every response, and any status other than 200 sends an empty body.
		/// </summary>
		readonly int status;
		public readonly string Address;
		public int Requests;

		public Server(int status, string answer = "yes")
		{
			this.status = status;
			bodies["/unity-ads/api/getAdImg"] = new byte[] { 1, 2, 3, 4 };
			bodies["/unity-ads/api/getAdPs"] = Encoding.UTF8.GetBytes(Link);
			bodies["/unity-ads/api/getAdStatus"] = Encoding.UTF8.GetBytes(answer);
			// Port 0 lets the system pick a free port, which is released again before HttpListener
			// takes it.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			listener.Prefixes.Add(Address + "/");
			listener.Start();
			Task.Run(Serve);
		}

		async Task Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				// Closing the listener in Dispose makes GetContextAsync throw, and that ends the
				// loop.
				try { context = await listener.GetContextAsync(); }
				catch (Exception) { return; }
				// The count is incremented on the listener task and read from the test thread,
				// hence Interlocked.
				Interlocked.Increment(ref Requests);
				byte[] body = status == 200 ? bodies[context.Request.Url.AbsolutePath] : new byte[0];
				context.Response.StatusCode = status;
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		public void Dispose() { listener.Close(); }
	}

	static void Load(Server server)
	{
		Make("LoadImage").AddComponent<LoadImage>().ServerAddress = server.Address;
		Player.Run(0.1f);
	}

	// Level "3CashCount" shows the promotion on its Canvas as it starts.
	static ShowImage CashCount()
	{
		ShowImage shown = Make("Canvas").AddComponent<ShowImage>();
		Make("Controller").AddComponent<CashCountObj>();
		Player.Frame();
		return shown;
	}

	[Fact]
	public void TheMenuFetchesThePromotionAndTheCashCountShowsAndOpensIt()
	{
		using (Server server = new Server(200)) Load(server);
		// The served image bytes arrive unchanged as the texture's raw data.
		Assert.Equal(new byte[] { 1, 2, 3, 4 }, GameManager.Instance.texture.GetRawTextureData());
		Assert.Equal(Link, GameManager.Instance.link);
		Assert.Equal("yes", GameManager.Instance.boolyesno);
		ShowImage shown = CashCount();
		Assert.Same(GameManager.Instance.texture, shown.image);
		shown.gameObject.SendMessage("OnMouseDown");
		Assert.Contains("Application.OpenURL " + Link, Player.Log);
	}

	[Fact]
	public void NothingShowsOrChangesWithoutAYesAnImageOrAnAnswer()
	{
		// With the answer "no", the image is not shown and a click opens nothing.
		using (Server server = new Server(200, "no")) Load(server);
		ShowImage shown = CashCount();
		Assert.Null(shown.image);
		shown.gameObject.SendMessage("OnMouseDown");
		Assert.DoesNotContain("Application.OpenURL " + Link, Player.Log);

		Player.Reset();
		// Even with "yes", a fresh scene with no fetched texture shows no image.
		GameManager.Instance.boolyesno = "yes";
		Assert.Null(CashCount().image);

		Player.Reset();
		GameManager.Instance.link = "kept";
		// With the network unreachable, LoadImage sends no request and leaves the texture and the
		// link as they were.
		Application.internetReachability = NetworkReachability.NotReachable;
		using (Server server = new Server(200))
		{
			Load(server);
			Assert.Equal(0, server.Requests);
		}
		Assert.Null(GameManager.Instance.texture);
		Assert.Equal("kept", GameManager.Instance.link);

		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		GameManager.Instance.boolyesno = "yes";
		// A 404 leaves the stored values unchanged and writes the status line to the log.
		using (Server server = new Server(404)) Load(server);
		Assert.Equal("kept", GameManager.Instance.link);
		Assert.Equal("yes", GameManager.Instance.boolyesno);
		Assert.Contains("HTTP/1.1 404 Not Found", Player.Log);
	}
}
