// Stand-in for the Unity engine (UnityEngine): SerializeField, marks a non-public field as serialized.
using System;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {
	}
}
