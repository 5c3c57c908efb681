/*
 * Shows army results in up to two scrolling lists: either the attacker and defender user results
 * of a FightData, or a single list that initView builds from bare army results. After create
 * instantiates the prefab, the caller sets data or calls initView before the view's first frame,
 * because Start refreshes only once and only when one of them is set. When both are set, the
 * initView list wins: the first list's title and the whole second list are hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using data;

/// <summary>
/// 
/// 用来显示军队情况
/// 
/// </summary>
public class BattleResultDetailReportView : MonoBehaviour {

    public FightData data;  //攻防数据

    public static BattleResultDetailReportView create() {

        GameObject prefab = Resources.Load<GameObject>("ui/battle/BattleResultDetailReportView");
        GameObject go = Instantiate(prefab) as GameObject;
        return go.GetComponent<BattleResultDetailReportView>();

    }

	// Use this for initialization
	void Start () {
        // Start refreshes when data was set or the view was filled through initView.
        if (data != null || uarList != null) {
            refreshView();
        }
	}

    /// <summary>
    /// Set only by initView; when non-null, refreshView uses it instead of data.
    /// </summary>
    private List<UserArmyResult> uarList;

    /// <summary>
    /// 显示驻军打胜利后的战斗情况
    /// </summary>
    /// <param name="al"></param>
    /// <param name="pre">全屏view耗内存太大，删除，用来显示滚动是否开启滚动用的view</param>
    public void initView(List<ArmyResult> al, GameObject pre = null) {

        transform.GetComponent<PreView>().preView = pre;

        uarList = new List<UserArmyResult>();
        // A single UserArmyResult collects every army result, is marked as the attacker and is
        // labelled with the localized "com@you" text, so the list shows exactly one entry.
        UserArmyResult uar = new UserArmyResult();
        foreach (ArmyResult ar in al) {
            uar.army_result.Add(ar);
        }
        uar.isAttack = 1;
        uar.user_name = LM.getText("com@you");
        uarList.Add(uar);
        
    }
	
    /// <summary>
    /// 刷新界面
    /// </summary>
    void refreshView() {

        if (uarList != null) {
            transform.Find("Panel/mask/list/p1/title").gameObject.SetActive(false);
            transform.Find("Panel/mask/list/p1").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier( uarList );
            transform.Find("Panel/mask/list/p2").gameObject.SetActive(false);
            return;
        }


        LM.setText(this.GetTUI<Text>("Panel/mask/list/p1/title/Text"), "com@attacker");

        transform.Find("Panel/mask/list/p1").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier( data.attack_result.user_result );

        LM.setText(this.GetTUI<Text>("Panel/mask/list/p2/title/Text"), "com@defencer");

        transform.Find("Panel/mask/list/p2").GetComponent<SimpleVList>().dataProvider = DataProviderUtil.getDataProvier( data.defence_result.user_result );
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void close() {
        // 关闭view

        Destroy(gameObject);
    }
}
