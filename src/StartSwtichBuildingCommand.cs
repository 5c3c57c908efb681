/*
 * Recolours buildings once a building is picked for moving, and marks where it may go. The
 * selected instance flashes blue. Idle movable buildings in the same inside/outside zone flash
 * green. Other idle buildings get a red effect with spdRatio 0. If the selected building is not in
 * the scene, the moving flag is cleared and nothing else happens. Otherwise indicators appear on
 * every empty area in the same zone that has no fake building or monster, except the area the
 * selected building stands on.
 */
using System;
using UnityEngine;

public class StartSwtichBuildingCommand : ACommand
{
	public StartSwtichBuildingCommand()
	{}
	
	public override void excute(System.Object param = null)
	{
		//先找出所有的building
		GameObject[] objs = GameObject.FindGameObjectsWithTag("building");
		
		int max = objs.Length;
		
		// Set only when a tagged building's instance matches the selection in BuildingSession.
		BaseBuilding target = null;
		
		for(int i = 0;i < max;i++)
		{
			GameObject bo = objs[i] as GameObject;
			BaseBuilding bb = bo.GetComponent<BaseBuilding>();
			if(bb != null)
			{
				if(bo.GetComponent<FlashEffect>() != null)
				{
					GameObject.Destroy(bo.GetComponent<FlashEffect>());
				}
				
				//选中的建筑显示蓝色
				if(bb.data.baseInfo.inst == BuildingSession.instance.selectedBuildingVO.baseInfo.inst) 
				{
					//选中的建筑
					FlashEffect fe = bo.AddComponent<FlashEffect>();
					fe.destColor =  Color.blue;
					target = bb;
				}
				else if(bb.buildingArea.isOutside == BuildingSession.instance.selectedBuildingVO.advancedVO.isOutside
				        &&  bb.data.baseInfo.status == 0 
				        &&  bb.data.advancedVO.canMove
				        )//同一个区域的空闲建筑
				{
					FlashEffect fe = bo.AddComponent<FlashEffect>();
					fe.destColor =  Color.green;
				}
				else if(bb.data.baseInfo.status == 0)//非同一区域且不能移动的其他建筑
				{
					FlashEffect fe = bo.AddComponent<FlashEffect>();
					fe.destColor =  Color.red;
					fe.spdRatio = 0;
				}
			}
		}
		
		//如果选中的target是空的，那么就退出
		if(target == null) 
		{
			// No matching building means there is nothing to move, so the session leaves moving
			// mode.
			BuildingSession.instance.isMovingBuilding = false;
			return;
		}
		
		objs = GameObject.FindGameObjectsWithTag("buildingArea");
		
		max = objs.Length;

		for(int j = 0;j < max;j++)
		{
			GameObject go = objs[j] as GameObject;
			
			//必须同一区域才能显示
			if(go.GetComponent<BuildingArea>().isOutside != BuildingSession.instance.selectedBuildingVO.advancedVO.isOutside
			   )
			{
				continue;
			}
			
			// An area with any building on it is skipped, whether or not that building can move.
			if(go.GetComponent<BuildingArea>().building != null && !go.GetComponent<BuildingArea>().building.data.advancedVO.canMove)
			{
				continue;
			}
			
			if(go.GetComponent<BuildingArea>().building != null)
			{
				continue;
			}
			
			if(go.GetComponent<BuildingArea>().haveFakeBuilding)
			{
				continue;
			}
			
			if(go.GetComponent<BuildingArea>().haveMonster)
			{
				continue;
			}
			
			// The building's own area is left without an indicator, since it is where the building
			// already stands.
			if(target.buildingArea != go.GetComponent<BuildingArea>())
			{
				go.GetComponent<BuildingArea>().showIndicator = true;
			}
		}
	}
}
