// Stand-in for the Unity engine's player loop: the host's side of the engine. It registers and builds scenes,
// runs frames (Start, FixedUpdate, bodies, Update, LateUpdate, Invoke, Destroy, scene load), sets the input
// and device values, and delivers messages by name, as Unity's physics, UI and animation events would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		internal class Pending
		{
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Scene> scenes = new List<Scene>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static List<GameObject> building;
		internal static int suppress;
		internal static Scene? pendingScene;
		internal static Scene activeScene;

		public static Vector3 acceleration, rotationRate;
		public static float micLevel;
		public static bool wifi = true, quit, echo;
		public static readonly List<string> log = new List<string>();
		public static readonly List<Exception> errors = new List<Exception>();

		public static void RegisterScene(int index, string name, Action build)
		{
			while (scenes.Count <= index) scenes.Add(new Scene { buildIndex = scenes.Count });
			scenes[index] = new Scene { buildIndex = index, name = name };
			builders[name] = build;
		}

		internal static void Record(string line, bool print)
		{
			log.Add(line);
			if (echo && print) Console.WriteLine(line);
		}

		public static void UsePrefs(string path) { PlayerPrefs.Load(path); }

		/// <summary>Creates the objects that build makes, then wakes them, as a scene load does.</summary>
		public static void Build(Action build)
		{
			var made = building = new List<GameObject>();
			try { build(); }
			finally { building = null; }
			foreach (GameObject go in made) Wake(go);
		}

		/// <summary>A GameObject held outside every scene: it gets no messages until a copy of it is instantiated.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name) { prefab = true }; }

		/// <summary>Loads a scene at once, as Unity does at launch.</summary>
		public static void LoadScene(int index)
		{
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.transform.root.gameObject.kept).ToList())
				DestroyTree(go);
			activeScene = scenes[index];
			Record("scene " + index + " " + activeScene.name, true);
			Build(builders[activeScene.name]);
		}

		/// <summary>Destroys every object, as Unity does when the game quits.</summary>
		public static void Shutdown()
		{
			foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList())
				DestroyTree(go);
		}

		/// <summary>
		/// Each call is one fixed step: deltaTime is fixedDeltaTime times timeScale, and
		/// FixedUpdate runs once unless timeScale is 0. Unity measures real frame time and may run
		/// FixedUpdate several times, or not at all, in a frame.
		/// </summary>
		public static void Frame()
		{
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			RunStarts();
			if (Time.timeScale > 0)
			{
				Broadcast("FixedUpdate");
				foreach (Rigidbody2D rb in FindAll(typeof(Rigidbody2D)).Cast<Rigidbody2D>()) rb.Move(Time.fixedDeltaTime);
			}
			RunStarts();
			Broadcast("Update");
			Broadcast("LateUpdate");
			foreach (Pending p in invokes.Where(p => p.due <= Time.time).OrderBy(p => p.due).ToList())
			{
				invokes.Remove(p);
				if (!p.target.destroyed) Call(p.target, p.method, new object[0]);
			}
			foreach (Object o in destroyQueue.ToList())
			{
				destroyQueue.Remove(o);
				if (o is GameObject go) DestroyTree(go);
				else if (o is Component c) DestroyComponent(c);
			}
			Input.EndFrame();
			if (pendingScene != null)
			{
				int index = pendingScene.Value.buildIndex;
				pendingScene = null;
				LoadScene(index);
			}
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count && !quit; i++) Frame();
		}

		/// <summary>Calls message on every script of the object, as a UI button, an animation event or the physics engine would.</summary>
		public static int Send(GameObject target, string message, params object[] args)
		{
			int count = 0;
			if (!target.inScene || !target.activeInHierarchy) return 0;
			foreach (MonoBehaviour mb in target.components.OfType<MonoBehaviour>().ToList())
				if (Call(mb, message, args)) count++;
			return count;
		}

		public static void Press(KeyCode key) { Input.keysDown.Add(key); }

		public static void Release(KeyCode key) { Input.keysUp.Add(key); }

		public static void Mouse(float x, float y, bool? down)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			if (down == true) Input.mouseDown[0] = true;
			if (down == false) Input.mouseUp[0] = true;
		}

		public static void Touch(int fingerId, float x, float y, TouchPhase phase)
		{
			Input.touchList.RemoveAll(t => t.fingerId == fingerId);
			Input.touchList.Add(new Touch { fingerId = fingerId, position = new Vector2(x, y), phase = phase });
		}

		/// <summary>The object at a path of names from a scene root down, joined by "/".</summary>
		public static GameObject Find(string path)
		{
			string[] parts = path.Split(new[] { '/' }, 2);
			foreach (GameObject go in objects.Where(o => o.inScene && o.transform.parent == null && o.name == parts[0]))
			{
				Transform t = parts.Length == 1 ? go.transform : go.transform.Find(parts[1]);
				if (t != null) return t.gameObject;
			}
			return null;
		}

		/// <summary>Forgets every object, pending call, input value and record: a fresh engine, as a new launch has.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			pendingScene = null;
			Time.time = 0;
			Time.timeScale = 1;
			Input.EndFrame();
			Input.touchList.Clear();
			acceleration = rotationRate = Vector3.zero;
			micLevel = 0;
			wifi = true;
			quit = false;
			log.Clear();
			errors.Clear();
		}

		internal static List<Object> FindAll(Type type)
		{
			return objects.Where(go => go.inScene && go.activeInHierarchy).SelectMany(go => go.components).Where(type.IsInstanceOfType).Cast<Object>().ToList();
		}

		static List<MonoBehaviour> Live()
		{
			return FindAll(typeof(MonoBehaviour)).Cast<MonoBehaviour>().Where(mb => mb.live).ToList();
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour mb in Live().Where(mb => !mb.started && !destroyQueue.Contains(mb.gameObject)))
			{
				mb.started = true;
				Call(mb, "Start", new object[0]);
			}
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in Live())
				if (mb.live && !mb.destroyed) Call(mb, message, new object[0]);
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			return new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
		}

		static void Wake(GameObject go)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (!go.inScene || !go.activeInHierarchy || mb.destroyed) return;
				if (!mb.awakened)
				{
					mb.awakened = true;
					Call(mb, "Awake", new object[0]);
				}
				if (mb.enabledField && !mb.live && go.activeInHierarchy) Enable(mb);
			}
		}

		internal static void Activate(GameObject go)
		{
			if (suppress == 0 && building == null)
				foreach (GameObject o in Tree(go)) Wake(o);
		}

		internal static void Deactivate(GameObject go)
		{
			if (suppress == 0 && building == null)
				foreach (MonoBehaviour mb in Tree(go).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
					if (mb.live && !mb.gameObject.activeInHierarchy) Disable(mb);
		}

		internal static void Enable(MonoBehaviour mb)
		{
			mb.live = true;
			Call(mb, "OnEnable", new object[0]);
		}

		internal static void Disable(MonoBehaviour mb)
		{
			mb.live = false;
			Call(mb, "OnDisable", new object[0]);
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb)
			{
				if (mb.live) Disable(mb);
				if (mb.awakened) Call(mb, "OnDestroy", new object[0]);
			}
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		static void DestroyTree(GameObject go)
		{
			if (go.destroyed) return;
			List<GameObject> tree = Tree(go).ToList();
			foreach (GameObject o in tree)
				foreach (Component c in o.components.ToList())
					if (!(c is Transform)) DestroyComponent(c);
			go.transform.parent?.children.Remove(go.transform);
			foreach (GameObject o in tree)
			{
				o.destroyed = o.transform.destroyed = true;
				objects.Remove(o);
			}
		}

		static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			string key = type.FullName + "." + name + "/" + argCount;
			if (!methods.TryGetValue(key, out MethodInfo found))
			{
				for (Type t = type; t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				{
					MethodInfo[] all = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name).ToArray();
					found = all.FirstOrDefault(m => m.GetParameters().Length == argCount)
						?? all.FirstOrDefault(m => m.GetParameters().Length > argCount && m.GetParameters()[argCount].HasDefaultValue);
				}
				methods[key] = found;
			}
			return found;
		}

		static bool Call(MonoBehaviour mb, string name, object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, args.Length);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			// Missing optional parameters take their defaults, and string arguments are converted
			// to the parameter's type, so a typed "3" reaches an int parameter. Unity's
			// SendMessage passes its single argument unchanged.
			object[] values = ps.Select((p, i) => i >= args.Length ? p.DefaultValue
				: args[i] is string s && p.ParameterType != typeof(string) ? Convert.ChangeType(s, p.ParameterType, CultureInfo.InvariantCulture) : args[i]).ToArray();
			try { m.Invoke(mb, values); }
			catch (TargetInvocationException e)
			{
				errors.Add(e.InnerException);
				Record("error: " + mb.GetType().Name + "." + name + ": " + e.InnerException, true);
			}
			return true;
		}
	}
}
