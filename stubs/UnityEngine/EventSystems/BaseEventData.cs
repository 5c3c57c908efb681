// Stand-in for the Unity engine (UnityEngine.EventSystems): BaseEventData, the data of an event from an EventSystem.
namespace UnityEngine.EventSystems {
	public class BaseEventData {
		public BaseEventData(EventSystem eventSystem) {
		}
	}
}
