// Stand-in for the Unity engine (UnityEngine.GameObject, Component, Behaviour, MonoBehaviour):
// components, activation with Awake/OnEnable/OnDisable in Unity's order, and Invoke on scaled time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfField = true;
		internal bool prefab, kept;

		/// <summary>
		/// Tag and layer are plain fields here, so any string or number is accepted, unlike Unity,
		/// which throws when a tag that is not defined is set and rejects a layer outside 0 to 31
		/// with an error.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			Host.objects.Add(this);
			if (Host.building != null) Host.building.Add(this);
			foreach (Type t in components)
				if (t != typeof(RectTransform)) AddComponent(t);
		}

		public bool activeSelf { get { return activeSelfField; } }

		public bool activeInHierarchy
		{
			get { return activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool inScene { get { return !destroyed && !transform.root.gameObject.prefab; } }

		public void SetActive(bool value)
		{
			if (activeSelfField == value) return;
			bool was = activeInHierarchy;
			activeSelfField = value;
			if (was != activeInHierarchy)
			{
				if (value) Host.Activate(this);
				else Host.Deactivate(this);
			}
		}

		internal Component Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = Attach((Component)Activator.CreateInstance(type, true));
			// as Unity serializes them: a public array, list or string field is empty, never null
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.GetValue(c) == null && (f.FieldType.IsArray || f.FieldType == typeof(string) || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
					f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : f.FieldType == typeof(string) ? "" : Activator.CreateInstance(f.FieldType));
			Host.Activate(this);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var res = new List<T>();
			if (includeInactive || activeInHierarchy)
			{
				res.AddRange(components.OfType<T>());
				foreach (Transform child in transform.children)
					res.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
			}
			return res.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true;

		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (enabledField == value) return;
				enabledField = value;
				if (this is MonoBehaviour mb && mb.awakened && go.activeInHierarchy && go.inScene)
				{
					if (value) Host.Enable(mb);
					else Host.Disable(mb);
				}
			}
		}

		public bool isActiveAndEnabled { get { return enabledField && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awakened, live, started;

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Pending { target = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke(string methodName)
		{
			Host.invokes.RemoveAll(p => p.target == this && p.method == methodName);
		}

		public static void print(object message) { Debug.Log(message); }
	}
}
