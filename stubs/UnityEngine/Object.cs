// Stand-in for the Unity engine (UnityEngine): Object, the base of every engine object
// (name, Instantiate, Destroy, DontDestroyOnLoad, FindObjectOfType, and "== null" once destroyed).
using System;

namespace UnityEngine {
	public class Object {
		private static int s_NextInstanceID;

		internal int m_InstanceID;
		internal bool m_Destroyed;
		private string m_Name;

		public Object() {
			m_InstanceID = ++s_NextInstanceID;
		}

		public string name {
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName() {
			return m_Name;
		}

		internal virtual void SetName(string value) {
			m_Name = value;
		}

		public static Object Instantiate(Object original) {
			if (original == null) {
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject go = original as GameObject;
			if (go != null) {
				return Cloner.CloneGameObject(go);
			}
			Component component = original as Component;
			if (component != null) {
				return Cloner.CloneComponent(component);
			}
			// In this stub, an object that is neither a GameObject nor a Component is copied
			// shallowly by MemberwiseClone, so its reference fields (lists, arrays, nested
			// objects) stay shared with the original. Unity instead copies serialized fields by
			// value.
			Object copy = (Object)original.MemberwiseClone();
			copy.m_InstanceID = ++s_NextInstanceID;
			copy.m_Name = original.m_Name + "(Clone)";
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Object copy = Instantiate(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : (copy is Component ? ((Component)copy).transform : null);
			if (t != null) {
				t.position = position;
				t.rotation = rotation;
			}
			return copy;
		}

		// Destroys at the end of the frame.
		public static void Destroy(Object obj) {
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t) {
			EngineLoop.ScheduleDestroy(obj, t);
		}

		// Legacy name of Destroy.
		public static void DestroyObject(Object obj) {
			Destroy(obj, 0f);
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go != null) {
				go.transform.root.gameObject.m_DontDestroyOnLoad = true;
			}
		}

		public static T FindObjectOfType<T>() where T : Object {
			return (T)EngineLoop.FindObjectOfType(typeof(T));
		}

		public static implicit operator bool(Object exists) {
			return !IsNull(exists);
		}

		public static bool operator ==(Object x, Object y) {
			bool xNull = IsNull(x);
			bool yNull = IsNull(y);
			if (xNull || yNull) {
				return xNull && yNull;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) {
			return !(x == y);
		}

		public override bool Equals(object other) {
			if (other != null && !(other is Object)) {
				return false;
			}
			return this == (Object)other;
		}

		public override int GetHashCode() {
			return m_InstanceID;
		}

		public override string ToString() {
			return IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";
		}

		static bool IsNull(Object o) {
			return (object)o == null || o.m_Destroyed;
		}
	}
}
