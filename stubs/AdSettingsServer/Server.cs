// Stand-in for the ad settings web server: an HTTP proxy on 127.0.0.1 answering /getdata/<Account>.php?ID=<game>.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public static class Server
{
	public static TcpListener Start(int port, string dataFile)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(() => Accept(listener, dataFile));
		return listener;
	}

	static void Accept(TcpListener listener, string dataFile)
	{
		while (true)
		{
			TcpClient client;
			try { client = listener.AcceptTcpClient(); }
			catch (Exception) { return; } // the listener was stopped
			Task.Run(() => Handle(client, dataFile));
		}
	}

	static void Handle(TcpClient client, string dataFile)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			try
			{
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				string[] request = (reader.ReadLine() ?? "").Split(' ');
				int length = 0;
				string header;
				while (!string.IsNullOrEmpty(header = reader.ReadLine()))
					if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
						int.TryParse(header.Substring(15).Trim(), out length);
				reader.ReadBlock(new char[length], 0, length);

				Uri uri = new Uri(new Uri("http://www.adsettings.example/"), request.Length > 1 ? request[1] : "");
				string line = Lookup(uri.AbsolutePath, uri.Query, dataFile);
				string body = line ?? "Not Found";
				byte[] bytes = Encoding.UTF8.GetBytes("HTTP/1.1 " + (line == null ? "404 Not Found" : "200 OK")
					+ "\r\nContent-Type: text/plain\r\nContent-Length: " + Encoding.UTF8.GetByteCount(body)
					+ "\r\nConnection: close\r\n\r\n" + body);
				stream.Write(bytes, 0, bytes.Length);
				Console.WriteLine(request[0] + " " + uri.PathAndQuery + " -> " + (line == null ? 404 : 200));
			}
			catch (Exception e)
			{
				Console.WriteLine("Bad request: " + e.Message);
			}
		}
	}

	// Finds the stored line for /getdata/<Account>.php with query ?ID=<game>, or null.
	static string Lookup(string path, string query, string dataFile)
	{
		const string prefix = "/getdata/";
		if (!path.StartsWith(prefix) || !path.EndsWith(".php") || !query.StartsWith("?ID="))
			return null;
		string account = Uri.UnescapeDataString(path.Substring(prefix.Length, path.Length - prefix.Length - 4));
		string game = Uri.UnescapeDataString(query.Substring(4));
		foreach (string line in File.ReadAllLines(dataFile))
		{
			string[] fields = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (fields.Length == 3 && !fields[0].StartsWith("#") && fields[0] == account && fields[1] == game)
				return fields[2];
		}
		return null;
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
		string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "adsettings.txt");
		TcpListener listener = Server.Start(port, dataFile);
		Console.WriteLine("Ad settings server listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		Thread.Sleep(Timeout.Infinite);
	}
}
