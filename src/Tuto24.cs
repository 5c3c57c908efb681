/*
 * Highlights the city building with advanced id 28, and completes when the military factories view
 * opens. The search stops at the first BuildingArea whose building data matches, and getRectOffset
 * shifts the highlight rect by 0.1 on x.
 */
using UnityEngine;

public class Tuto24 : ATuto {

	override protected GameObject getHighLightObject()
	{
		GameObject cityObj = GameObject.Find ("City");   //cityObj://UnityEngine.GameObject
		if (cityObj==null) {
			return null;
		}
		Transform container = cityObj.transform;
		for (int i = 0, count = container.childCount; i < count; ++i)
		{
			BuildingArea render = container.GetChild(i).GetComponent<BuildingArea>();
			if (render !=null && render.building !=null && render.building.data!=null && render.building.data.advancedVO.id ==28)
			{
				return render.gameObject;
			}
		}    
		return null;
	
	}
	
	override  public bool isComplete()
	{
		return GameObject.Find("MilitaryFactoriesView(Clone)") !=null;
	}

	protected override UnityEngine.Rect getRectOffset ()
	{
		return new Rect(0.1f,0,0,0);
	}
}
