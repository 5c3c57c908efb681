// Stand-in for the Unity engine (UnityEngine): HideInInspector, an Inspector hint; no effect here.
using System;

namespace UnityEngine {
	public sealed class HideInInspector : Attribute {
	}
}
