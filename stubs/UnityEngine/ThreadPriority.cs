// Stand-in for the Unity engine (UnityEngine): ThreadPriority, a WWW download's priority; no effect here.
namespace UnityEngine {
	public enum ThreadPriority {
		Normal = 2,
		High = 4
	}
}
