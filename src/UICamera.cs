/*
 * Registers the first UI camera as a static instance and tells whether the pointer is over UI.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class UICamera : MonoBehaviour {

	public static UICamera Instance;

	void Awake()
	{
		// Only the first camera to wake becomes Instance; later ones leave it unchanged.
		if (Instance == null) {
			Instance = this;
		}
	}

	public static bool hasInstnace()
	{
		return Instance != null;
	}

	public bool isHitUI
	{
		get {
			if (EventSystem.current == null) {
				return false;
			}

			// Every raycaster in the current event system is cast at the mouse position, and the
			// result is true if any hit object is on the "UI" layer. Without an event system the
			// result is false.
			PointerEventData eventData = new PointerEventData(EventSystem.current);
			eventData.position = Input.mousePosition;
			List<RaycastResult> raycastResults = new List<RaycastResult>();
			EventSystem.current.RaycastAll (eventData, raycastResults);
			foreach (RaycastResult result in raycastResults) {
				GameObject obj = result.gameObject;
				if (obj.layer == LayerMask.NameToLayer("UI")) {
					return true;
				}
			}
			return false;
		}
	}

	void OnDestroy()
	{
		Instance = null;
		DebugUtil.Log ("Destroy UICamera");
	}
}
