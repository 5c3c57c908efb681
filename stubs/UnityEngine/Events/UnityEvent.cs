// Stand-in for the Unity engine (UnityEngine.Events): UnityEvent, a list of listeners called in the order added.
using System.Collections.Generic;

namespace UnityEngine.Events {
	public class UnityEvent {
		private readonly List<UnityAction> m_Listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) {
			m_Listeners.Add(call);
		}

		public void RemoveListener(UnityAction call) {
			m_Listeners.Remove(call);
		}

		public void RemoveAllListeners() {
			m_Listeners.Clear();
		}

		public void Invoke() {
			foreach (UnityAction call in m_Listeners.ToArray()) {
				call();
			}
		}
	}
}
