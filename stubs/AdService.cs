// Stand-in for the ad service that houseadnew asks for its banner: a small HTTP server on this
// machine's loopback, reached as the HTTP proxy (http_proxy) so that the address in houseadnew.cs
// stays as it is. It answers any banner request with "-vg-" between the fields (index 1: the click
// address, index 2: the banner image's address), serves a blank placeholder PNG (banner.png) as
// the banner, and answers the click address with "&givelink=1" by the link to open.
// Left out: ad selection, tracking and every other request.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public sealed class AdService : IDisposable
{
	readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
	/// <summary>The link that a click opens.</summary>
	public readonly string link;
	/// <summary>The loopback port to point http_proxy at.</summary>
	public int port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

	public AdService(string link)
	{
		this.link = link;
		listener.Start();
		Task.Run(Serve);
	}

	async Task Serve()
	{
		while (true)
		{
			TcpClient client;
			try { client = await listener.AcceptTcpClientAsync(); }
			catch (ObjectDisposedException) { return; }
			catch (SocketException) { return; }
			_ = Task.Run(() => Answer(client));
		}
	}

	void Answer(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			var reader = new StreamReader(stream, Encoding.ASCII);
			string[] request = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			var url = new Uri(request.Length > 1 ? request[1] : "/", UriKind.RelativeOrAbsolute);
			if (!url.IsAbsoluteUri)
				url = new Uri(new Uri("http://localhost"), url);
			string site = url.GetLeftPart(UriPartial.Authority);
			byte[] body;
			string type = "text/plain";
			if (url.AbsolutePath.EndsWith("banner.png"))
			{
				body = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "banner.png"));
				type = "image/png";
			}
			else if (url.Query.Contains("givelink=1"))
				body = Encoding.UTF8.GetBytes(link);
			else
				body = Encoding.UTF8.GetBytes("ok-vg-" + site + "/click.php?ad=1-vg-" + site + "/banner.png");
			byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
			stream.Write(head, 0, head.Length);
			stream.Write(body, 0, body.Length);
		}
	}

	public void Dispose() { listener.Stop(); }
}
