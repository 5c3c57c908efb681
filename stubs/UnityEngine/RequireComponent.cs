// Stand-in for the Unity engine (UnityEngine): RequireComponent, a component type AddComponent adds first.
using System;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute {
		internal readonly Type m_Type0;
		internal readonly Type m_Type1;

		public RequireComponent(Type requiredComponent) {
			m_Type0 = requiredComponent;
		}

		public RequireComponent(Type requiredComponent, Type requiredComponent2) {
			m_Type0 = requiredComponent;
			m_Type1 = requiredComponent2;
		}
	}
}
