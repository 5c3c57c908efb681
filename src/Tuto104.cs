/*
 * Inside the open tech tree view, highlights the render whose TecTreeRender type is 199, and
 * completes when the research confirmation view appears. It skips children without an ARender and
 * returns null while the tree view is closed.
 */
using UnityEngine;

public class Tuto104 : ATuto {

	override protected GameObject getHighLightObject()
	{
		GameObject chooseYanjiuObj = GameObject.Find ("TecTreeView1(Clone)");//UnityEngine.GameObject
		if (chooseYanjiuObj==null) {
			return null;
		}
		Transform container = chooseYanjiuObj.transform.Find ("mask/list/renders");//UnityEngine.Transform  //container::UnityEngine.Transform
		for (int i = 0, count = container.childCount; i < count; ++i)
		{
			ARender render = container.GetChild(i).GetComponent<ARender>();
			if (render == null)
			{
				continue;
			}
			if (render.GetComponent<TecTreeRender>().type == 199)
			{
				return render.gameObject;
			}
		}
		return null;
	}

	override public bool isComplete()
	{
		return GameObject.Find("ConfirmResearchView(Clone)") !=null;
	}
}
