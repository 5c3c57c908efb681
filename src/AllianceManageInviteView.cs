/*
 * Loads the invite-management prefab from Resources, instantiates it and returns its component.
 * Start is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AllianceManageInviteView : MonoBehaviour {

	public static AllianceManageInviteView create ()
	{
		GameObject pfb = Resources.Load<GameObject> ("ui/alliance/AllianceManageInviteView");
		GameObject go = Instantiate(pfb) as GameObject;
		return go.GetComponent<AllianceManageInviteView>();
	}
	// Use this for initialization
	void Start () {
	
	}
	

}
