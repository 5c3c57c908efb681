/*
 * Inside the military factories view, highlights the render whose BattleUnitVO id is 1, and
 * completes when the battle unit select view opens. Renders without an ARender or without a
 * BattleUnitVO are skipped.
 */
using UnityEngine;

public class Tuto25 : ATuto {

	private int _waitFor30Frame=0;//等30帧  等军工厂完整的打开后才显示
	override protected GameObject getHighLightObject()
	{

		GameObject areaObj = GameObject.Find ("MilitaryFactoriesView(Clone)");   
		if (areaObj==null) {
			return null;
		}
		// The counter grows only on calls that find the view, and this class never resets it.
		// Calls with values 0 to 29 return null, and from the 31st such call the search runs every
		// time.
		if (_waitFor30Frame++ < 30) {   //等待30帧,保证界面完全打开
			return null;
		}
		Transform container = areaObj.transform.Find("LayOut/Mask/List");
		for (int i = 0, count = container.childCount; i < count; ++i)
		{
			ARender render = container.GetChild(i).GetComponent<ARender>();
			if (render == null)
			{
				continue;
			}
			BattleUnitVO vo = render.data as BattleUnitVO;
			if(vo != null)
			{
				if (vo.id == 1)
				{
					return render.gameObject;
				}
			}
		
		}
		return null;
	}
	
	override  public bool isComplete()
	{
		return GameObject.Find("BattleUnitSelectView(Clone)") !=null;
	}
}
