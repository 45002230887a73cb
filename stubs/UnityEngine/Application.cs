// Stand-in for the Unity engine: Application, PlayerPrefs (one file), Resources, Debug, WWW, AsyncOperation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown,
		Hungarian = Hugarian
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();

		public static RuntimePlatform platform { get { return Host.Platform; } }
		public static SystemLanguage systemLanguage { get { return Host.SystemLanguage; } }
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
		public static string persistentDataPath { get { return Host.PersistentDataPath; } }

		// Levels are the host's: the number is handed over in Host.LevelRequested.
		public static void LoadLevel(int index) { Host.LevelRequested = index; }
		// Hands the level over at the end of the frame in which the operation may activate the scene.
		public static AsyncOperation LoadLevelAsync(int index)
		{
			AsyncOperation op = new AsyncOperation();
			op.level = index;
			loading.Add(op);
			return op;
		}
		internal static void ProcessLoading()
		{
			foreach (AsyncOperation op in loading.ToArray())
			{
				if (!op.allowSceneActivation) continue;
				loading.Remove(op);
				op.done = true;
				LoadLevel(op.level);
			}
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int level;
		internal bool done;
		public bool allowSceneActivation = true;
		public bool isDone { get { return done; } }
		public float progress { get { return done ? 1f : 0.9f; } }
	}

	// Downloads: local files (plain paths or file://) are read at once; other addresses fail.
	public class WWW : IDisposable
	{
		byte[] data;
		string mError;
		public WWW(string url)
		{
			string path = url;
			if (path.StartsWith("file://")) path = path.Substring(7);
			// Any address other than a local file fails here, while Unity's WWW fetches it over
			// the network.
			if (path.Contains("://")) { mError = "Could not resolve host"; return; }
			try { data = File.ReadAllBytes(path); }
			catch (Exception e) { mError = e.Message; }
		}
		/// <summary>
		/// The file was already read, or already failed, in the constructor, so this is always
		/// true. Unity's WWW reports false until its download finishes.
		/// </summary>
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public string error { get { return mError; } }
		public string text
		{
			get
			{
				if (data == null) return "";
				int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(data, skip, data.Length - skip);
			}
		}
		public void Dispose() { }
	}

	// Kept in one file, PlayerPrefs.txt, in Application.persistentDataPath: a line per key
	// ("i", "f" or "s", the key and the value, tab-separated, escaped), written on every change.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath { get { return Path.Combine(Host.PersistentDataPath, "PlayerPrefs.txt"); } }

		internal static void Reload() { values = null; }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (!File.Exists(FilePath)) return values;
				foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
				{
					string[] p = line.Split('\t');
					if (p.Length != 3) continue;
					string key = Unescape(p[1]), v = Unescape(p[2]);
					if (p[0] == "i") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
					else if (p[0] == "f") values[key] = float.Parse(v, CultureInfo.InvariantCulture);
					else values[key] = v;
				}
				return values;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					b.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else b.Append(c);
			}
			return b.ToString();
		}

		public static void Save()
		{
			Directory.CreateDirectory(Host.PersistentDataPath);
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, object> p in Values)
			{
				string type = p.Value is int ? "i" : p.Value is float ? "f" : "s";
				string v = p.Value is float ? ((float)p.Value).ToString("R", CultureInfo.InvariantCulture)
					: Convert.ToString(p.Value, CultureInfo.InvariantCulture);
				b.Append(type).Append('\t').Append(Escape(p.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			string tmp = FilePath + ".tmp";
			File.WriteAllText(tmp, b.ToString(), new UTF8Encoding(false));
			File.Move(tmp, FilePath, true);
		}

		static void Set(string key, object value)
		{
			if (key == null) throw new ArgumentNullException("key");
			object old;
			if (Values.TryGetValue(key, out old) && Equals(old, value)) return;
			Values[key] = value;
			// Each change that differs from the stored value is written to disk here. Unity keeps
			// changes in memory until Save is called or the application quits.
			Save();
		}
		static T Get<T>(string key, T defaultValue)
		{
			object v;
			// A stored value of another type yields the default here, so a key set with SetFloat
			// reads as the default through GetInt.
			return key != null && Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static bool HasKey(string key) { return key != null && Values.ContainsKey(key); }
	}

	// What the host registered; a font asked for and not registered is a blank placeholder.
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		internal static void Register(string path, Object asset) { assets[path] = asset; }
		internal static void Clear() { assets.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object a;
			if (assets.TryGetValue(path, out a) && Object.Alive(a) && systemTypeInstance.IsInstanceOfType(a)) return a;
			// An unregistered font comes back as a new blank font and is then cached under its
			// path. Unity returns null for an asset it cannot find.
			if (systemTypeInstance == typeof(Font))
			{
				Font f = new Font(Path.GetFileName(path));
				f.material = new Material(Shader.Find("GUI/Text Shader"));
				assets[path] = f;
				return f;
			}
			return null;
		}
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(message); }
		/// <summary>
		/// The context object is ignored. Unity uses it to point at that object from the console
		/// message.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Console.Out.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
	}
}
