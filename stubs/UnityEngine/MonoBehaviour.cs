// Stand-in for the Unity engine (UnityEngine): MonoBehaviour, the base of the game's scripts. Its message
// methods (Awake, OnEnable, Start, Update, ...) are found by name, private and inherited ones too, and
// called by EngineLoop; coroutines and Invoke timers run in EngineLoop.Frame.
using System.Collections;
using System.Reflection;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool m_Awoken;
		internal bool m_EnableCalled;
		internal bool m_Started;

		public Coroutine StartCoroutine(IEnumerator routine) {
			if (routine == null) {
				return null;
			}
			if (m_GameObject == null || !m_GameObject.activeInHierarchy || m_Destroyed) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			return EngineLoop.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine(string methodName, object value) {
			MethodInfo method = Messages.Find(GetType(), methodName, 1) ?? Messages.Find(GetType(), methodName, 0);
			if (method == null) {
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object[] args = method.GetParameters().Length == 1 ? new object[] { value } : new object[0];
			return StartCoroutine(method.Invoke(this, args) as IEnumerator);
		}

		public void StopCoroutine(Coroutine routine) {
			if (routine != null) {
				routine.Stop();
			}
		}

		public void StopCoroutine(IEnumerator routine) {
			EngineLoop.StopCoroutine(this, routine);
		}

		public void StopAllCoroutines() {
			EngineLoop.StopCoroutines(this);
		}

		public void Invoke(string methodName, float time) {
			EngineLoop.AddInvoke(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			EngineLoop.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke() {
			EngineLoop.CancelInvoke(this, null);
		}

		public void CancelInvoke(string methodName) {
			EngineLoop.CancelInvoke(this, methodName);
		}

		public bool IsInvoking(string methodName) {
			return EngineLoop.IsInvoking(this, methodName);
		}
	}
}
