/*
 * Highlights the row for the building with advanced id 29 in the building choice list, and
 * completes when the building detail view opens. It returns null while the list is closed or lacks
 * that row, and skips rows without an ARender.
 */
using UnityEngine;

public class Tuto20 : ATuto {

	override protected GameObject getHighLightObject()
	{
		GameObject chooseBuildingView = GameObject.Find("ChooseBuildingView(Clone)");
		if (chooseBuildingView == null)
		{
			return null;
		}

		Transform container = chooseBuildingView.transform.Find("mask/list");
		for (int i = 0, count = container.childCount; i < count; ++i)
		{
			ARender render = container.GetChild(i).GetComponent<ARender>();
			if (render == null)
			{
				continue;
			}
			BuildingVO vo = render.data as BuildingVO;
			if (vo.advancedVO.id == 29)
			{
				return render.gameObject;
			}
		}
		return null;

	}
	
	override  public bool isComplete()
	{
		return GameObject.Find("BuildingDetailView(Clone)") !=null;
	}
}
