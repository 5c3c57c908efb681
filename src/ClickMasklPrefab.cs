/*
 * Holds only a reference to the click-mask prefab and has no behaviour.
 */
using UnityEngine;

public class ClickMasklPrefab : MonoBehaviour {

	//clickMask的预制体
	public GameObject prefab;
}
