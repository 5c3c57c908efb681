// Stand-in for the Unity engine (UnityEngine.EventSystems): PointerEventData, a pointer event's position and targets.
namespace UnityEngine.EventSystems {
	public class PointerEventData : BaseEventData {
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) {
		}

		public GameObject pointerEnter { get; set; }
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public bool dragging { get; set; }
		public Camera enterEventCamera { get; set; }
	}
}
