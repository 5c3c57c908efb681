/*
 * Asks every BaseBuilding and FakeBuilding under the City object to refresh its name display. It
 * does nothing outside BuildingScene or when City is absent.
 */
using UnityEngine;

class ShowBuildingNameCommand : ACommand {

	public override void excute(object param = null) {
		if (Application.loadedLevelName == "BuildingScene") {
			GameObject city = GameObject.Find("City");
			if (city == null) {
				return;
			}
			BaseBuilding[] buildings = city.GetComponentsInChildren<BaseBuilding>();
			int len = buildings.Length;
			for (int i = 0; i < len; i++) {
				buildings[i].refreshShowName();
			}
			FakeBuilding[] fakeBuildings = city.GetComponentsInChildren<FakeBuilding>();
			len = fakeBuildings.Length;
			for (int i = 0; i < len; i++) {
				fakeBuildings[i].refreshShowName();
			}
		}
	}
}
