/*
 * Lists the other union members as leader candidates in two passes. The first refreshView, with
 * usiList null, asks AllianceCreateAndJoinService for simple info on every member except the
 * current user. onGetUserInfo accepts only the reply whose transDex matches that request. Setting
 * usiList then schedules a second refreshView that builds the rows. The view closes on
 * AL_LEADER_CHANGE, and OnDestroy removes both listeners.
 */
using UnityEngine;
using System.Collections.Generic;
using data;
using UnityEngine.UI;

public class ALChangeLeaderView : MonoBehaviour
{
    private List<data.UserSimpleInfo> _usiList = null;
    private uint _transDex;//请求时间戳-返回验证

    public ALChangeLeaderView()
    {
        
    }

    public static ALChangeLeaderView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/alliance/alliancemanage/ALChangeLeaderView");
        GameObject thisGo = Instantiate(prefab) as GameObject;
        return thisGo.GetComponent<ALChangeLeaderView>();
    }

    void Start()
    {
        LM.setText(this.GetTText("ViewTopUI/nameTxt"), "com@Authority_06");

        ALManageService.instance.addEventListener("AL_LEADER_CHANGE", leaderChange);
        CancelInvoke("refreshView");
        this.Invoke("refreshView", 0.015f);
    }
    /// <summary>
    /// Setting the list reschedules refreshView, which is how the reply becomes rows.
    /// </summary>
    private List<data.UserSimpleInfo> usiList
    {
        get { return _usiList; }
        set
        {
            _usiList = value;
            CancelInvoke("refreshView");
            this.Invoke("refreshView", 0.015f);
        }
    }

    private void refreshView()
    {
        if (usiList == null)
        {
            List<int> useridList = new List<int>(); ;//需要获取的usr列表
            int userid = LoginService.Instance.userID;
            // For example, members 5, 9 and 12 with the user as 9 request info for 5 and 12.
            foreach (data.DBUnionUser dbUser in LoginService.Instance.loginInfo.union_data.user_list)
            {
                if (dbUser.user_id == userid)
                    continue;//去除自己
                useridList.Add(dbUser.user_id);
            }

            AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO", onGetUserInfo);
            _transDex = AllianceCreateAndJoinService.instance.reqUserSimpleInfo(useridList);
        }
        else {
            List<System.Array> datas = new List<System.Array>();
            List<data.DBUnionUser> dbUserInfoList = LoginService.Instance.loginInfo.union_data.user_list;//老的库表对象,存储等级

            for (int i = 0; i < usiList.Count; i++)
            {
                // Row layout read by ALChangeLeaderRender and ALChangeLeaderAlertView: name,
                // picture id, uin, level.
                string[] player = new string[4];
                player[0] = usiList[i].name;
                player[1] = usiList[i].user_pic.ToString();
                player[2] = usiList[i].uin.ToString();
                // The level comes from union_data.user_list, matched by uin against user_id;
                // without a match, player[3] stays null.
                foreach (data.DBUnionUser dbUser in dbUserInfoList)
                {
                    if (usiList[i].uin == dbUser.user_id)
                    {
                        player[3] = dbUser.user_level + "";
                        break;
                    }
                }

                datas.Add(player);
            }

            
            SimpleVList list = transform.Find("Panel/mask/menberList").GetComponent<SimpleVList>();
            list.dataProvider = DataProviderUtil.getDataProvier<System.Array>(datas);
        }

        

    }
    
    //返回数据
    private void onGetUserInfo(TEvent e)
    {
        // A reply for another request carries a different transDex and is ignored, leaving the
        // listener in place.
        if (e.transDex != _transDex)
        {
            return;
        }

        // Assigning through the property triggers the second refresh; the listener is then dropped
        // because only one reply is needed.
        usiList = e.data as List<data.UserSimpleInfo>;
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", onGetUserInfo);
    }

    private void leaderChange(TEvent e)
    {
        Destroy(gameObject);
    }

    private void OnDestroy()
    {
        ALManageService.instance.removeEventListener("AL_LEADER_CHANGE", leaderChange);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", onGetUserInfo);
    }
}
