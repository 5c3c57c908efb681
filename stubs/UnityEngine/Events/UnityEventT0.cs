// Stand-in for the Unity engine (UnityEngine.Events): UnityEvent<T0>, a list of one-argument listeners called in the order added.
using System.Collections.Generic;

namespace UnityEngine.Events {
	public abstract class UnityEvent<T0> {
		private readonly List<UnityAction<T0>> m_Listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) {
			m_Listeners.Add(call);
		}

		public void RemoveListener(UnityAction<T0> call) {
			m_Listeners.Remove(call);
		}

		public void RemoveAllListeners() {
			m_Listeners.Clear();
		}

		public void Invoke(T0 arg0) {
			foreach (UnityAction<T0> call in m_Listeners.ToArray()) {
				call(arg0);
			}
		}
	}
}
