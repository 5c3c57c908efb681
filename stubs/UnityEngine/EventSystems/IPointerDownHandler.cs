// Stand-in for the Unity engine (UnityEngine.EventSystems): IPointerDownHandler, called when the pointer is pressed on the object.
namespace UnityEngine.EventSystems {
	public interface IPointerDownHandler : IEventSystemHandler {
		void OnPointerDown(PointerEventData eventData);
	}
}
