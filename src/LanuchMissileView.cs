/*
 * Builds the missile launch panel aimed at a map city node: it lists the player's tactics units,
 * lets each row choose a count, and sends the chosen missiles to the target. The chosen counts are
 * always read back from the row renderers under "mask/list", so `getMissiles` and `getMissilesNum`
 * recompute from the UI each time and store nothing. A launch session event updates the
 * chosen/total line and the flight time. `data` must be set before `Start` runs, because the
 * flight time reads its position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;

public class LanuchMissileView : MonoBehaviour
{
    /// <summary>
    /// Target city; its position is the launch destination and the end point for flight time and
    /// range checks.
    /// </summary>
    public data.MapCityNode data;
    private Text _numTxt;
    

    public static LanuchMissileView create()
    {
        GameObject uiRes = (GameObject)Resources.Load<GameObject>("ui/battle/LanuchMissileView");
        return (Instantiate(uiRes) as GameObject).GetComponent<LanuchMissileView>();
    }

    void Start()
    {
        List<DefenceInfo> arr = DefenceSystemService.GetInstance.GetTacticsUnitList();
        transform.Find("mask/list").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier(arr);
        // The empty hint shows only when the player has no tactics units at all.
        transform.Find("emptyTxt").gameObject.SetActive(arr.Count <= 0);

        _numTxt = gameObject.GetTText("infoPanel/armyTxt");
        // Paired with the removal in `OnDestroy`; the direct call below fills the labels once
        // before any event arrives.
        LanughMissileSession.GetInstance.addEventListener("ON_MISSILE_NUM_CHANGE", onChange);
        onChange(null);
    }
    private void updateMarchTime()
    {
        float time = flyTime;
        // The tech buff is stored in ten-thousandths, so 1500 becomes 0.15 and is shown below as
        // "15%".
        float buff = CalBuffUtil.getMissileSpeedTecBuff() / 10000f;
        // With nothing chosen there is no slowest unit to time against, so a placeholder is shown
        // instead of a duration.
        if (getMissiles().Count <= 0)
        {
            gameObject.GetTText("Button/timeTxt").text = LM.getText("com@time:", "???");
        }
        else
        {
            gameObject.GetTText("Button/timeTxt").text = LM.getText("com@time:", DateUtil.getTimeStr((int)time));
        }
        gameObject.GetTText("Button/buffTxt").text = LM.getText("com@goodBuff:", (buff * 100) + "%");
    }

    void OnDestroy()
    {
        LanughMissileSession.GetInstance.removeEventListener("ON_MISSILE_NUM_CHANGE", onChange);
    }

    void onChange(TEvent obj)
    {
        int totalNum = 0;
        // Total counts every tactics unit owned, chosen or not, so the label reads like "3/10" for
        // three chosen out of ten.
        DefenceSystemService.GetInstance.GetTacticsUnitList().ForEach(p => totalNum += p.num);
        _numTxt.text = LM.getText("com@count:", getMissilesNum() + "/" + totalNum);

        updateMarchTime();
    }

    float flyTime
    {
        get
        {
            float buff = CalBuffUtil.getMissileSpeedTecBuff() / 10000f;
            // March time from the player's own position to the target, scaled by the speed buff
            // and limited by the slowest chosen unit.
            float fTime = WorldDistance.getRealMarchTime(LoginService.Instance.userPosition, data.position, buff, true, slowestUnitMoveSpeed);
            return fTime;
        }
    }

    public void go()
    {
        // Checks run in order (something chosen, target in range, free corps slot), and the first
        // failure shows its alert and stops the launch.
        List<ArmyDesc> missiles = getMissiles();
        if (missiles.Count <= 0)
        {
            Alert.Show(null, LM.getText("com@chooseAtLeastOneMissile"), null, string.Empty);
            return;
        }

        if (!WorldDistance.canMarch(LoginService.Instance.userPosition, data.position))
        {
            Alert.Show(null, LM.getText("com@toFarToLaunch"), null, string.Empty);
            return;
        }

        // Armies out in the field plus source armies use up corps slots; launching is refused once
        // that sum reaches the buffed maximum.
        if (LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Count + LoginService.Instance.loginInfo.home_user_data.army_info.source_army.Count >= CalBuffUtil.getMaxCorpsNum())
        {
            Alert.Show(null, LM.getText("com@tooMuchCrops"), null, string.Empty);
            return;
        }
        int uin = LoginService.Instance.userID;
        BattleService.Instance.reqLanuchMissile(getMissiles(), uin, LoginService.Instance.userPosition, data.position);
        SoundManager.playSound(GetComponent<TAudioSource>().clip, 0f);
        close();
    }

    public List<ArmyDesc> getMissiles()
    {
        List<ArmyDesc> arr = new List<ArmyDesc>();
        // Rows whose data is not a `DefenceInfo` are skipped, and rows with a count of zero are
        // left out of the result.
        LanuchMissileRender[] renders = transform.Find("mask/list").GetComponentsInChildren<LanuchMissileRender>();
        for (int i = 0; i < renders.Length; i++)
        {
            if (!(renders[i].data is DefenceInfo))
            {
                continue;
            }
            data.ArmyDesc desc = new ArmyDesc();
            desc.soldier_num = renders[i].choosedNum;
            desc.soldier_type = (renders[i].data as DefenceInfo).id;
            if (desc.soldier_num > 0)
            {
                arr.Add(desc);
            }
        }

        return arr;
    }

    /// <summary>
    /// Sorts the chosen units by move speed in ascending order, so index 0 is the slowest; with
    /// nothing chosen it returns 100.
    /// </summary>
    public int slowestUnitMoveSpeed
    {
        get
        {
            List<BattleUnitVO> arr = new List<BattleUnitVO>();
            getMissiles().ForEach(p => arr.Add(BattleUnitProxy.instance.getUnitVOByID(p.soldier_type)));
            arr.Sort((p1, p2) => { return p1.moveSpeed > p2.moveSpeed ? 1 : (p1.moveSpeed < p2.moveSpeed ? -1 : 0); });
            if (arr.Count > 0)
            {
                return arr[0].moveSpeed * 1;
            }
            return 100;
        }
    }
    public int getMissilesNum()
    {
        int num = 0;
        // Unlike `getMissiles`, this sums every row that has any data, whatever its type.
        LanuchMissileRender[] renders = transform.Find("mask/list").GetComponentsInChildren<LanuchMissileRender>();
        for (int i = 0; i < renders.Length; i++)
        {
            if (renders[i].data == null)
            {
                continue;
            }
            num += renders[i].choosedNum;
        }
        return num;
    }

    public void close()
    {
        UnityEngine.Object.Destroy(gameObject);
    }
}
