/*
 * Loads the alliance create-and-join prefab from Resources, instantiates it and returns its view
 * component. The whole root object is destroyed once the service dispatches ON_CREATE_ALLIANCE.
 * The listener is added in Start and removed in OnDestroy, so a destroyed view is no longer called
 * back.
 */
using UnityEngine;
using UnityEngine.UI;

public class AllianceCreateAndJoinView : MonoBehaviour {
	public AllianceCreateAndJoinView() {
	}

	public static AllianceCreateAndJoinView create() {
		GameObject temp = (GameObject)Resources.Load<GameObject>("ui/alliance/AllianceCreateAndJoinView");
		GameObject ui = UnityEngine.Object.Instantiate(temp) as GameObject;
		return ui.GetComponent<AllianceCreateAndJoinView>();
	}

	private void Start () {
		AllianceCreateAndJoinService.instance.addEventListener("ON_CREATE_ALLIANCE", onCreateAlliance);
	}

	private void OnDestroy() {
		AllianceCreateAndJoinService.instance.removeEventListener("ON_CREATE_ALLIANCE", onCreateAlliance);
	}
	
	private void onCreateAlliance(TEvent e) {
		Destroy(transform.root.gameObject);
	}
}
