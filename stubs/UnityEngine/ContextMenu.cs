// Stand-in for the Unity engine (UnityEngine): ContextMenu, an editor menu entry; no effect here.
using System;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ContextMenu : Attribute {
		public ContextMenu(string itemName) {
		}
	}
}
