/*
 * Picks a resource tile on the world map and highlights it, in the same way as the monster step.
 * getHighLightObject turns off input and collects every map entry with sourceInfo. It ranks them
 * with a score, spawns a TileDelegate prefab instance at the winner and remembers its tile. Update
 * then swaps the highlight to the BattleObjectSource at that tile. With no resources, forceQuit
 * ends the step. onComplete restores the MouseListener and OnDestroy removes the TileDelegate
 * instance.
 */
using System.Collections.Generic;
using UnityEngine;

//资源闪烁
public class Tuto403 : ATuto
{
    GameObject _globalWorld;
    /// <summary>
    /// Tile of the chosen resource. It is cleared once Update has found the matching world object.
    /// </summary>
    data.Position _targetPos;
    /// <summary>
    /// Set when the map has no resource entries, so that isComplete can end the step.
    /// </summary>
    bool forceQuit;
    GameObject objDelegate;

    protected override void initData()
    {
        base.initData();

        _vo.needClickInfoView = true;
    }

    GameObject getGlobalWorld()
    {
        if (_globalWorld == null)
        {
            _globalWorld = GameObject.FindGameObjectWithTag("GlobalWorld");
        }

        return _globalWorld;
    }

    protected override GameObject getHighLightObject()
    {
        GameObject globalWorld = getGlobalWorld();
        if (globalWorld == null)
        {
            return null;
        }
        globalWorld.GetComponent<MouseListener>().enabled = false;

        List<BattleMapInfoVO> list = new List<BattleMapInfoVO>();
        var mapInfo = BattleService.Instance.mapInfoDic;
        foreach (var key in mapInfo.Keys)
        {
            BattleMapInfoVO vo = mapInfo[key];
            if (vo.sourceInfo != null)
            {
                list.Add(vo);
            }
        }

        // A higher score sorts first. The nearer tile gains 1, a source with id 0 gains 100, and
        // the tile with fewer occupied neighbours gains 10. Example: p1 has id 0, is farther and
        // has 3 neighbours; p2 has id 5, is nearer and has 1 neighbour. Then p1 scores 100 and p2
        // scores 1+10=11, so p1 comes first. The id-0 bonus outweighs both other criteria
        // combined, and fewer neighbours outweighs nearness.
        list.Sort((p1, p2) =>
        {
            int p1Score = 0;
            int p2Score = 0;

            // Squared distances are compared without a square root, which keeps the same order.
            float p1Distance = ((LoginService.Instance.userPosition.x - p1.sourceInfo.position.x) * (LoginService.Instance.userPosition.x - p1.sourceInfo.position.x) + (LoginService.Instance.userPosition.y - p1.sourceInfo.position.y) * (LoginService.Instance.userPosition.y - p1.sourceInfo.position.y));
            float p2Distance = ((LoginService.Instance.userPosition.x - p2.sourceInfo.position.x) * (LoginService.Instance.userPosition.x - p2.sourceInfo.position.x) + (LoginService.Instance.userPosition.y - p2.sourceInfo.position.y) * (LoginService.Instance.userPosition.y - p2.sourceInfo.position.y));
            if (p1Distance < p2Distance)
            {
                p1Score++;
            }
            else if (p1Distance > p2Distance)
            {
                p2Score++;
            }

            if (p1.sourceInfo.id == 0)
            {
                p1Score += 100;
            }
            if (p2.sourceInfo.id == 0)
            {
                p2Score += 100;
            }

            // getSurroundStuffNum is evaluated for both tiles on every comparison the sort makes.
            int p1Num = getSurroundStuffNum(p1.sourceInfo.position);
            int p2Num = getSurroundStuffNum(p2.sourceInfo.position);
            if (p1Num < p2Num)
            {
                p1Score += 10;
            }
            else if (p1Num > p2Num)
            {
                p2Score += 10;
            }

            // The return values are reversed compared with the monster step, so that higher scores
            // come first.
            if (p1Score > p2Score)
            {
                return -1;
            }
            else if (p1Score < p2Score)
            {
                return 1;
            }

            return 0;
        });

        if (list.Count > 0)
        {
            Vector3 worldPos = BattleMapUtil.getWorldPos(list[0].sourceInfo.position);
            _targetPos = list[0].sourceInfo.position;

            GameObject prefab = Resources.Load<GameObject>("battle/TileDelegate");
            objDelegate = GameObject.Instantiate(prefab) as GameObject;
            objDelegate.transform.position = worldPos;
            return objDelegate;
        }
        else
        {
            forceQuit = true;
            return null;
        }
    }

    /// <summary>
    /// Counts how many of the eight surrounding tiles have an entry in mapInfoDic. A null position
    /// counts as 0.
    /// </summary>
    int getSurroundStuffNum(data.Position p)
    {
        if (p == null)
        {
            return 0;
        }
        string delimiter = "_";
        string[] posArr = new string[8];
        // Keys take the form k_x_y. For k=2, x=5, y=7, the eight keys run from "2_4_6" to "2_6_8",
        // skipping the centre tile "2_5_7".
        posArr[0] = p.k + delimiter + (p.x - 1) + delimiter + (p.y - 1);
        posArr[1] = p.k + delimiter + (p.x) + delimiter + (p.y - 1);
        posArr[2] = p.k + delimiter + (p.x + 1) + delimiter + (p.y - 1);
        posArr[3] = p.k + delimiter + (p.x - 1) + delimiter + (p.y);
        posArr[4] = p.k + delimiter + (p.x + 1) + delimiter + (p.y);
        posArr[5] = p.k + delimiter + (p.x - 1) + delimiter + (p.y + 1);
        posArr[6] = p.k + delimiter + (p.x) + delimiter + (p.y + 1);
        posArr[7] = p.k + delimiter + (p.x + 1) + delimiter + (p.y + 1);

        int num = 0;
        int count = posArr.Length;
        var mapInfoDic = BattleService.Instance.mapInfoDic;
        for (int i = 0; i < count; i++)
        {
            if (mapInfoDic.ContainsKey(posArr[i]))
            {
                num++;
            }
        }

        return num;
    }
    protected override void Update()
    {
        base.Update();

        // The scan runs only until the source object at the remembered tile has been found.
        if (_targetPos == null)
        {
            return;
        }

        GameObject globalWorld = getGlobalWorld();
        if (globalWorld == null)
        {
            return;
        }

        BattleObjectSource[] battleMapObjectList = globalWorld.GetComponentsInChildren<BattleObjectSource>();
        int count = battleMapObjectList.Length;
        for (int i = 0; i < count; i++)
        {
            if (battleMapObjectList[i].data != null && PositionUtil.isPositionTheSame(battleMapObjectList[i].data.position, _targetPos))
            {
                // The highlight and the follow rectangle both move to the real resource object,
                // and clearing _targetPos ends the search.
                _hightLightTarget = _followRect.target = battleMapObjectList[i].gameObject;
                _targetPos = null;
            }
        }
    }

    public override void onComplete()
    {
        GameObject globalWorld = getGlobalWorld();
        if (globalWorld == null)
        {
            return;
        }
        globalWorld.GetComponent<MouseListener>().enabled = true;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        if (objDelegate != null)
        {
            GameObject.Destroy(objDelegate);
        }
    }

    public override bool isComplete()
    {
        return _infoViewClicked || forceQuit;
	}
}
