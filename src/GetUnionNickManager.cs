/*
 * Keeps the battle's union nicknames filled in. Army changes mark the cache stale, and a coroutine
 * running every 2 seconds asks BattleService for the nicks of union ids not yet in unionNickDic.
 * Any number of changes inside one 2-second window collapse into a single request.
 */
using data;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GetUnionNickManager : MonoBehaviour
{
    private bool _invalidate;
    private void Start()
    {
        BattleService.Instance.addEventListener("ON_BATTLE_OBJECT_ARMY_CHANGE", new Action<TEvent>(this.onArmayInfoChange));
        BattleService.Instance.addEventListener("ON_ADD_ARMY_IN_BATTLEFILED", new Action<TEvent>(this.onArmayAdded));
        // Marks the cache stale at once so the first tick requests nicks for armies already
        // present.
        this.onArmayInfoChange(null);
        base.StartCoroutine(this.tick());
    }

    private void OnDestroy()
    {
        // Skips unsubscribing when BattleService no longer exists.
        if (BattleService.hasInstance())
        {
            BattleService.Instance.removeEventListener("ON_BATTLE_OBJECT_ARMY_CHANGE", new Action<TEvent>(this.onArmayInfoChange));
            BattleService.Instance.removeEventListener("ON_ADD_ARMY_IN_BATTLEFILED", new Action<TEvent>(this.onArmayAdded));
        }
    }

    private IEnumerator tick()
    {
        while (true)
        {
            if (this._invalidate)
            {
                this.reqUnionNick();
            }
            yield return new WaitForSeconds(2f);
        }
    }

    private void onArmayInfoChange(TEvent e)
    {
        this._invalidate = true;
    }

    private void onArmayAdded(TEvent e)
    {
        // Drops any nick cached under the added army's id. e.data must be an ArmyShowInfo, or
        // reading id throws.
        ArmyShowInfo armyShowInfo = e.data as ArmyShowInfo;
        Dictionary<int, string> unionNickDic = BattleService.Instance.unionNickDic;
        if (unionNickDic.ContainsKey(armyShowInfo.id))
        {
            unionNickDic.Remove(armyShowInfo.id);
        }
    }

    private void reqUnionNick()
    {
        // Cleared before the request, so a change arriving afterwards triggers another pass on the
        // next tick.
        this._invalidate = false;
        List<ArmyShowInfo> armyInfoList = BattleService.Instance.armyInfoList;
        int count = armyInfoList.Count;
        List<int> list = new List<int>();
        Dictionary<int, string> unionNickDic = BattleService.Instance.unionNickDic;
        for (int i = 0; i < count; i++)
        {
            int union_id = armyInfoList[i].union_id;
            // Zero is skipped as no union, and ids already cached are skipped.
            if (union_id != 0 && !unionNickDic.ContainsKey(union_id))
            {
                list.Add(union_id);
            }
        }
        if (list.Count > 0)
        {
            BattleService.Instance.reqUnionNick(list);
        }
    }
}
