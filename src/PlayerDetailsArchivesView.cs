/*
 * Fills two SimpleVLists with HeroDieInfo entries for one user, taken from ArchivesService's lists
 * for 1 and for 0. initView stores the data and user id, and the listData setter schedules
 * refreshView 0.015 s later, which loads both lists.
 */
using data;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerDetailsArchivesView : MonoBehaviour
{
    private int currentUserID;
    public PlayerDetailsArchivesView()
    {
    }

    public static PlayerDetailsArchivesView create()
    {
        GameObject item = Resources.Load<GameObject>("ui/heroAndEquipment/PlayerDetailsArchivesView");
        GameObject obj2 = UnityEngine.Object.Instantiate(item) as GameObject;
        return obj2.GetComponent<PlayerDetailsArchivesView>();
    }

    private void Start()
    {
        LM.setText(TExtensionMethods.GetTText(this, "ViewTopUI/nameTxt"), "com@archives");
    }

    public void initView(List<HeroDieInfo> ld, int uid, GameObject preView = null)
    {
        base.GetComponent<PreView>().preView = preView;
        // The refresh is deferred, so currentUserID, set on the next line, is in place when
        // refreshView reads it.
        this.listData = ld;
        this.currentUserID = uid;
    }

    private List<HeroDieInfo> _listData
    {
        get;
        set;
    }

    public List<HeroDieInfo> listData
    {
        get
        {
            return this._listData;
        }
        set
        {
            this._listData = value;
            // Cancelling first keeps repeated assignments down to a single pending refresh.
            base.CancelInvoke("refreshView");
            base.Invoke("refreshView", 0.015f);
        }
    }

    private void refreshView()
    {
        ArchivesService instance = ArchivesService.instance;
        SimpleVList component = base.transform.Find("mask/list/List1").GetComponent<SimpleVList>();
        // Both lists are fetched from ArchivesService for currentUserID.
        List<HeroDieInfo> list = instance.getDieHeroList(1, this.currentUserID);
        component.dataProvider = DataProviderUtil.getDataProvier<HeroDieInfo>(list);
        SimpleVList list3 = base.transform.Find("mask/list/List2").GetComponent<SimpleVList>();
        List<HeroDieInfo> list4 = instance.getDieHeroList(0, this.currentUserID);
        list3.dataProvider = DataProviderUtil.getDataProvier<HeroDieInfo>(list4);
    }

    private void OnDestroy()
    {
    }
}
