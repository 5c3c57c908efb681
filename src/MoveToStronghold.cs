/*
 * After a 0.1 s delay, pans the main camera at speed 1 to the first object tagged "building" whose
 * BaseBuilding has advanced type 1.
 */
using UnityEngine;

public class MoveToStronghold : MonoBehaviour {

	void Start() {
		Invoke("move", 0.1f);
	}

	private void move() {
		GameObject[] buildings = GameObject.FindGameObjectsWithTag("building");
		int len = buildings.Length;
		for (int i = 0; i < len; i++) {
			GameObject building = buildings[i];
			BaseBuilding baseBuilding = building.GetComponent<BaseBuilding>();
			if (baseBuilding != null && baseBuilding.data.advancedVO.type == 1) {
				Camera.main.GetComponent<MoveToBuilding>().moveToTarget(building, 1f, null);
				break;
			}
		}
	}
}
