// Stand-in for the Unity engine (UnityEngine): Component, a part attached to a GameObject; its lookups
// hand on to the GameObject.
namespace UnityEngine {
	/// <summary>
	/// Forwards lookups and messages to its GameObject and shares its name; with no GameObject, the
	/// name falls back to Object.
	/// </summary>
	public class Component : Object {
		internal GameObject m_GameObject;

		public GameObject gameObject {
			get { return m_GameObject; }
		}

		public Transform transform {
			get { return m_GameObject != null ? m_GameObject.m_Transform : null; }
		}

		// Legacy shortcut: the Camera on the same GameObject.
		public Camera camera {
			get { return GetComponent<Camera>(); }
		}

		// Legacy shortcut: the Renderer on the same GameObject.
		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		internal override string GetName() {
			return m_GameObject != null ? m_GameObject.name : base.GetName();
		}

		internal override void SetName(string value) {
			if (m_GameObject != null) {
				m_GameObject.name = value;
			} else {
				base.SetName(value);
			}
		}

		/// <summary>
		/// A plain string compare: an undefined tag just gives false here, where Unity reports an
		/// error.
		/// </summary>
		public bool CompareTag(string tag) {
			return m_GameObject.tag == tag;
		}

		public T GetComponent<T>() {
			return m_GameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>() {
			return m_GameObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T>() {
			return m_GameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() {
			return m_GameObject.GetComponentsInChildren<T>();
		}

		public T GetComponentInParent<T>() {
			return m_GameObject.GetComponentInParent<T>();
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			m_GameObject.SendMessage(methodName, value, options);
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options) {
			bool received = false;
			for (Transform t = transform; t != null; t = t.m_Parent) {
				GameObject go = t.m_GameObject;
				if (!go.activeInHierarchy) {
					continue;
				}
				foreach (Component c in go.m_Components.ToArray()) {
					if (c is MonoBehaviour && !c.m_Destroyed) {
						received |= Messages.Send(c, methodName, null);
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
			}
		}
	}
}
