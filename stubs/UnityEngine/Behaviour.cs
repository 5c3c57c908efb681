// Stand-in for the Unity engine (UnityEngine): Behaviour, a Component that can be enabled and disabled
// (a MonoBehaviour gets OnEnable/OnDisable when this changes).
namespace UnityEngine {
	public class Behaviour : Component {
		internal bool m_Enabled = true;

		public bool enabled {
			get { return m_Enabled; }
			set {
				if (m_Enabled == value) {
					return;
				}
				m_Enabled = value;
				MonoBehaviour behaviour = this as MonoBehaviour;
				if (behaviour != null) {
					EngineLoop.UpdateState(behaviour);
				}
			}
		}
	}
}
