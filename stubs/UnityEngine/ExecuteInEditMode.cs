// Stand-in for the Unity engine (UnityEngine): ExecuteInEditMode, an editor hint; no effect here.
using System;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute {
	}
}
