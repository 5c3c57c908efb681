/*
 * Marks, for the player, which buildings can be picked for moving. Every tagged building that has
 * a BaseBuilding first loses its old FlashEffect. Idle movable buildings (status 0, canMove) then
 * flash gray, and idle buildings that cannot move get a red effect with spdRatio 0. Buildings at
 * other statuses get no effect.
 */
using System;
using UnityEngine;

public class StartChooseBuildingCommand : ACommand
{
	public StartChooseBuildingCommand()
	{}

	public override void excute(System.Object param = null)
	{
		//先找出所有的building
		GameObject[] objs = GameObject.FindGameObjectsWithTag("building");
		
		//让可成为目标的building闪烁起来
		for(int i=0,max=objs.Length;i<max;i++)
		{
			GameObject target = objs[i] as GameObject;
			BaseBuilding bBase = target.GetComponent<BaseBuilding>();
			
			if(bBase != null)
			{
				// Clears the highlight from an earlier run, so repeated calls do not stack
				// effects.
				if(target.GetComponent<FlashEffect>() != null)
				{
					GameObject.Destroy(target.GetComponent<FlashEffect>());
				}
				// Buildings without data, or at a status other than 0, get no highlight.
				if(bBase.data != null 
				   && bBase.data.advancedVO.canMove 
				   && bBase.data.baseInfo.status == 0
				   )//能移动的建筑
				{
					FlashEffect fe = target.AddComponent<FlashEffect>();
					fe.destColor =  Color.gray;
				}
				else if(bBase.data != null && bBase.data.baseInfo.status == 0)
				{
					FlashEffect fe = target.AddComponent<FlashEffect>();
					fe.destColor =  Color.red;
					
					if(target.GetComponent<FlashEffect>() != null)
					{
						target.GetComponent<FlashEffect>().spdRatio = 0;
					}
				}			
			}
		}
	}
}
