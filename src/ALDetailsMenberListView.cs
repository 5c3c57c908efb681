/*
 * Shows an alliance's members in five lists grouped by member level, from 5 down to 1. Either
 * initView overload assigns union data (DBUnionData or UnionComplexInfo) through a property setter
 * that collects every member's user id, subscribes to ON_GET_USER_SIMPLE_INFO and requests simple
 * info for those ids, keeping the returned transaction index. When the matching reply arrives,
 * onGetUserInfo stores the list, which schedules refreshView shortly after. refreshView picks the
 * member list from whichever source is set and fills each level list through getlist. The listener
 * is removed after the matching reply or when the view is destroyed.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;


public class ALDetailsMenberListView : MonoBehaviour
{
    /// <summary>
    /// Member list of the union source chosen by refreshView; getlist reads it, so it must be set
    /// before getlist runs.
    /// </summary>
    private List<data.DBUnionUser> dbuList;
    private List<int> idList;

    /// <summary>
    /// Transaction index of the last user-info request; replies carrying any other index are
    /// ignored.
    /// </summary>
    private uint _transDex;

    /// <summary>
    /// Loads the prefab from Resources, instantiates it and returns this component from the clone.
    /// </summary>
    public static ALDetailsMenberListView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/alliance/ALDetailsMenberListView");
        GameObject go = Instantiate(prefab) as GameObject;

        return go.GetComponent<ALDetailsMenberListView>();
    }

    public void initView(data.DBUnionData dbud, GameObject preView = null)
    {
        this.GetComponent<PreView>().preView = preView;
        // Assigning through the property is what sends the user-info request.
        this.data = dbud;
    }
    public void initView(data.UnionComplexInfo info, GameObject preView = null)
    {
        this.GetComponent<PreView>().preView = preView;
        ComplexInfo = info;
    }
    private void Start()
    {
        LM.setText(this.GetTText("ViewTopUI/nameTxt"), "AllianceMemberView@nameTxt");
    }
    private List<data.UserSimpleInfo> _userSimpleInfoList;
    /// <summary>
    /// The setter debounces: cancelling any pending call before scheduling refreshView 0.015 s
    /// later means several assignments inside that window cause one refresh.
    /// </summary>
    private List<data.UserSimpleInfo> userSimpleInfoList
    {
        get
        {
            return _userSimpleInfoList;
        }
        set
        {
            _userSimpleInfoList = value;
            CancelInvoke("refreshView");
            Invoke("refreshView", 0.015f);
        }
    }
    private data.DBUnionData _data;

    public data.DBUnionData data
    {
        get
        {
            return _data;
        }
        set
        {
            _data = value;
            // idList is rebuilt on every assignment; for example, members with ids 7 and 9 give a
            // request for [7, 9].
            idList = new List<int>();
            foreach (data.DBUnionUser d in _data.user_list)
            {
                idList.Add(d.user_id);
            }
            // The listener is added before the request is sent, and the index returned by the
            // request is what onGetUserInfo compares against.
            AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO", onGetUserInfo);
            _transDex = AllianceCreateAndJoinService.instance.reqUserSimpleInfo(idList);
        }
    }

    private data.UnionComplexInfo _ComplexInfo;
    public data.UnionComplexInfo ComplexInfo
    {
        get
        {
            return _ComplexInfo;
        }
        set
        {
            _ComplexInfo = value;
            idList = new List<int>();
            foreach (data.DBUnionUser d in _ComplexInfo.user_list)
            {
                idList.Add(d.user_id);
            }

            AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO", onGetUserInfo);
            _transDex = AllianceCreateAndJoinService.instance.reqUserSimpleInfo(idList);
        }
    }

    private void refreshView()
    {
        // data is checked before ComplexInfo, so data wins when both are set; with neither set,
        // nothing is drawn.
        if (data != null)
        {
            dbuList = data.user_list;
        }
        else if (ComplexInfo != null)
        {
            dbuList = ComplexInfo.user_list;
        }
        else
        {
            return;
        }

        SimpleVList aluser5 = transform.Find("mask/totalList/Lv.5List").GetComponent<SimpleVList>();
        List<Array> data5 = getlist(5);
        aluser5.dataProvider = DataProviderUtil.getDataProvier(data5);
        SimpleVList aluser4 = transform.Find("mask/totalList/Lv.4List").GetComponent<SimpleVList>();
        List<Array> data4 = getlist(4);
        aluser4.dataProvider = DataProviderUtil.getDataProvier(data4);

        SimpleVList aluser3 = transform.Find("mask/totalList/Lv.3List").GetComponent<SimpleVList>();
        List<Array> data3 = getlist(3);
        aluser3.dataProvider = DataProviderUtil.getDataProvier(data3);

        SimpleVList aluser2 = transform.Find("mask/totalList/Lv.2List").GetComponent<SimpleVList>();
        List<Array> data2 = getlist(2);
        aluser2.dataProvider = DataProviderUtil.getDataProvier(data2);
        
        SimpleVList aluser1 = transform.Find("mask/totalList/Lv.1List").GetComponent<SimpleVList>();
        List<Array> data1 = getlist(1);
        aluser1.dataProvider = DataProviderUtil.getDataProvier(data1);
    }

    /// <summary>
    /// Builds the rows for one level by taking each member whose user_level equals lv, in dbuList
    /// order, and adding every simple-info entry whose uin equals that member's id. A member with
    /// no matching entry adds no row, and a member with two matching entries adds two rows.
    /// </summary>
    private List<Array> getlist(int lv)
    {

        List<Array> arr = new List<Array>();

        List<data.UserSimpleInfo> templist = new List<data.UserSimpleInfo>();
        foreach (data.DBUnionUser d in dbuList)
        {

            if (d.user_level != lv)
            {
                continue;
            }
            foreach (data.UserSimpleInfo item in userSimpleInfoList)
            {
                if (item.uin == d.user_id)
                {
                    templist.Add(item);
                }
            }
        }
        for (int i = 0; i < templist.Count; i++)
        {
            // Positional fields: 0 name, 1 picture, 2 notice, 3 score, 4 kill, 5 level, 6 uin.
            arr.Add(new String[]
            {
                templist[i].name
                ,templist[i].user_pic.ToString()
                ,templist[i].notice
                ,templist[i].score.ToString()
                ,templist[i].kill.ToString()
                ,lv.ToString()
                ,templist[i].uin.ToString()
            });
        }
        return arr;
    }
    /// <summary>
    /// Stores the list only for the reply to this view's own request, then unsubscribes so that
    /// later broadcasts no longer reach this view.
    /// </summary>
    void onGetUserInfo(TEvent e)
    {
        if (e.transDex != _transDex)
        {
            return;
        }

        userSimpleInfoList = e.data as List<data.UserSimpleInfo>;
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", onGetUserInfo);
    }
    void OnDestroy()
    {
        // Also covers the case where the view closes before the reply arrives.
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", onGetUserInfo);
    }
}
