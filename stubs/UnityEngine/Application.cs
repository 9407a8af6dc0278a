// Stand-in for the Unity 4 engine: Application, PlayerPrefs (kept in a file), Debug, Resources (built from
// the Resources folder next to the build), WWW (a real HTTP request) and Social (no sign-in service).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>What UNITY_PLATFORM names, Android by default.</summary>
		public static RuntimePlatform platform { get { return (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), Environment.GetEnvironmentVariable("UNITY_PLATFORM") ?? "Android"); } }

		/// <summary>The scene is replaced at the end of this frame.</summary>
		public static void LoadLevel(int index)
		{
			Player.pendingLevel = index;
		}

		public static void Quit()
		{
			PlayerPrefs.Save();
			Player.quit = true;
			Debug.Log("Application.Quit: the player quits");
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}

		/// <summary>Writes a blank PNG of the screen size times superSize (no renderer is rebuilt).</summary>
		public static void CaptureScreenshot(string filename, int superSize)
		{
			int w = Screen.width * Math.Max(1, superSize), h = Screen.height * Math.Max(1, superSize);
			File.WriteAllBytes(filename, Png(w, h));
			Debug.Log("Application.CaptureScreenshot: " + filename + " " + w + "x" + h);
		}

		static byte[] Png(int w, int h)
		{
			MemoryStream rows = new MemoryStream();
			using (ZLibStream z = new ZLibStream(rows, CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + w * 3];
				for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			byte[] header = new byte[13];
			System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(header, w);
			System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), h);
			header[8] = 8;
			header[9] = 2;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", rows.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(head, data.Length);
			System.Text.Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in head.Skip(4).Concat(data))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			s.Write(head);
			s.Write(data);
			byte[] tail = new byte[4];
			System.Buffers.Binary.BinaryPrimitives.WriteUInt32BigEndian(tail, ~crc);
			s.Write(tail);
		}
	}

	/// <summary>Kept in a text file, a line per key: key, type (i or s) and value, tab-separated.</summary>
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs == null) Open(null);
				return prefs;
			}
		}

		/// <summary>Reads the file at path, or else at PLAYERPREFS_FILE, or else playerprefs.txt in the working folder.</summary>
		internal static void Open(string path)
		{
			path = path ?? Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
			file = path;
			prefs = new Dictionary<string, object>();
			if (!File.Exists(path)) return;
			foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
				prefs[f[0]] = f[1] == "i" ? (object)int.Parse(f[2], CultureInfo.InvariantCulture) : f[2];
		}

		public static IEnumerable<KeyValuePair<string, object>> all { get { return Prefs.OrderBy(p => p.Key); } }

		public static int GetInt(string key) { object v; return Prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static string GetString(string key) { object v; return Prefs.TryGetValue(key, out v) && v is string ? (string)v : string.Empty; }
		public static void SetString(string key, string value) { Prefs[key] = value; }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }

		public static void Save()
		{
			File.WriteAllLines(file, Prefs.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Builds a GameObject from Resources/&lt;path&gt;.txt next to the build: a line per child, its name,
		/// then the centre x, y and the width, height of its GUITexture, as fractions of the screen from the bottom left.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (systemTypeInstance != typeof(GameObject) || !File.Exists(file)) return null;
			GameObject prefab = new GameObject(path, false);
			foreach (string[] f in File.ReadAllLines(file).Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries)).Where(f => f.Length == 5))
			{
				float[] n = f.Skip(1).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
				GameObject child = new GameObject(f[0], false);
				child.transform.parent = prefab.transform;
				child.transform.localPosition = new Vector3(n[0], n[1], 0);
				child.transform.localScale = new Vector3(n[2], n[3], 1);
				child.AddComponent<GUITexture>();
			}
			return prefab;
		}
	}

	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	/// <summary>A real HTTP GET, or a POST of the form, through the proxy that http_proxy names, if any.</summary>
	public sealed class WWW
	{
		readonly Task request;
		public string text { get; private set; } = string.Empty;
		public string error { get; private set; }
		public bool isDone { get { return request.IsCompleted; } }

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			request = Task.Run(() => Fetch(url, form));
		}

		async Task Fetch(string url, WWWForm form)
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			HttpClientHandler handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) };
			if (handler.UseProxy) handler.Proxy = new WebProxy(proxy);
			try
			{
				using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
				{
					HttpResponseMessage reply = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
					text = await reply.Content.ReadAsStringAsync();
					if (!reply.IsSuccessStatusCode) error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		internal void Wait()
		{
			request.Wait();
		}
	}

	public static class Social
	{
		static readonly SocialPlatforms.Local active = new SocialPlatforms.Local();
		public static void ShowLeaderboardUI() { active.ShowLeaderboardUI(); }
		public static void ShowAchievementsUI() { active.ShowAchievementsUI(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>The platform Social uses when no sign-in service is set: it only says what it shows.</summary>
	public class Local
	{
		public void ShowLeaderboardUI() { Debug.Log("Social: leaderboard shown"); }
		public void ShowAchievementsUI() { Debug.Log("Social: achievements shown"); }
	}
}
