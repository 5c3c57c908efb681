/*
 * Gathers the player's troop movements into one list and pushes it to subscribers. Start registers
 * onChange for out-army, source-army and mass events. Each event, and each forceUpdate call,
 * rebuilds the list and raises onUpdate with a new List instance.
 */
using data;
using System.Collections.Generic;
using UnityEngine;

public class SCStatusListener : MonoBehaviour
{

    public delegate void OnUpdateDelegate(List<object> res);

    /// <summary>
    /// The public onUpdate only forwards add and remove to this private event, so only this class
    /// can raise it.
    /// </summary>
    private event OnUpdateDelegate _onUpdate;

    public event OnUpdateDelegate onUpdate
    {
        add
        {
            _onUpdate += value;
        }
        remove
        {
            _onUpdate -= value;
        }
    }
    // Use this for initialization
    void Start()
    {
        BattleService.Instance.addEventListener("ON_MY_OUT_ARMY_CHANGE", onChange);
        BattleService.Instance.addEventListener("ON_MY_SOURCE_ARMY_CHANGE", onChange);
        MassService.instance.addEventListener("ON_MASS_UPDATE", onChange);
    }

    /// <summary>
    /// Passes null because onChange ignores its event argument.
    /// </summary>
    public void forceUpdate()
    {
        onChange(null);
    }

    private void onChange(TEvent e)
    {
       combineDataProvider();
    }

    private List<object> getOutArmyList()
    {
        // Out armies whose show_info.type is 7 are left out. Union attacks come in separately
        // through getMassList.
        var arr = LoginService.Instance.loginInfo.home_user_data.army_info.out_army.FindAll(p =>  p.show_info.type != 7);
        return DataProviderUtil.getDataProvier(arr);
    }

    private List<object> getSourceArmyList()
    {
        var resArr = LoginService.Instance.loginInfo.home_user_data.army_info.source_army.FindAll(p => 
        {
            // Only source armies of types 3, 4 and 5 are kept.
            if (p.army_info.show_info.type == 3 || p.army_info.show_info.type == 4 || p.army_info.show_info.type == 5)
            {
                return true;
            }
            return false;
        });
        var arr = DataProviderUtil.getDataProvier(resArr);
        return arr;
    }

    private List<object> getMassList()
    {
        // Without union data this returns an empty list, not null, so AddRange in
        // combineDataProvider still works.
        if (LoginService.Instance.loginInfo.union_data == null)
        {
            return new List<object>();
        }
        var arr = DataProviderUtil.getDataProvier(LoginService.Instance.loginInfo.union_data.union_attack_list);
        return arr;
    }



    /// <summary>
    /// The order is mass entries, then out armies, then source armies. Every getter reads
    /// LoginService loginInfo, so login data must be present. Nothing is raised when there are no
    /// subscribers.
    /// </summary>
    private void combineDataProvider()
    {
        var arr = new List<object>();
        var oArr = getOutArmyList();
        var sArr = getSourceArmyList();
        var mArr = getMassList();
        arr.AddRange(mArr);
        arr.AddRange(oArr);
        arr.AddRange(sArr);
        if (_onUpdate != null)
        {
            _onUpdate(arr);
        }
    }

    /// <summary>
    /// Listeners are removed only from services that still report an instance.
    /// </summary>
    void OnDestroy()
    {
        if (BattleService.hasInstance())
        {
            BattleService.Instance.removeEventListener("ON_MY_OUT_ARMY_CHANGE", onChange);
            BattleService.Instance.removeEventListener("ON_MY_SOURCE_ARMY_CHANGE", onChange);
        }

        if (MassService.hasInstance())
        {
            MassService.instance.removeEventListener("ON_MASS_UPDATE", onChange);
        }
    }
}
