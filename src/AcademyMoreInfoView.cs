/*
 * Popup listing every advancement level of the bound building's type. Start filters the building
 * configuration to that type, orders it by level and hands it to the list, then fills in the name
 * and description.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;
using DG.Tweening;
using System;

public class AcademyMoreInfoView : MonoBehaviour {
	public BuildingVO data;

	public static AcademyMoreInfoView create() {
		GameObject prefab = Resources.Load<GameObject> ("ui/building/academy/AcademyMoreInfoView");
		GameObject go = (GameObject)Instantiate (prefab);
		return go.GetComponent<AcademyMoreInfoView> ();
	}

	void Start() {
		List<BuildAdvancedVO> list = BuildConfProxy.instance.getBuildingList();
		list = list.FindAll(p => p.type == data.advancedVO.type);
		// Returns 1 whenever p1's level is not lower, so rows come out in ascending level order.
		list.Sort((p1, p2) => {
			return p1.level >= p2.level ? 1 : -1;
		});
		transform.Find("mask/list").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(list);

		transform.Find("nameTxt").GetComponent<Text>().text = data.advancedVO.name;
		transform.Find("descTxt").GetComponent<Text>().text = data.advancedVO.desc;
	}

	public void close() {
		Destroy(gameObject);
	}
}
