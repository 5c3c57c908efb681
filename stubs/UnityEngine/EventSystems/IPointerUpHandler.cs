// Stand-in for the Unity engine (UnityEngine.EventSystems): IPointerUpHandler, called when the pointer is released on the object.
namespace UnityEngine.EventSystems {
	public interface IPointerUpHandler : IEventSystemHandler {
		void OnPointerUp(PointerEventData eventData);
	}
}
