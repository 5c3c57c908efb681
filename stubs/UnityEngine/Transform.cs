// Stand-in for the Unity engine (UnityEngine): Transform, the place of a GameObject in the hierarchy
// (parent, children in sibling order, Find with '/' paths) and in space (world = parent's world composed
// with local translation, rotation and scale).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		internal Vector3 m_LocalPosition = Vector3.zero;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;

		internal Transform() {
		}

		public Transform parent {
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		public Transform root {
			get {
				Transform t = this;
				while (t.m_Parent != null) {
					t = t.m_Parent;
				}
				return t;
			}
		}

		public int childCount {
			get { return m_Children.Count; }
		}

		public Vector3 localPosition {
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Quaternion localRotation {
			get { return m_LocalRotation; }
			set { m_LocalRotation = value; }
		}

		public Vector3 localScale {
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		public Vector3 position {
			get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return m_Parent == null ? m_LocalRotation : Quaternion.Multiply(m_Parent.rotation, m_LocalRotation); }
			set { m_LocalRotation = m_Parent == null ? value : Quaternion.Multiply(Quaternion.Inverse(m_Parent.rotation), value); }
		}

		/// <summary>
		/// Public in Unity; internal in this stub.
		/// </summary>
		internal Vector3 lossyScale {
			get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
		}

		public Vector3 TransformPoint(Vector3 position) {
			Vector3 p = m_LocalRotation * Vector3.Scale(m_LocalScale, position) + m_LocalPosition;
			return m_Parent == null ? p : m_Parent.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 position) {
			Vector3 p = m_Parent == null ? position : m_Parent.InverseTransformPoint(position);
			p = Quaternion.Inverse(m_LocalRotation) * (p - m_LocalPosition);
			return new Vector3(Divide(p.x, m_LocalScale.x), Divide(p.y, m_LocalScale.y), Divide(p.z, m_LocalScale.z));
		}

		static float Divide(float a, float b) {
			return b == 0f ? 0f : a / b;
		}

		public void SetParent(Transform p) {
			SetParent(p, true);
		}

		public void SetParent(Transform p, bool worldPositionStays) {
			if (p == m_Parent) {
				return;
			}
			if (p != null && p.IsChildOf(this)) {
				Debug.LogError("SetParent: a transform cannot be parented under itself or its children.");
				return;
			}
			GameObject go = m_GameObject;
			bool wasActive = go.activeInHierarchy;
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			if (m_Parent != null) {
				m_Parent.m_Children.Remove(this);
			}
			m_Parent = p;
			if (p != null) {
				p.m_Children.Add(this);
			}
			if (worldPositionStays) {
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = p == null ? Vector3.one : p.lossyScale;
				m_LocalScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
			}
			if (wasActive != go.activeInHierarchy) {
				EngineLoop.ActiveChanged(go);
			}
		}

		public bool IsChildOf(Transform parent) {
			for (Transform t = this; t != null; t = t.m_Parent) {
				if (t == parent) {
					return true;
				}
			}
			return false;
		}

		public Transform GetChild(int index) {
			if (index < 0 || index >= m_Children.Count) {
				throw new System.ArgumentOutOfRangeException("index", "Transform child out of bounds");
			}
			return m_Children[index];
		}

		public int GetSiblingIndex() {
			// A root gives 0 here; Unity gives a root its index among the scene's root objects.
			return m_Parent == null ? 0 : m_Parent.m_Children.IndexOf(this);
		}

		public void SetSiblingIndex(int index) {
			// A root is left where it is here, while Unity moves it among the scene's root
			// objects.
			if (m_Parent == null) {
				return;
			}
			List<Transform> siblings = m_Parent.m_Children;
			siblings.Remove(this);
			siblings.Insert(Mathf.Clamp(index, 0, siblings.Count), this);
		}

		public void SetAsFirstSibling() {
			SetSiblingIndex(0);
		}

		public void SetAsLastSibling() {
			SetSiblingIndex(int.MaxValue);
		}

		// Finds a child (inactive ones too) by name or by a '/' path. On a placeholder a missing part of the
		// path is made as placeholder children.
		public Transform Find(string name) {
			if (name == null) {
				return null;
			}
			Transform current = this;
			foreach (string part in name.Split('/')) {
				if (part.Length == 0) {
					continue;
				}
				Transform next = null;
				foreach (Transform child in current.m_Children) {
					if (child.m_GameObject.name == part) {
						next = child;
						break;
					}
				}
				if (next == null) {
					if (!current.m_GameObject.m_Placeholder || current.m_Destroyed) {
						return null;
					}
					next = Placeholders.CreateChild(current, part);
				}
				current = next;
			}
			return current;
		}

		// Legacy name of Find.
		public Transform FindChild(string name) {
			return Find(name);
		}

		// Enumerates the children by index, as Unity does.
		public IEnumerator GetEnumerator() {
			for (int i = 0; i < m_Children.Count; i++) {
				yield return m_Children[i];
			}
		}

		// Makes a RectTransform take this Transform's place (AddComponent<RectTransform> on a plain object).
		internal void ReplaceWithRectTransform() {
			RectTransform rect = new RectTransform();
			rect.m_GameObject = m_GameObject;
			rect.m_LocalPosition = m_LocalPosition;
			rect.m_LocalRotation = m_LocalRotation;
			rect.m_LocalScale = m_LocalScale;
			rect.m_Parent = m_Parent;
			if (m_Parent != null) {
				m_Parent.m_Children[m_Parent.m_Children.IndexOf(this)] = rect;
			}
			foreach (Transform child in m_Children) {
				child.m_Parent = rect;
				rect.m_Children.Add(child);
			}
			m_Children.Clear();
			m_Parent = null;
			m_GameObject.m_Components[m_GameObject.m_Components.IndexOf(this)] = rect;
			m_GameObject.m_Transform = rect;
			m_Destroyed = true;
		}
	}
}
