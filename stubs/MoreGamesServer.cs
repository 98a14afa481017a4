// Stand-in for the more-games server, which can't be had: serves the files of one folder
// (stubs/moregames: the feed and its placeholder screenshots) over HTTP on localhost.
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

public class MoreGamesServer : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	readonly string folder;

	public MoreGamesServer(string folder, int port)
	{
		this.folder = folder;
		listener.Prefixes.Add("http://localhost:" + port + "/");
		listener.Start();
		Task.Run(Serve);
	}

	async Task Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = await listener.GetContextAsync();
			}
			catch (Exception) when (!listener.IsListening)
			{
				return;
			}
			string path = Path.Combine(folder, Path.GetFileName(context.Request.Url.AbsolutePath));
			if (File.Exists(path))
			{
				byte[] body = File.ReadAllBytes(path);
				context.Response.ContentLength64 = body.Length;
				context.Response.OutputStream.Write(body);
			}
			else
			{
				context.Response.StatusCode = 404;
			}
			context.Response.Close();
		}
	}

	public void Dispose()
	{
		listener.Close();
	}
}
