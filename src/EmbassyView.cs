/*
 * Shows the friendly reinforcement troops held in the player's login data. create loads and
 * instantiates the prefab. A dirty flag is set on Start and whenever the battle service raises the
 * alliance help army change event, and Update consumes that flag to rebuild the list. Each row
 * pairs a sender's uin with one soldier type and its count, and the rows are summed into a total.
 * sendBack asks the alliance service to return every sender's troops in one request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using data;

/**
 * 大使馆视图类 
 */ 
public class EmbassyView : MonoBehaviour
{
    //设置全局 BuildingVO 变量
    public BuildingVO data;
        
    /** 
     * static方法，用来创建EmbassyView视图 
     */
    public static EmbassyView create()
    {
       	GameObject go = Resources.Load<GameObject>("ui/building/alliance/EmbassyView");
				GameObject root = (GameObject)Instantiate(go);
        return root.GetComponent<EmbassyView>();
    }

    /// <summary>
    /// Dirty flag: Start and the change event set it and refreshView clears it, so several events
    /// in one frame cause only one rebuild.
    /// </summary>
    private bool _invalidate;
    // Use this for initialization
    void Start()
    {
        _invalidate = true;
        transform.Find("BuildingHeadView").GetComponent<BuildingHeadView>().data = data;
        BattleService.Instance.addEventListener("ON_ALLIANCE_HELP_ARMY_CHANGE", onHelpArmyChange);
    }

    void OnDestroy()
    {
        // Unregisters the handler added in Start, so the service stops calling into this view
        // after it is destroyed.
        BattleService.Instance.removeEventListener("ON_ALLIANCE_HELP_ARMY_CHANGE", onHelpArmyChange);
    }

    void onHelpArmyChange(TEvent e)
    {
        _invalidate = true;
    }

    void Update()
    {
        if (_invalidate) refreshView();
    }

    /**
     * 刷新视图的内容区域
     */
    void refreshView()
    {
        _invalidate = false;

        List<FriendArmyDescVO> temp = new List<FriendArmyDescVO>();
        List<DBFriendArmyInfo> army = LoginService.Instance.loginInfo.home_user_data.friend_army.friend_army;
        int len = army.Count;
        int totalNum = 0;
        for (int i = 0; i < len; i++)
        {
            DBFriendArmyInfo item = army[i];
            // A sender adds one row per soldier type. For example, 100 of type 1 and 50 of type 2
            // give two rows and add 150 to the total.
            item.army_list.ForEach((p) => {
                FriendArmyDescVO vo = new FriendArmyDescVO();
                vo.uin = item.uin;
                vo.troopID = p.soldier_type;
                vo.troopNum = p.soldier_num;
                temp.Add(vo);

                totalNum += p.soldier_num;
            });
        }

        this.GetTUI<SimpleVList>("mask/list").dataProvider = DataProviderUtil.getDataProvier(temp);
        // The empty placeholder shows only when no sender has any soldier entry.
        transform.Find("noReinforce").gameObject.SetActive(temp.Count <= 0);
        this.GetTText("total/numTxt").text = LM.getText("CommonInfoView@Text_TroopALLNum", totalNum.ToString());
    }

    //send troops back
    public void sendBack()
    {
        List<int> arr = new List<int>();
        List<DBFriendArmyInfo> army = LoginService.Instance.loginInfo.home_user_data.friend_army.friend_army;
        // Collects the uin of every listed sender, including one with an empty army list.
        army.ForEach((p) => {
            arr.Add(p.uin);
        });
        uint msgid = AllianceCreateAndJoinService.instance.reqSendBackReinforce(arr);
        ButtonLoading.show(msgid, this.GetTButton("btns/sendBackBtn"), null);
    }

    public void moreInfo()
    {
        CommonInfoView.Create(BuildingSession.instance.selectedBuildingVO);
    }
}
