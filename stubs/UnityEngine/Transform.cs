// Stand-in for the Unity engine: Transform. World position is the parent's position plus the local
// one (no rotation or scale in between), as a plain 2D scene needs.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return _parent; }
			set { SetParent(value); }
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Vector3 eulerAngles
		{
			get { return _parent == null ? localEulerAngles : _parent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = _parent == null ? value : value - _parent.eulerAngles; }
		}

		public Vector3 lossyScale
		{
			get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Only direct children with exactly this name are checked here, while Unity's
		/// Transform.Find also follows a path such as "a/b".
		/// </summary>
		public Transform Find(string childName)
		{
			foreach (Transform child in children)
				if (child.name == childName) return child;
			return null;
		}

		public void SetParent(Transform newParent) { SetParent(newParent, true); }

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (ReferenceEquals(newParent, null) || newParent.destroyed) newParent = null;
			bool was = gameObject.activeInHierarchy;
			Vector3 world = position;
			if (_parent != null) _parent.children.Remove(this);
			_parent = newParent;
			if (_parent != null) _parent.children.Add(this);
			if (worldPositionStays) position = world;
			if (was != gameObject.activeInHierarchy) EngineHost.ActiveChanged(gameObject, !was);
		}
	}
}
