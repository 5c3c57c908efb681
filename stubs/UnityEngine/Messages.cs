// Stand-in for the Unity engine (UnityEngine): finds a MonoBehaviour's message methods (Awake, Update,
// Invoke targets, SendMessage receivers ...) by name, private and inherited ones too, and calls them,
// logging what they throw as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	internal static class Messages {
		private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static readonly Dictionary<(Type, string, int), MethodInfo> s_Cache = new Dictionary<(Type, string, int), MethodInfo>();

		// The method called name with paramCount parameters, on type or a base class below MonoBehaviour.
		internal static MethodInfo Find(Type type, string name, int paramCount) {
			(Type, string, int) key = (type, name, paramCount);
			MethodInfo found;
			if (s_Cache.TryGetValue(key, out found)) {
				return found;
			}
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (MethodInfo method in t.GetMethods(Flags)) {
					if (method.Name == name && !method.IsGenericMethodDefinition && method.GetParameters().Length == paramCount) {
						found = method;
						break;
					}
				}
				if (found != null) {
					break;
				}
			}
			s_Cache[key] = found;
			return found;
		}

		// Calls a message without arguments; false if there is no such method.
		internal static bool Call(MonoBehaviour target, string name) {
			MethodInfo method = Find(target.GetType(), name, 0);
			if (method == null) {
				return false;
			}
			Invoke(target, method, null);
			return true;
		}

		// Calls a message with one argument, or without if that is how it is declared.
		internal static bool Call(MonoBehaviour target, string name, object arg) {
			MethodInfo method = Find(target.GetType(), name, 1);
			if (method != null && Accepts(method.GetParameters()[0].ParameterType, arg)) {
				Invoke(target, method, new object[] { arg });
				return true;
			}
			return Call(target, name);
		}

		// SendMessage: the one-argument form taking value, else the form without arguments.
		internal static bool Send(Component target, string name, object value) {
			return Call((MonoBehaviour)target, name, value);
		}

		static bool Accepts(Type parameter, object arg) {
			return arg == null ? !parameter.IsValueType : parameter.IsInstanceOfType(arg);
		}

		static void Invoke(MonoBehaviour target, MethodInfo method, object[] args) {
			object result;
			try {
				result = method.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException ?? e);
				return;
			}
			IEnumerator routine = result as IEnumerator;
			if (routine != null) {
				target.StartCoroutine(routine);
			}
		}
	}
}
