// Stand-in for the Unity engine (UnityEngine): RangeAttribute ([Range]), an Inspector slider hint; no effect here.
using System;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute {
		public RangeAttribute(float min, float max) {
		}
	}
}
