// Stand-in for the Unity engine (UnityEngine): AnimatorStateInfo, the state an Animator is in.
namespace UnityEngine {
	public struct AnimatorStateInfo {
		private int m_Name;

		internal AnimatorStateInfo(int nameHash) {
			m_Name = nameHash;
		}

		// Legacy: the hash of the state's name.
		public int nameHash { get { return m_Name; } }
	}
}
