/*
 * Closes all popups, then highlights the city building with advanced id 21, and completes when the
 * academy view opens.
 */
using UnityEngine;

public class Tuto102 : ATuto {

	override protected void initData()
	{
		base.initData();

		// Clears the zoom-in flag after base.initData so that the base setting does not apply to
		// this step.
		_needZoomIn = false;
	}


	override protected Rect getRectOffset()
	{

		// Offset for the highlight rect; the width and height terms are -1.35 and -0.5.
		return new Rect(0.7f,0,0-1.35f,0-0.5f);
	}
	override protected GameObject getHighLightObject()
	{
		GameObject cityObj = GameObject.Find ("City");   //cityObj://UnityEngine.GameObject
		if (cityObj==null) {
			return null;
		}
		Transform container = cityObj.transform;
		// Walks the children of City and returns the first BuildingArea whose building data has
		// advanced id 21.
		for (int i = 0, count = container.childCount; i < count; ++i)
		{
			BuildingArea render = container.GetChild(i).GetComponent<BuildingArea>();
			if (render !=null && render.building !=null && render.building.data!=null && render.building.data.advancedVO.id ==21)
			{
				return render.gameObject;
			}
		}    
		return null;
	}

	override public bool isComplete()
	{
		return GameObject.Find("AcademyView(Clone)") !=null;
	}

	override protected void onStart()
	{
		new DestroyAllPopupViewsCommand().excute();
	}
}
