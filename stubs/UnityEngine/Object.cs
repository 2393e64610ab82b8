// Stand-in for the Unity engine (UnityEngine.Object): a destroyed object compares equal to null;
// Destroy takes effect at the end of the frame, and an object waiting for it gets no Start;
// Instantiate copies a hierarchy with its components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			if (a is null) return b is null || b.destroyed;
			if (b is null) return a.destroyed;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Host.destroyQueue.Add(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			// The root of the hierarchy is kept even when obj is a child. Unity applies
			// DontDestroyOnLoad only to root objects and warns otherwise.
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			go.transform.root.gameObject.kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return Host.FindAll(typeof(T)).Cast<T>().FirstOrDefault(); }

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = Host.FindAll(type);
			Array res = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) res.SetValue(found[i], i);
			return (Object[])res;
		}

		public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null); }

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return Copy(original, parent, false, Vector3.zero, Quaternion.identity);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Copy(original, null, true, position, rotation);
		}

		static T Copy<T>(T original, Transform parent, bool place, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject src = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<Object, Object>();
			Host.suppress++;
			GameObject copy;
			try
			{
				copy = CopyTree(src, map);
				foreach (KeyValuePair<Object, Object> p in map)
					if (p.Key is Component c && !(c is Transform)) CopyFields(c, (Component)p.Value, map);
			}
			finally { Host.suppress--; }
			copy.name = src.name + "(Clone)";
			copy.transform.SetParent(parent, false);
			if (place)
			{
				copy.transform.position = position;
				copy.transform.rotation = rotation;
			}
			Host.Activate(copy);
			return (T)map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			go.tag = src.tag;
			go.layer = src.layer;
			go.activeSelfField = src.activeSelf;
			Transform st = src.transform, t = go.transform;
			t.localPosition = st.localPosition;
			t.localEulerAngles = st.localEulerAngles;
			t.localScale = st.localScale;
			if (st is RectTransform sr) ((RectTransform)t).sizeDelta = sr.sizeDelta;
			map[src] = go;
			map[st] = t;
			foreach (Component c in src.components)
				if (!(c is Transform)) map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in st.children)
				CopyTree(child.gameObject, map).transform.SetParent(t, false);
			return go;
		}

		static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
		{
			if (source is Behaviour b) ((Behaviour)target).enabledField = b.enabledField;
			// Every instance field is copied, including private non-serialized ones. Unity's
			// Instantiate copies only serialized fields and leaves the rest at their initial
			// values.
			for (Type t = source.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.DeclaringType != typeof(MonoBehaviour)) f.SetValue(target, Remap(f.GetValue(source), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array a)
			{
				Array res = (Array)a.Clone();
				for (int i = 0; i < res.Length; i++) res.SetValue(Remap(res.GetValue(i), map), i);
				return res;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var res = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) res.Add(Remap(item, map));
				return res;
			}
			// Other reference values are shared with the original, whereas Unity would give each
			// copy its own instance of a serializable class.
			return value;
		}
	}
}
