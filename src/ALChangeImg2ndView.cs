/*
 * Emblem picker that fills a SimpleVList with the ids 1 to 12 and hands the chosen id to
 * ALChangeImg3rdView. The static selected is shared with ALChangeImg2ndRender. refreshView seeds
 * it from union_pic (1000 when 0) before assigning the list, cells overwrite it on click, and
 * ONBtn reads it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ALChangeImg2ndView : MonoBehaviour
{
    /// <summary>
    /// Static, so the value outlives this view and is seen by every instance and by every list
    /// cell.
    /// </summary>
    public static int selected = 0;


    public ALChangeImg2ndView()
    {
        
    }

    public static ALChangeImg2ndView create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/alliance/alliancemanage/ALChangeImg2ndView");
        GameObject thisGo = Instantiate(prefab) as GameObject;
        return thisGo.GetComponent<ALChangeImg2ndView>();
    }

    void Start()
    {
        LM.setText(this.GetTText("ViewTopUI/nameTxt"), "com@Authority_14");

        CancelInvoke("refreshView");
        this.Invoke("refreshView", 0.015f);
    }

    private void refreshView()
    {

        if (LoginService.Instance.loginInfo.union_data.union_pic != 0)
        {
            selected = LoginService.Instance.loginInfo.union_data.union_pic;
        }
        else
        {
            selected = 1000;
        }

        SimpleVList list = transform.Find("mask/list").GetComponent<SimpleVList>();

        List<int> idList = picIDList();
        list.dataProvider = DataProviderUtil.getDataProvier<int>(idList);
    }

    private List<int> picIDList()
    {
        List<int> idList = new List<int>();

        for (int i = 1; i <= 12; i++)
        {
            idList.Add(i);
        }

        return idList;
    }

    public void ONBtn()
    {
        ALChangeImg3rdView view = ALChangeImg3rdView.create();
        view.GetComponent<PreView>().preView = this.gameObject;
        // Setting id on the new view schedules its refreshView with the chosen emblem.
        view.id = selected;
        
    }
}
