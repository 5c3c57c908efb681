/*
 * Ends the move selection. It removes FlashEffect and ZoomEffect from every tagged building that
 * has a BaseBuilding, and hides the indicator on every building area. This clears what the start
 * commands set up.
 */
using System;
using UnityEngine;

public class StopSwtichBuildingCommand : ACommand
{
	public StopSwtichBuildingCommand()
	{}
	
	public override void excute(System.Object param = null)
	{
		//先找出所有的building
		GameObject[] objs = GameObject.FindGameObjectsWithTag("building");
		
		int max = objs.Length;
		
		for(int i = 0;i < max;i++)
		{
			GameObject go = objs[i] as GameObject;
			
			if(go.GetComponent<BaseBuilding>() != null)
			{
				if(go.GetComponent<FlashEffect>() != null)
				{
					GameObject.Destroy(go.GetComponent<FlashEffect>());
				}
				
				if(go.GetComponent<ZoomEffect>() != null)
				{
					GameObject.Destroy(go.GetComponent<ZoomEffect>());
				}
			}
		}
		
		// Indicators are hidden on every area, not only those in the selected building's zone.
		objs = GameObject.FindGameObjectsWithTag("buildingArea");
		
		max = objs.Length;
		
		for(int j = 0;j < max;j++)
		{
			GameObject go = objs[j] as GameObject;
			
			if(go.GetComponent<BuildingArea>() != null)
			{
				go.GetComponent<BuildingArea>().showIndicator = false;
			}
		}
	}
}
