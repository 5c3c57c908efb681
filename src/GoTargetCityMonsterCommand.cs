/*
 * Moves the city camera to the building slot whose placeID equals the given index, but only while
 * that slot still has a monster. An indicator arrow is then placed on it. If no such slot exists,
 * nothing happens and no hint is shown.
 */
using UnityEngine;

public class GoTargetCityMonsterCommand
{
	public GoTargetCityMonsterCommand()
	{
	}
	
	public void excute(int index)
	{
		GameObject city = GameObject.Find("City");
		if (city == null)
		{
			return;
		}
		 Transform cityTransform = city.transform;
		int childCount = cityTransform.childCount;
		 
		GameObject target = null;
		for (int i = 0; i < childCount; ++i)
		{
			BuildingArea area = cityTransform.GetChild(i).GetComponent<BuildingArea>();
			if (area != null)
			{
				if (area.placeID != index) continue;
				if (!area.haveMonster) continue;
				// The loop does not break, so if several children match, the last one wins.
				target = area.gameObject;
			}
		}
		if (target != null)
		{
			Camera.main.GetComponent<MoveToBuilding>().moveToTarget(target, 12, delegate()
				                                                        {
				var arrow = BuildIndicator.create();
				arrow.target = target;
			});
			Camera.main.GetComponent<MoveToBuilding>().canInterruputByUser = true;
		}
	}
}
