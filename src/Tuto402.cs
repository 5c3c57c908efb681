/*
 * Highlights the monster nearest to the player on the world map. getHighLightObject turns off the
 * world's MouseListener and gathers every map entry that has a monster node. It sorts them by
 * squared distance, then instantiates a TileDelegate prefab at the nearest one's world position as
 * the first highlight and remembers that tile. Update then looks for the BattleObjectMonster at
 * that tile and moves the highlight onto it. With no monsters, forceQuit ends the step. onComplete
 * restores input and OnDestroy removes the TileDelegate instance.
 */
using System.Collections.Generic;
using UnityEngine;

//怪物闪烁
public class Tuto402 : ATuto
{
    GameObject _globalWorld;
    /// <summary>
    /// Tile of the chosen monster. It is non-null only while Update still has to find the matching
    /// world object.
    /// </summary>
    data.Position _targetPos;
    /// <summary>
    /// Set when no monster exists, so that isComplete can finish the step without a click.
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
            if (vo.monsterNode != null)
            {
                list.Add(vo);
            }
        }
        // Orders by squared distance from userPosition, nearest first. With the user at (10,10), a
        // monster at (12,11) scores 4+1=5 and one at (7,10) scores 9, so (12,11) comes first.
        // Equal scores compare as 0.
        list.Sort((p1, p2) =>
        {
            float p1Score = ((LoginService.Instance.userPosition.x - p1.monsterNode.position.x) * (LoginService.Instance.userPosition.x - p1.monsterNode.position.x) + (LoginService.Instance.userPosition.y - p1.monsterNode.position.y) * (LoginService.Instance.userPosition.y - p1.monsterNode.position.y));
            float p2Score = ((LoginService.Instance.userPosition.x - p2.monsterNode.position.x) * (LoginService.Instance.userPosition.x - p2.monsterNode.position.x) + (LoginService.Instance.userPosition.y - p2.monsterNode.position.y) * (LoginService.Instance.userPosition.y - p2.monsterNode.position.y));
            if (p1Score < p2Score)
            {
                return -1;
            }
            else if (p1Score > p2Score)
            {
                return 1;
            }

            return 0;
        });

        if (list.Count > 0)
        {
            Vector3 worldPos = BattleMapUtil.getWorldPos(list[0].monsterNode.position);
            _targetPos = list[0].monsterNode.position;

            // The TileDelegate instance sits at the tile's world position, so the highlight has a
            // target before the monster object itself is found.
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

    protected override void Update()
    {
        base.Update();

        // After the monster has been matched, _targetPos is null and the scan stops running.
        if (_targetPos == null)
        {
            return;
        }

        GameObject globalWorld = getGlobalWorld();
        if (globalWorld == null)
        {
            return;
        }

        BattleObjectMonster[] battleMapObjectList = globalWorld.GetComponentsInChildren<BattleObjectMonster>();
        int count = battleMapObjectList.Length;
        for (int i = 0; i < count; i++)
        {
            if (battleMapObjectList[i].data != null && PositionUtil.isPositionTheSame(battleMapObjectList[i].data.position, _targetPos))
            {
                // Retargets both the highlight and the follow rectangle to the real monster
                // object. Clearing _targetPos stops later Update calls from searching again.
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

        // The TileDelegate instance is not parented to anything here, so it has to be destroyed
        // explicitly along with the step.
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
