// Stand-in for the Unity engine's device side: Input, Time, PlayerPrefs, Screen, Camera, Application,
// Handheld and Debug. Input and device values are the ones the host sets; sounds, vibration, URLs and
// quitting are recorded in Host.log (and printed where the host echoes).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { A, D, W, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; internal set; }
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public class Gyroscope
	{
		public bool enabled { get; set; }
		public Vector3 rotationRate { get { return Host.rotationRate; } }
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		internal static readonly bool[] mouseDown = new bool[3], mouseUp = new bool[3];
		internal static readonly List<Touch> touchList = new List<Touch>();
		static readonly Gyroscope gyroscope = new Gyroscope();

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get { return Host.acceleration; } }
		public static Gyroscope gyro { get { return gyroscope; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static Touch GetTouch(int index) { return touchList[index]; }

		internal static void EndFrame()
		{
			keysDown.Clear();
			keysUp.Clear();
			Array.Clear(mouseDown, 0, 3);
			Array.Clear(mouseUp, 0, 3);
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touchList.Count; i++)
				touchList[i] = new Touch { fingerId = touchList[i].fingerId, position = touchList[i].position, phase = TouchPhase.Stationary };
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		internal static string file;

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }

		internal static IEnumerable<string> Lines()
		{
			return values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p =>
				(p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
		}

		public static void Save()
		{
			if (file != null) File.WriteAllLines(file, Lines());
		}

		internal static void Load(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
				values[f[1]] = f[0] == "int" ? int.Parse(f[2]) : f[0] == "float" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Starts at 1920 by 1080 unless the host sets it; in Unity it is the real screen size.
		/// </summary>
		public static int width { get; internal set; } = 1920;
		public static int height { get; internal set; } = 1080;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5;
		/// <summary>
		/// Read-only here and always follows Screen; in Unity, aspect also has a setter.
		/// </summary>
		public float aspect { get { return Screen.width / (float)Screen.height; } }

		public static Camera main
		{
			get { return Host.FindAll(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
		}

		/// <summary>
		/// Treats the camera as orthographic, unrotated and filling the screen; Unity also handles
		/// rotation, viewport rects and perspective.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y + (position.y - Screen.height / 2f) * unit, c.z + position.z);
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability internetReachability
		{
			// Reports only a local network or none; Unity can also report a carrier data network.
			get { return Host.wifi ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		public static void OpenURL(string url) { Host.Record("open " + url, true); }

		public static void Quit()
		{
			Host.quit = true;
			Host.Record("quit", true);
		}
	}

	public static class Handheld
	{
		public static void Vibrate() { Host.Record("vibrate", false); }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Record(Convert.ToString(message, CultureInfo.InvariantCulture), true); }
		public static void LogError(object message) { Host.Record("error: " + message, true); }
	}

	public class HideInInspector : Attribute
	{
	}

	public class RangeAttribute : Attribute
	{
		/// <summary>
		/// Drops min and max; Unity keeps them for the Inspector's slider.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}

	public class ContextMenu : Attribute
	{
		public ContextMenu(string itemName) { }
	}

	public class ExecuteInEditMode : Attribute
	{
	}
}
