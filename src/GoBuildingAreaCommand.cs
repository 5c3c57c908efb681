/*
 * Moves the camera to an empty building slot where a building of the given type can be placed,
 * then marks the slot with an indicator arrow. The command scans the direct children of the "City"
 * object for BuildingArea components. It keeps slots that have no building, no FakeBuilding child,
 * the same inside/outside setting as the type's config entry, and no monster whose group is still
 * locked. If a requested slot ID fails, it retries with any slot. If no monster-free slot exists,
 * it falls back to the slot with the lowest monster level; otherwise it shows a hint.
 */
using data;
using System;
using System.Collections.Generic;
using UnityEngine;

/**
 * 寻路到建筑空位
 * */
public class GoBuildingAreaCommand 
{
	public GoBuildingAreaCommand()
	{
	}

	/// <summary>
	/// buildingAreaID 0 means any slot. checkMonster skips slots that still hold a monster in the
	/// first pass and enables the monster-level fallback.
	/// </summary>
	public void excute(int buildType, int buildingAreaID, bool checkMonster = true)
	{
		GameObject city = GameObject.Find("City");
		if (city == null)
		{
			return;
		}
        Transform cityTransform = city.transform;
		int childCount = cityTransform.childCount;
		int i;
        // Only the first config entry of this type is used, and only for its isOutside flag; with
        // no entry, nothing happens.
        BuildAdvancedVO vo = BuildConfProxy.instance.getBuildingList().Find(delegate(BuildAdvancedVO p)
        {
            return p.type == buildType;
        });
        if (vo == null)
        {
            return;
        }

		GameObject target = null;
        //查找是否存在指定ID的建筑空位
        for (i = 0; i < childCount; ++i)
        {
            BuildingArea area = cityTransform.GetChild(i).GetComponent<BuildingArea>();
            if (area != null)
            {
                // A nonzero ID limits the pass to that single slot.
                if (buildingAreaID != 0 && area.placeID != buildingAreaID) continue;
                if (area.building != null)
                {
                    continue;
                }

				    if (cityTransform.GetChild(i).Find("FakeBuilding") != null)
				    {
					    continue;
				    }
				
				    if (checkMonster && area.haveMonster) //检查怪
				    {
					    continue;
				    }

                    if (area.isOutside != vo.isOutside) continue;

				    //检查等级和怪物是否过期
				    CityMonsterVO monsterVO = CityMonsterProxy.instance.getMonsterVOByPos(area.placeID);
				    if (monsterVO != null && !CityMonsterService.instance.getGroupUnlocked(monsterVO.group))
				    {
					    continue;
				    }
				
				    target = area.gameObject;
				    break;		
            }
        }
		// A requested slot that is unusable is not a dead end: the search reruns over all slots
		// with checkMonster forced to true.
		if (buildingAreaID != 0 && target == null)
        {
            GoBuildingAreaCommand command = new GoBuildingAreaCommand();
		    command.excute(buildType, 0, true);
		    return;
        }

        // Apart from the monster check, this pass uses the same filters as the first. After a
        // failed first pass with ID 0, every candidate here therefore has a monster.
        if (checkMonster && target == null)
		{
			List<BuildingArea> list = new List<BuildingArea>();
			for (i = 0; i < childCount; ++i)
			{
				BuildingArea area = cityTransform.GetChild(i).GetComponent<BuildingArea>();
				if (area != null)
				{
					if (area.building != null)
					{
						continue;
					}
					
					if (cityTransform.GetChild(i).Find("FakeBuilding") != null)
					{
						continue;
					}
					
					if (area.isOutside != vo.isOutside) continue;
					
					//检查等级和怪物是否过期
					CityMonsterVO monsterVO = CityMonsterProxy.instance.getMonsterVOByPos(area.placeID);
					if (monsterVO != null && !CityMonsterService.instance.getGroupUnlocked(monsterVO.group))
					{
						continue;
					}
					
					list.Add(area);
					
				}
			}
			// Sorts ascending by monster level (1 when p1 is higher, -1 when lower, 0 when equal).
			// With levels 5, 2 and 8, the level-2 slot becomes list[0].
			list.Sort(delegate(BuildingArea p1, BuildingArea p2)
			          {
							return getMonsterLevel(p1) >= getMonsterLevel(p2) ? 
								(getMonsterLevel(p1) <= getMonsterLevel(p2)  ? 0 : 1) 
								: -1;
						});
			if (list.Count > 0)
			{
				target = list[0].gameObject;
			}
		}
		if (target != null)
		{
			// Static handoff of the wanted type, set before the camera starts moving.
			ChooseBuildingView.targetBuildingType = buildType;
			Camera.main.GetComponent<MoveToBuilding>().moveToTarget(target, 12, delegate()
				{
					var arrow = BuildIndicator.create();
					arrow.target = target;
				});
			Camera.main.GetComponent<MoveToBuilding>().canInterruputByUser = true;
			return;
		}
		else
		{
			GameHint.show(LM.getText("com@canNotFindQuestBuild"));
		}
	}

	/// <summary>
	/// Returns 0 for a slot without a monster or without a monster record for its position.
	/// </summary>
	private int getMonsterLevel(BuildingArea a)
	{
		if (!a.haveMonster)
		{
			return 0;
		}
		CityMonsterVO monsterVO = CityMonsterProxy.instance.getMonsterVOByPos(a.placeID);
		if (monsterVO == null)
		{
			return 0;
		}
		MonsterVO monster = MonsterProxy.instance.getMonsterVOByID(monsterVO.monsterID);
		return monster.level;
	}
}
