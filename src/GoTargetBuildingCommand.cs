/*
 * Navigates the city camera to an existing building of a given type and level, and marks it with
 * an indicator arrow. GoTargetBuildingCommand looks for a built, non-upgrading match and falls
 * back to a FakeBuilding placeholder of that type. If neither is found, it shows a hint with the
 * building's icon. GoTargetBuildingOrAreaCommand accepts any building of the type at or below the
 * level and picks the highest one. It then tries a placeholder, and finally hands off to
 * GoBuildingAreaCommand to find an empty slot instead. Both commands scan only the direct children
 * of the "City" object.
 */
using UnityEngine;
using System.Collections.Generic;
using data;

/**
 * 寻路到指定建筑
 * */
public class GoTargetBuildingCommand 
{
	public GoTargetBuildingCommand()
	{
	}

	/// <summary>
	/// buildLevel 0 accepts any level. A nonzero value needs an exact match with advancedVO.level.
	/// </summary>
	public void excute(int buildType, int buildLevel)
	{
		GameObject city = GameObject.Find("City");
		if (city == null)
		{
			return;
		}
        Transform cityTransform = city.transform;
		int childCount = cityTransform.childCount;
		 
		GameObject target = null;
		int i;
		for (i = 0; i < childCount; ++i)
		{
			BuildingArea area = cityTransform.GetChild(i).GetComponent<BuildingArea>();
			if (area != null && area.building != null)
			{
				if (area.building.data == null) continue;
				if (area.building.data.advancedVO.type != buildType) continue;
				// Buildings that are upgrading are never chosen.
				if (area.building.data.baseInfo.status == (int)BUILD_STATUS.BUILD_STATUS_UPGRADE) continue;
				if (buildLevel == 0)
				{
					target = area.gameObject;
					break;
				}
				else if (buildLevel != 0 && buildLevel == area.building.data.advancedVO.level)
				{
					target = area.gameObject;
					break;
				}
			}
		}
		if (target == null)
		{
			for (i = 0; i < childCount; ++i)
			{
				BuildingArea area = cityTransform.GetChild(i).GetComponent<BuildingArea>();
				if (area != null && area.transform.Find("FakeBuilding") != null)
				{
					FakeBuilding fb = area.transform.Find("FakeBuilding").GetComponent<FakeBuilding>();
					// Placeholders are only accepted when no level was requested.
					if (fb.data.type == buildType && buildLevel == 0)
					{
						target = area.gameObject;
						break;
					}
				}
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
			return;
		}
		else
		{
            // The hint icon comes from the config entry at the requested level, or level 1 when
            // none was given. Without such an entry, a text-only hint is shown.
            int lv = buildLevel > 0 ? buildLevel : 1;
            var buildingVO = BuildConfProxy.instance.getBuildingList().Find((BuildAdvancedVO p) =>
            {
                return p.type == buildType && p.level == lv;
            });
            if (buildingVO != null)
            {
                GameHint.show(LM.getText("com@canNotFindQuestBuild"), TResources.loadSprite(buildingVO.icon, "png"));
            }
            else
            {
			    GameHint.show(LM.getText("com@canNotFindQuestBuild"));
            }
		}
	}
}

/**
 * 寻路到指定建筑或建筑空位，建筑空位取得的是最高等级的建筑的旁边
 * */
public class GoTargetBuildingOrAreaCommand
{
    public GoTargetBuildingOrAreaCommand()
    {
    }

    /// <summary>
    /// buildingAreaID is only passed on to GoBuildingAreaCommand when no building or placeholder is
    /// found. That call runs with its default checkMonster of true.
    /// </summary>
    public void excute(int buildType, int buildLevel, int buildingAreaID = 0)
    {
        GameObject city = GameObject.Find("City");
		if (city == null)
		{
			return;
		}
        Transform cityTransform = city.transform;
		int childCount = cityTransform.childCount;
        GameObject target = null;
		int i;
        List<BuildingArea> list = new List<BuildingArea>();
		for (i = 0; i < childCount; ++i)
		{
			BuildingArea area = cityTransform.GetChild(i).GetComponent<BuildingArea>();
            if (area != null && area.building != null)
			{
				if (area.building.data == null) continue;
                if (area.building.data.advancedVO.type != buildType) continue;
                // Keeps buildings at or below buildLevel; with buildLevel 0, only level-0 entries
                // qualify. No upgrade-status filter applies here.
                if (area.building.data.advancedVO.level <= buildLevel)
                {
                    list.Add(area);
                }
			}
		}
        list.Sort(delegate(BuildingArea p1, BuildingArea p2)
        {
            // Sorts ascending by buildLevel minus baseInfo.level, which puts the highest level
            // first. For buildLevel 5 and levels 3 and 4, the differences are 2 and 1, so the
            // level-4 building becomes list[0].
            return buildLevel - (p1.building.data.baseInfo.level) >= buildLevel - (p2.building.data.baseInfo.level) ?
                (buildLevel - (p1.building.data.baseInfo.level) <= buildLevel - (p2.building.data.baseInfo.level) ? 0 : 1)
                : -1;
        });
        if (list.Count > 0)
        {
            target = list[0].gameObject;
        }
		if (target == null)
		{
			for (i = 0; i < childCount; ++i)
			{
				BuildingArea area = cityTransform.GetChild(i).GetComponent<BuildingArea>();
				if (area != null && area.transform.Find("FakeBuilding") != null)
				{
					FakeBuilding fb = area.transform.Find("FakeBuilding").GetComponent<FakeBuilding>();
					// Unlike GoTargetBuildingCommand, a placeholder matches here whatever the
					// requested level.
					if (fb.data.type == buildType)
					{
						target = area.gameObject;
						break;
					}
				}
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
        else
        {
            GoBuildingAreaCommand command = new GoBuildingAreaCommand();
            command.excute(buildType, buildingAreaID);
        }
    }
}
