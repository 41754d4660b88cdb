// Stand-in for the Unity engine's runtime services: Time, Input, Debug, Application, SystemInfo,
// PlayerPrefs, Resources and its assets, WWW, yield instructions, Animator, AudioSource, scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Input
	{
		internal static bool held, wasHeld;

		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0 is ever reported; Unity also answers for the right and middle buttons (1
		/// and 2).
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
	}

	public static class Debug
	{
		public static void Log(object message) { UnityHost.Print(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { UnityHost.Print("Warning: " + message); }
		public static void LogError(object message) { UnityHost.Print("Error: " + message); }
	}

	public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		/// <summary>
		/// Both are fixed values, where Unity reports the project's build version and the platform
		/// the player actually runs on.
		/// </summary>
		public static string version { get { return "1.0"; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static void OpenURL(string url) { Debug.Log("[open url] " + url); }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "hextra-device-0001"; } }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, so values are lost when the process ends; Unity writes PlayerPrefs
		/// to storage that lasts between runs.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out var v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
		/// <summary>
		/// Re-encodes text as UTF-8, whereas Unity returns the asset file's raw bytes; binary
		/// .bytes files read here as text may not round-trip.
		/// </summary>
		public byte[] bytes { get { return Encoding.UTF8.GetBytes(text); } }
	}

	public class Texture2D : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }

		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		/// <summary>Reads the size from a PNG header; anything else gives 0 by 0.</summary>
		internal static Texture2D FromPng(byte[] data)
		{
			bool png = data != null && data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
			return new Texture2D(png ? BigEndian(data, 16) : 0, png ? BigEndian(data, 20) : 0);
		}

		static int BigEndian(byte[] d, int i) { return d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3]; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; internal set; }

		/// <summary>Host-facing: a named sprite (art is a blank placeholder here).</summary>
		public Sprite(string name) { this.name = name; }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static string Folder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path) { return Load(path, null); }

		/// <summary>A registered prefab, a text file as TextAsset, or a PNG as Texture2D/Sprite; else null.</summary>
		public static Object Load(string path, Type type)
		{
			string key = path + ":" + type?.Name;
			if (cache.TryGetValue(key, out var cached)) return cached;
			Object found = null;
			if ((type == null || type == typeof(GameObject)) && UnityHost.prefabs.TryGetValue(path, out var build))
			{
				found = UnityHost.BuildAsset(build);
			}
			else if (type == null || type == typeof(TextAsset))
			{
				var file = new[] { ".json", ".txt", ".bytes" }.Select(e => Path.Combine(Folder, path + e)).FirstOrDefault(File.Exists);
				if (file != null) found = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			}
			if (found == null && (type == null || type == typeof(Texture2D) || type == typeof(Sprite)))
			{
				var file = Path.Combine(Folder, path + ".png");
				if (File.Exists(file))
				{
					var tex = Texture2D.FromPng(File.ReadAllBytes(file));
					tex.name = Path.GetFileName(path);
					found = type == typeof(Sprite) ? new Sprite(tex.name) { texture = tex } : tex;
				}
			}
			if (found != null) cache[key] = found;
			return found;
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A real HTTP GET, finished before the constructor returns (short time-out).</summary>
	public class WWW : IDisposable
	{
		/// <summary>
		/// Requests block the calling thread for up to three seconds and isDone is always true,
		/// whereas Unity's WWW downloads in the background and isDone stays false until it ends.
		/// </summary>
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(3) };

		public string url { get; }
		public byte[] bytes { get; } = new byte[0];
		public string error { get; }
		public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>();
		public bool isDone { get { return true; } }

		public WWW(string url)
		{
			this.url = url;
			try
			{
				using (var response = client.GetAsync(url).GetAwaiter().GetResult())
				{
					bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
					foreach (var h in response.Headers.Concat(response.Content.Headers)) responseHeaders[h.Key] = string.Join(",", h.Value);
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}

		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public string data { get { return text; } }
		public int size { get { return bytes.Length; } }
		public Texture2D texture { get { return Texture2D.FromPng(bytes); } }

		public void Dispose() { }
	}

	public class AudioClip : Object
	{
		/// <summary>Host-facing: a named clip.</summary>
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>Records and prints the clip it plays.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() { Debug.Log("[sound] " + clip?.name); }
		public void PlayDelayed(float delay) { Debug.Log("[sound] " + clip?.name + " (after " + delay + " s)"); }
		public void Stop() { }
	}

	/// <summary>Records the state it plays; a clip the host registered sends its end event.</summary>
	public class Animator : Behaviour
	{
		public string state { get; private set; }
		internal float clipTime;
		internal UnityHost.Clip clip;

		public void Play(string stateName)
		{
			state = stateName;
			clipTime = 0;
			if (UnityHost.clips.TryGetValue(stateName, out clip)) UnityHost.Playing(this);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		/// <summary>Loads at the end of the frame; the name's case is ignored.</summary>
		public static void LoadScene(string sceneName) { UnityHost.pendingScene = sceneName; }

		public static Scene GetActiveScene() { return new Scene { name = UnityHost.activeScene }; }
	}
}
