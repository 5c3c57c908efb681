/*
 * Highlights the academy list entry whose TecKindVO kind is 1, and completes when the first tech
 * tree view opens. It returns null while the academy view is closed or no such entry exists, and
 * skips children without an ARender.
 */
using UnityEngine;

public class Tuto103 : ATuto {

	override protected GameObject getHighLightObject()
	{
		GameObject chooseYanjiuObj = GameObject.Find ("AcademyView(Clone)");//UnityEngine.GameObject
		if (chooseYanjiuObj==null) {
			return null;
		}
		Transform container = chooseYanjiuObj.transform.Find ("mask/list");
		for (int i = 0, count = container.childCount; i < count; ++i)
		{
			ARender render = container.GetChild(i).GetComponent<ARender>();
			if (render == null)
			{
				continue;
			}
			TecKindVO vo = render.data as TecKindVO;
			if (vo.kind == 1)//基础
			{
				return render.gameObject;
			}
		}
		return null;
	}

	override public bool isComplete()
	{
		return GameObject.Find("TecTreeView1(Clone)") !=null;
	}
}
