// Stand-in for the Unity engine (UnityEngine.EventSystems): IPointerClickHandler, called when the pointer clicks the object.
namespace UnityEngine.EventSystems {
	public interface IPointerClickHandler : IEventSystemHandler {
		void OnPointerClick(PointerEventData eventData);
	}
}
