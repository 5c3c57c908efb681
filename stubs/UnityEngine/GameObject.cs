// Stand-in for the Unity engine (UnityEngine): GameObject, a node of the scene that carries Components
// (Find by name or path, tags, layer, SetActive, AddComponent, GetComponent(s)). A placeholder GameObject
// (see EngineLoop.Placeholder) makes the parts a view looks up.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Holds its components in a list that starts with its Transform. activeInHierarchy walks up
	/// the parents and is false for assets and for dying or destroyed objects, while activeInTree
	/// ignores those flags.
	/// </summary>
	public sealed class GameObject : Object {
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_Placeholder;
		internal bool m_Asset;
		internal bool m_DontDestroyOnLoad;
		internal bool m_Dying;
		private string m_Tag = "Untagged";

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name, params Type[] components) {
			Init(name, Array.IndexOf(components, typeof(RectTransform)) >= 0, false, false, true);
			foreach (Type type in components) {
				if (!typeof(Transform).IsAssignableFrom(type)) {
					AddComponent(type);
				}
			}
		}

		// An object made by the engine itself: clones, placeholders and prefabs.
		// (register: whether it joins the scene's objects now; a prefab's never do, a clone's do once built.)
		internal GameObject(string name, bool rect, bool placeholder, bool asset, bool register) {
			Init(name, rect, placeholder, asset, register);
		}

		void Init(string name, bool rect, bool placeholder, bool asset, bool register) {
			this.name = name;
			m_Placeholder = placeholder;
			m_Asset = asset;
			m_Transform = rect ? new RectTransform() : new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (register) {
				EngineLoop.Register(this);
			}
		}

		public Transform transform {
			get { return m_Transform; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return m_ActiveSelf; }
		}

		public bool activeInHierarchy {
			get {
				if (m_Asset || m_Destroyed || m_Dying || !m_ActiveSelf) {
					return false;
				}
				Transform parent = m_Transform.m_Parent;
				return parent == null || parent.m_GameObject.activeInHierarchy;
			}
		}

		// Active itself and under active parents, ignoring whether it is part of a prefab.
		internal bool activeInTree {
			get {
				for (Transform t = m_Transform; t != null; t = t.m_Parent) {
					if (!t.m_GameObject.m_ActiveSelf) {
						return false;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// No range check here; Unity rejects layers outside 0 to 31.
		/// </summary>
		public int layer { get; set; }

		public string tag {
			get { return m_Tag; }
			// Any string is accepted here; Unity rejects a tag that is not defined.
			set { m_Tag = value; }
		}

		public void SetActive(bool value) {
			if (m_ActiveSelf == value) {
				return;
			}
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			if (was != activeInHierarchy) {
				EngineLoop.ActiveChanged(this);
			}
		}

		public T GetComponent<T>() {
			return (T)(object)GetComponent(typeof(T));
		}

		// On a placeholder, a missing component type is added.
		internal Component GetComponent(Type type) {
			Component found = FindComponent(type);
			if (found == null && m_Placeholder && !m_Destroyed && CanAdd(type)) {
				found = AddComponent(type);
			}
			return found;
		}

		public T[] GetComponents<T>() {
			List<T> list = new List<T>();
			foreach (Component c in m_Components) {
				if (c is T) {
					list.Add((T)(object)c);
				}
			}
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() {
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		// Those on active objects only, as in Unity.
		public T[] GetComponentsInChildren<T>() {
			List<T> list = new List<T>();
			CollectInChildren(m_Transform, list);
			return list.ToArray();
		}

		public T GetComponentInParent<T>() {
			for (Transform t = m_Transform; t != null; t = t.m_Parent) {
				GameObject go = t.m_GameObject;
				if (!go.activeInTree) {
					continue;
				}
				foreach (Component c in go.m_Components) {
					if (c is T) {
						return (T)(object)c;
					}
				}
			}
			return default(T);
		}

		static void CollectInChildren<T>(Transform t, List<T> list) {
			GameObject go = t.m_GameObject;
			if (!go.activeInTree) {
				return;
			}
			foreach (Component c in go.m_Components) {
				if (c is T) {
					list.Add((T)(object)c);
				}
			}
			foreach (Transform child in t.m_Children) {
				CollectInChildren(child, list);
			}
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType) {
			return AddComponent(componentType, null);
		}

		internal Component AddComponent(Type componentType, List<Type> chain) {
			if (componentType == null || componentType.IsAbstract || componentType.IsInterface || !typeof(Component).IsAssignableFrom(componentType)) {
				Debug.LogError("AddComponent: cannot add " + (componentType == null ? "a null type" : componentType.Name) + " to " + name);
				return null;
			}
			if (typeof(Transform).IsAssignableFrom(componentType)) {
				if (componentType == typeof(RectTransform) && !(m_Transform is RectTransform)) {
					m_Transform.ReplaceWithRectTransform();
				}
				return m_Transform;
			}
			foreach (object attribute in componentType.GetCustomAttributes(typeof(RequireComponent), true)) {
				RequireComponent require = (RequireComponent)attribute;
				foreach (Type required in new[] { require.m_Type0, require.m_Type1 }) {
					if (required != null && FindComponent(required) == null) {
						AddComponent(required, chain);
					}
				}
			}
			Component component = (Component)Activator.CreateInstance(componentType, true);
			component.m_GameObject = this;
			m_Components.Add(component);
			if (m_Placeholder) {
				Placeholders.FillFields(component, chain);
			}
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null) {
				if (!m_Asset) {
					EngineLoop.Register(behaviour);
				}
				EngineLoop.UpdateState(behaviour);
			}
			return component;
		}

		internal Component FindComponent(Type type) {
			foreach (Component c in m_Components) {
				if (type.IsInstanceOfType(c)) {
					return c;
				}
			}
			return null;
		}

		static bool CanAdd(Type type) {
			return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface
				&& type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour);
		}

		internal void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool received = false;
			if (activeInHierarchy) {
				foreach (Component c in m_Components.ToArray()) {
					if (c is MonoBehaviour && !c.m_Destroyed) {
						received |= Messages.Send(c, methodName, value);
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		// Finds an active object by name, or by a '/' path (a leading '/' anchors it at a root).
		// A path that passes through a placeholder is made up to its end, as Transform.Find does.
		public static GameObject Find(string name) {
			if (name == null) {
				return null;
			}
			bool anchored = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in EngineLoop.Objects()) {
				if (go.name != parts[0] || !go.activeInHierarchy || (anchored && go.m_Transform.m_Parent != null)) {
					continue;
				}
				if (parts.Length == 1) {
					return go;
				}
				Transform found = go.m_Transform.Find(name.Trim('/').Substring(parts[0].Length + 1));
				if (found != null && found.m_GameObject.activeInHierarchy) {
					return found.m_GameObject;
				}
			}
			return null;
		}

		/// <summary>
		/// An undefined tag gives null here, and an empty array in FindGameObjectsWithTag; Unity
		/// throws for it.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			foreach (GameObject go in EngineLoop.Objects()) {
				if (go.m_Tag == tag && go.activeInHierarchy) {
					return go;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in EngineLoop.Objects()) {
				if (go.m_Tag == tag && go.activeInHierarchy) {
					list.Add(go);
				}
			}
			return list.ToArray();
		}
	}
}
