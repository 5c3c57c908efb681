// Stand-in for the Unity engine (UnityEngine.EventSystems): IEndDragHandler, called when a drag of the object ends.
namespace UnityEngine.EventSystems {
	public interface IEndDragHandler : IEventSystemHandler {
		void OnEndDrag(PointerEventData eventData);
	}
}
