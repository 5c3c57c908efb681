// Stand-in for the Unity engine (UnityEngine): how blank placeholders stand for missing prefabs and scene
// parts. A missing child looked up on a placeholder is made as a placeholder child; a component added to a
// placeholder gets its null serialized fields filled (a component or GameObject as a placeholder child named
// after the field, an asset as a blank asset; a type already on the chain above stays null; as Unity's loading
// leaves them, null arrays and lists become empty, strings "" and serializable classes new; arrays of art
// hold blank assets, lists of art too).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	internal static class Placeholders {
		private const int MaxDepth = 12;
		private const int ArtCount = 32;

		internal static Transform CreateChild(Transform parent, string name) {
			GameObject owner = parent.m_GameObject;
			GameObject go = new GameObject(name, true, true, owner.m_Asset, !owner.m_Asset);
			go.layer = owner.layer;
			go.m_Transform.m_Parent = parent;
			parent.m_Children.Add(go.m_Transform);
			return go.m_Transform;
		}

		static Transform ChildNamed(Transform parent, string name) {
			foreach (Transform child in parent.m_Children) {
				if (child.m_GameObject.name == name) {
					return child;
				}
			}
			return CreateChild(parent, name);
		}

		internal static void FillFields(Component component, List<Type> chain) {
			List<Type> next = chain == null ? new List<Type>() : new List<Type>(chain);
			next.Add(component.GetType());
			if (next.Count > MaxDepth) {
				return;
			}
			Transform transform = component.m_GameObject.m_Transform;
			foreach (FieldInfo field in SerializedFields(component.GetType())) {
				Type type = field.FieldType;
				object value = field.GetValue(component);
				if (type.IsArray) {
					if ((value == null || ((Array)value).Length == 0) && type.GetArrayRank() == 1) {
						field.SetValue(component, BlankArray(type.GetElementType(), field.Name));
					}
					continue;
				}
				if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
					if (value == null) {
						value = Activator.CreateInstance(type);
						field.SetValue(component, value);
					}
					if (((System.Collections.IList)value).Count == 0) {
						foreach (object blank in BlankArray(type.GetGenericArguments()[0], field.Name)) {
							((System.Collections.IList)value).Add(blank);
						}
					}
					continue;
				}
				if (type == typeof(string)) {
					if (value == null) {
						field.SetValue(component, "");
					}
					continue;
				}
				if (!typeof(Object).IsAssignableFrom(type)) {
					if (value == null && IsSerializableClass(type)) {
						field.SetValue(component, Activator.CreateInstance(type, true));
					}
					continue;
				}
				if (type == typeof(Object) || type.IsAbstract) {
					continue;
				}
				if (value != null && !((Object)value).m_Destroyed) {
					continue;
				}
				if (type == typeof(GameObject)) {
					field.SetValue(component, ChildNamed(transform, field.Name).m_GameObject);
				} else if (typeof(Transform).IsAssignableFrom(type)) {
					Transform child = ChildNamed(transform, field.Name);
					if (type.IsInstanceOfType(child)) {
						field.SetValue(component, child);
					}
				} else if (typeof(Component).IsAssignableFrom(type)) {
					if (type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour) || next.Contains(type)) {
						continue;
					}
					GameObject child = ChildNamed(transform, field.Name).m_GameObject;
					field.SetValue(component, child.FindComponent(type) ?? child.AddComponent(type, next));
				} else {
					Object asset = Blank(type, field.Name);
					if (asset != null) {
						field.SetValue(component, asset);
					}
				}
			}
		}

		// An array of art (sprites, textures, sounds ...) holds ArtCount blank assets, since the game indexes
		// such arrays by kind or level; an array of anything else stays empty.
		static Array BlankArray(Type element, string name) {
			bool art = typeof(Object).IsAssignableFrom(element) && !element.IsAbstract && element != typeof(GameObject) && !typeof(Component).IsAssignableFrom(element);
			Array array = Array.CreateInstance(element, art ? ArtCount : 0);
			for (int i = 0; i < array.Length; i++) {
				array.SetValue(Blank(element, name + i), i);
			}
			return array;
		}

		// A class Unity serializes by value (and so never leaves null in a loaded object).
		static bool IsSerializableClass(Type type) {
			return type.IsClass && !type.IsAbstract && !type.IsGenericType && type.IsDefined(typeof(SerializableAttribute), false)
				&& !type.FullName.StartsWith("System.") && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		// A blank asset of type (Sprite, Texture2D, AudioClip, Font ...), or null if it cannot be made.
		internal static Object Blank(Type type, string name) {
			Object asset;
			try {
				asset = (Object)Activator.CreateInstance(type, true);
			} catch (MissingMethodException) {
				return null;
			}
			asset.name = name;
			return asset;
		}

		// Fields Unity serializes: public or [SerializeField], not static, const, readonly or [NonSerialized].
		internal static bool IsSerialized(FieldInfo field) {
			if (field.IsStatic || field.IsLiteral || field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), false)) {
				return false;
			}
			return field.IsPublic || field.IsDefined(typeof(SerializeField), true);
		}

		// The serialized fields of type and its bases below the engine's own base classes.
		internal static List<FieldInfo> SerializedFields(Type type) {
			List<FieldInfo> fields = new List<FieldInfo>();
			for (Type t = type; t != null && !Cloner.IsCore(t); t = t.BaseType) {
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (IsSerialized(field)) {
						fields.Add(field);
					}
				}
			}
			return fields;
		}
	}
}
