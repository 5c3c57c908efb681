// Stand-in for the Unity engine (UnityEngine): AsyncOperation, an engine task a coroutine can wait for
// (a scene load, done at the end of the frame; UnloadUnusedAssets, done at once).
namespace UnityEngine {
	public class AsyncOperation : YieldInstruction {
		private bool m_IsDone;

		internal AsyncOperation() {
		}

		public bool isDone {
			get { return m_IsDone; }
		}

		internal void Finish() {
			m_IsDone = true;
		}
	}
}
