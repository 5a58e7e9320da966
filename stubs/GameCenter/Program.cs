// Stand-in for the GameCenter version server that the game asks for its newest version.
// dotnet run --project stubs/GameCenter [port]: answers GET /GameCenter/checkVersion?gameId=G&channelName=C on 127.0.0.1
// from versions.txt (lines: game channel version download-url); an unknown game or channel gets 404.
using System;
using System.IO;
using System.Net;
using System.Text;

public static class GameCenter
{
	public static void Main(string[] args)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8080") + "/");
		listener.Start();
		Console.WriteLine("GameCenter listening on " + string.Join(" ", listener.Prefixes));
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			string answer = null;
			if (context.Request.Url.AbsolutePath == "/GameCenter/checkVersion")
				answer = Find(context.Request.QueryString["gameId"], context.Request.QueryString["channelName"]);
			context.Response.StatusCode = answer == null ? 404 : 200;
			byte[] body = Encoding.UTF8.GetBytes(answer ?? "{\"result\":\"not found\"}");
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	// The game splits the answer on '"': the version lands at [11] and the download address at [19].
	static string Find(string gameId, string channelName)
	{
		foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "versions.txt")))
		{
			string[] f = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (f.Length == 4 && f[0] == gameId && f[1] == channelName)
				return "{\"result\":\"ok\",\"gameId\":\"" + f[0] + "\",\"version\":\"" + f[2] + "\",\"channelName\":\"" + f[1] + "\",\"downloadUrl\":\"" + f[3] + "\"}";
		}
		return null;
	}
}
