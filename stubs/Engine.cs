// Stand-in for the Unity engine (not the engine itself): values, settings, saved data, loading, web requests,
// rendering and audio components, GUI and the Java bridge, holding only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
		internal static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		internal bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public static class Screen
	{
		public static int width = 1136, height = 640;
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		internal static float time;
		internal static float deltaTime => fixedDeltaTime * timeScale;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	/// <summary>Saved values, kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	/// <summary>Records the scene asked for; scenes are engine assets and are not loaded.</summary>
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { loadedLevelName = name; }
		public static AsyncOperation LoadLevelAsync(string name) { loadedLevelName = name; return new AsyncOperation(); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>A prefab the host added, else a text asset from Resources/ beside the program.</summary>
		public static Object Load(string path)
		{
			if (Host.prefabs.TryGetValue(path, out Object prefab)) return prefab;
			foreach (var extension in new[] { ".json", ".txt" })
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + extension);
				if (File.Exists(file)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			}
			return null;
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier => Environment.MachineName;
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	/// <summary>Posts a form over HTTP for real.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false });
		readonly Task<HttpResponseMessage> request;

		public WWW(string url, WWWForm form) { request = client.PostAsync(url, new FormUrlEncodedContent(form.fields)); }

		public bool isDone => request.IsCompleted;

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Collider : Behaviour { }

	public class Animator : Behaviour
	{
		public void SetTrigger(string name) { }
		public void Play(int stateNameHash) { }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Sprite : Object { }

	public class Material : Object
	{
		public int renderQueue;
	}

	public class Renderer : Component
	{
		Material shared;
		public string sortingLayerName;
		public int sortingOrder;
		public Material material => shared ?? (shared = new Material());
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class ParticleRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public float emissionRate;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public static class GUI
	{
		/// <summary>True in the frame in which the host's click lies in the rectangle.</summary>
		public static bool Button(Rect position, string text) { return Host.click is Vector2 p && position.Contains(p); }
	}

	/// <summary>The Java side: every object is the game's activity, whose calls go to the Android-side stand-in.</summary>
	public class AndroidJavaObject
	{
		public void Call(string methodName, params object[] args) { Send(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return (T)Send(methodName, args); }
		static object Send(string methodName, object[] args)
		{
			return Host.Call(typeof(AndroidActivity).GetMethod(methodName), null, args);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject { return (T)new AndroidJavaObject(); }
	}
}
