// Stand-in for the Unity engine (UnityEngine): what Object.Instantiate does to a GameObject: a deep copy of
// the hierarchy and its components. A game script's serialized fields are copied (engine components copy all
// their fields); references into the copied hierarchy point at the copies; the copy is then awoken if active.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	/// <summary>
	/// CloneGameObject and CloneComponent first build the whole copied hierarchy with empty
	/// components, recording every original-to-copy pair in one reference map. Only then are fields
	/// copied, so a reference into the hierarchy can be pointed at its copy. The copies are
	/// registered and awoken last.
	/// </summary>
	internal static class Cloner {
		private const int MaxDepth = 16;
		private static readonly object Keep = new object();

		internal static bool IsCore(Type type) {
			return type == typeof(object) || type == typeof(Object) || type == typeof(Component) || type == typeof(Behaviour)
				|| type == typeof(MonoBehaviour) || type == typeof(Transform) || type == typeof(RectTransform);
		}

		internal static GameObject CloneGameObject(GameObject original) {
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			return Clone(original, map);
		}

		internal static Component CloneComponent(Component original) {
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			Clone(original.m_GameObject, map);
			object copy;
			return map.TryGetValue(original, out copy) ? (Component)copy : null;
		}

		static GameObject Clone(GameObject original, Dictionary<object, object> map) {
			List<Component> sources = new List<Component>();
			List<GameObject> made = new List<GameObject>();
			Transform source = original.m_Transform;
			GameObject root = Copy(source, null, map, sources, made);
			root.name = original.name + "(Clone)";
			root.m_Transform.m_LocalPosition = source.position;
			root.m_Transform.m_LocalRotation = source.rotation;
			foreach (Component c in sources) {
				CopyFields(c, map[c], map, 0);
			}
			foreach (GameObject go in made) {
				EngineLoop.Register(go);
				foreach (Component c in go.m_Components) {
					if (c is MonoBehaviour) {
						EngineLoop.Register((MonoBehaviour)c);
					}
				}
			}
			if (root.activeInHierarchy) {
				EngineLoop.ActiveChanged(root);
			}
			return root;
		}

		static GameObject Copy(Transform source, Transform parent, Dictionary<object, object> map, List<Component> sources, List<GameObject> made) {
			GameObject original = source.m_GameObject;
			GameObject go = new GameObject(original.name, source is RectTransform, original.m_Placeholder, false, false);
			go.m_ActiveSelf = original.m_ActiveSelf;
			go.layer = original.layer;
			go.tag = original.tag;
			Transform t = go.m_Transform;
			t.m_LocalPosition = source.m_LocalPosition;
			t.m_LocalRotation = source.m_LocalRotation;
			t.m_LocalScale = source.m_LocalScale;
			RectTransform rect = source as RectTransform;
			if (rect != null) {
				RectTransform copyRect = (RectTransform)t;
				copyRect.anchorMin = rect.anchorMin;
				copyRect.anchorMax = rect.anchorMax;
				copyRect.pivot = rect.pivot;
				copyRect.sizeDelta = rect.sizeDelta;
			}
			if (parent != null) {
				t.m_Parent = parent;
				parent.m_Children.Add(t);
			}
			map[original] = go;
			map[source] = t;
			made.Add(go);
			foreach (Component c in original.m_Components) {
				if (c is Transform || c.m_Destroyed) {
					continue;
				}
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.m_GameObject = go;
				go.m_Components.Add(copy);
				if (c is Behaviour) {
					((Behaviour)copy).m_Enabled = ((Behaviour)c).m_Enabled;
				}
				map[c] = copy;
				sources.Add(c);
			}
			foreach (Transform child in source.m_Children) {
				if (!child.m_GameObject.m_Destroyed) {
					Copy(child, t, map, sources, made);
				}
			}
			return go;
		}

		static void CopyFields(object source, object target, Dictionary<object, object> map, int depth) {
			for (Type t = source.GetType(); t != null && !IsCore(t); t = t.BaseType) {
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (field.IsInitOnly || field.IsLiteral || typeof(Delegate).IsAssignableFrom(field.FieldType)) {
						continue;
					}
					if (!engine && !Placeholders.IsSerialized(field)) {
						continue;
					}
					object value = CloneValue(field.GetValue(source), engine, map, depth);
					if (value != Keep) {
						field.SetValue(target, value);
					}
				}
			}
		}

		// The copy of a field's value: objects of the copied hierarchy are remapped, arrays and lists are new,
		// serializable classes (and engine classes) are copied deeply; what Unity would not copy is kept.
		static object CloneValue(object value, bool engine, Dictionary<object, object> map, int depth) {
			// A null stays null here, while Unity's serializer gives a game script's serialized
			// array, list or serializable-class field an empty or new value.
			if (value == null) {
				return null;
			}
			object mapped;
			if (value is Object) {
				return map.TryGetValue(value, out mapped) ? mapped : value;
			}
			Type type = value.GetType();
			if (type.IsValueType || value is string || value is Type) {
				return value;
			}
			if (value is Delegate) {
				return Keep;
			}
			// Two references to one plain object stay shared in the copy here; Unity's serializer,
			// without SerializeReference, gives each reference its own copy.
			if (map.TryGetValue(value, out mapped)) {
				return mapped;
			}
			if (depth > MaxDepth) {
				return engine ? value : Keep;
			}
			if (type.IsArray && type.GetArrayRank() == 1) {
				Array array = (Array)value;
				Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
				map[value] = copy;
				for (int i = 0; i < array.Length; i++) {
					object item = CloneValue(array.GetValue(i), engine, map, depth + 1);
					copy.SetValue(item == Keep ? array.GetValue(i) : item, i);
				}
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				IList list = (IList)value;
				IList copy = (IList)Activator.CreateInstance(type);
				map[value] = copy;
				foreach (object element in list) {
					if (element is Delegate) {
						continue;
					}
					object item = CloneValue(element, engine, map, depth + 1);
					copy.Add(item == Keep ? element : item);
				}
				return copy;
			}
			bool deep = type.Assembly == typeof(Object).Assembly || (type.IsDefined(typeof(SerializableAttribute), false) && !type.FullName.StartsWith("System."));
			if (!deep) {
				return engine ? value : Keep;
			}
			object instance;
			try {
				instance = Activator.CreateInstance(type, true);
			} catch (MissingMethodException) {
				instance = RuntimeHelpers.GetUninitializedObject(type);
			}
			map[value] = instance;
			CopyFields(value, instance, map, depth + 1);
			return instance;
		}
	}
}
