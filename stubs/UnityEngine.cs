// Stand-in for the Unity engine, which these machines lack: only the members that the scripts, the
// start and the tests use, each doing its plain work, and Player, which does the Unity player's part.
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2 { public float x, y; public Vector2(float x, float y) { this.x = x; this.y = y; } }
	public struct Vector3 { public float x, y, z; }
	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center => new Vector2(x + width / 2, y + height / 2);
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}
	public enum TouchPhase { Began, Ended }
	public enum KeyCode { None, Escape }
	public struct Touch { public TouchPhase phase; public Vector2 position; }
	public class Texture2D { public string name; }
	public class AudioClip { public string name; }

	public class GameObject
	{
		public string name;
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new();
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Player.objects.Add(this); }
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => Player.live.FirstOrDefault(o => o.name == name);
		public void SendMessage(string methodName, object value = null)
		{
			var received = false;
			foreach (var s in components.OfType<MonoBehaviour>()) received |= s.Receive(methodName, value);
			if (!received) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}
	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 eulerAngles;
		/// <summary>
		/// Adds to eulerAngles with no wrapping, so y can pass 360; Unity composes a rotation and
		/// reads its angles back within 0 to 360.
		/// </summary>
		public void Rotate(float x, float y, float z) { eulerAngles.x += x; eulerAngles.y += y; eulerAngles.z += z; }
	}
	public class MonoBehaviour : Component
	{
		internal HashSet<string> called = new();
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public bool active { get => gameObject.active; set => gameObject.active = value; }
		public static void print(object message) => Console.WriteLine(message);
		public static Component FindObjectOfType(Type type) =>
			Player.live.SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
		internal bool Receive(string methodName, object value)
		{
			var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return m != null;
		}
	}
	public class GUITexture : Component
	{
		public Texture2D texture;
		public Rect pixelInset;
		/// <summary>
		/// Tests pixelInset alone; Unity also places a GUITexture by its transform's position and
		/// scale.
		/// </summary>
		public bool HitTest(Vector2 screenPosition) => pixelInset.Contains(screenPosition);
	}
	public class GUIText : Component { public string text; }
	public class AudioSource : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; Console.WriteLine(gameObject.name + " plays"); }
		public void Stop() { isPlaying = false; Console.WriteLine(gameObject.name + " stops"); }
		public void PlayOneShot(AudioClip clip) => Console.WriteLine(gameObject.name + " plays " + clip.name + " once");
	}

	public static class Time { public static float deltaTime, timeScale = 1; }
	public static class Input
	{
		internal static KeyCode key;
		public static Touch[] touches;
		public static int touchCount => touches.Length;
		public static bool GetKeyDown(KeyCode k) => k == key;
	}
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> Read() =>
			File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();
		public static int GetInt(string key, int defaultValue = 0) => Read().GetValueOrDefault(key, defaultValue);
		/// <summary>
		/// Rewrites the whole file on every SetInt; Unity keeps prefs in a platform store that is
		/// written to disk on PlayerPrefs.Save or on quit.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}
	public static class Application
	{
		public static int loadedLevel;
		internal static int? next;
		public static void LoadLevel(int index) => next = index;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
		public static void Quit() { Console.WriteLine("Quit"); Player.quit = true; }
	}
	public class AndroidJavaObject
	{
		object o;
		/// <summary>
		/// Makes an instance of the .NET type with that name by reflection, where Unity creates a
		/// Java object through JNI.
		/// </summary>
		public AndroidJavaObject(string className) => o = Activator.CreateInstance(Type.GetType(className));
		public void Call(string methodName, params object[] args) => Call<object>(methodName, args);
		public T Call<T>(string methodName, params object[] args) => (T)o.GetType().GetMethod(methodName).Invoke(o, args);
	}

	// The Unity player's part: the host sets the levels' builders.
	public static class Player
	{
		public static Action[] levels;
		public static List<GameObject> objects = new();
		public static bool quit;
		public static IEnumerable<GameObject> live => objects.Where(o => o.activeInHierarchy);
		public static void Load(int level) { objects.Clear(); Application.loadedLevel = level; levels[level](); }
		public static void Frame(float seconds, Touch[] touches = null, KeyCode key = KeyCode.None)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Input.touches = touches ?? new Touch[0];
			Input.key = key;
			var scripts = live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var method in new[] { "Awake", "Start" })
				foreach (var s in scripts) if (s.called.Add(method)) s.Receive(method, null);
			foreach (var s in scripts) s.Receive("Update", null);
			if (Application.next is int level) { Application.next = null; Load(level); }
		}
		public static bool Tap(string name)
		{
			var t = GameObject.Find(name)?.GetComponent<GUITexture>();
			if (t == null) return false;
			foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Ended })
				Frame(0, new[] { new Touch { phase = phase, position = t.pixelInset.center } });
			return true;
		}
	}
}
