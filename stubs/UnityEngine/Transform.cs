// Stand-in for the Unity engine (UnityEngine.Transform, RectTransform): parent and children;
// position is the parent's position plus localPosition; eulerAngles reads from 0 to 360, as Unity gives them;
// Find takes a child's name (or a path of names).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentField;

		public Vector3 localPosition { get; set; }
		public Vector3 localEulerAngles { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>
		/// Unity also scales and rotates localPosition by the parent; this stub only adds the
		/// parent's position.
		/// </summary>
		public Vector3 position
		{
			get { return parentField == null ? localPosition : parentField.position + localPosition; }
			set { localPosition = parentField == null ? value : value - parentField.position; }
		}

		public Vector3 eulerAngles
		{
			get { Vector3 a = parentField == null ? localEulerAngles : parentField.eulerAngles + localEulerAngles; return new Vector3(Mathf.Repeat(a.x, 360), Mathf.Repeat(a.y, 360), Mathf.Repeat(a.z, 360)); }
			set { localEulerAngles = parentField == null ? value : value - parentField.eulerAngles; }
		}

		public Quaternion rotation
		{
			get { return new Quaternion { euler = eulerAngles }; }
			set { eulerAngles = value.euler; }
		}

		public Transform parent
		{
			get { return parentField; }
			set { SetParent(value, true); }
		}

		internal Transform root { get { return parentField == null ? this : parentField.root; } }

		internal void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position, worldAngles = eulerAngles;
			bool was = gameObject.activeInHierarchy;
			parentField?.children.Remove(this);
			parentField = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays)
			{
				position = world;
				eulerAngles = worldAngles;
			}
			if (was && !gameObject.activeInHierarchy) Host.Deactivate(gameObject);
			if (!was && gameObject.activeInHierarchy) Host.Activate(gameObject);
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public Transform Find(string n)
		{
			Transform found = this;
			foreach (string part in n.Split('/'))
			{
				found = found.children.Find(c => c.name == part);
				if (found == null) return null;
			}
			return found;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }

		/// <summary>
		/// Unity measures anchoredPosition from the anchors and pivot; here it is only
		/// localPosition's x and y.
		/// </summary>
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
