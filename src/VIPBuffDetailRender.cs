/*
 * Fills one page of the VIP detail list for the VIPVO in data. When the player's current VIP level
 * is below that page's level, it shows a bottom panel with the points still needed. It always
 * shows the title and a vertical list of only the non-empty buff lines of that level. addVIPPoint
 * opens the VIPQuickView point-item screen over this one.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class VIPBuffDetailRender : ARender {

    public VIPBuffDetailRender()
    {

    }

    protected override void refreshView()
    {
        VIPVO vipItem = data as VIPVO;
        if (LoginService.Instance.loginInfo.home_user_data.vip_info.vip_level < vipItem.level)
        {
            transform.Find("bottom").gameObject.SetActive(true);
            // Points still missing to reach this level, e.g. rankPoint 5000 with 2500 points held
            // gives 2500.
            int needpoint = vipItem.rankPoint - (int)LoginService.Instance.loginInfo.home_user_data.vip_info.points;
            // Up to 1000 the number shows as is; above that it is divided by 1000 and given a k
            // suffix, e.g. 2500 becomes 2.5k.
            string str = needpoint <= 1000 ? needpoint.ToString() : (needpoint / 1000.0f) + "k";
            LM.setText(this.GetTUI<Text>("bottom/TxtPanel/Text"), "com@needVIPPoint",str);
        }
        else
        {
            transform.Find("bottom").gameObject.SetActive(false);
        }
          
        this.GetTUI<Text>("title/Text").text = "VIP " + vipItem.level;

        List<string> buffList = new List<string>();
        List<string> strbufflist = new List<string>();

        buffList.Add(vipItem.strFreebuildtime);
        buffList.Add(vipItem.strResgrowup);
        buffList.Add(vipItem.strshowVIPInchat);
        buffList.Add(vipItem.strVipmission);
        buffList.Add(vipItem.strDailymission);
        buffList.Add(vipItem.strAlliancemission);
        buffList.Add(vipItem.strMarchspeed);
        buffList.Add(vipItem.strForgespeed);
        buffList.Add(vipItem.strAutodaily);
        buffList.Add(vipItem.strAutoalliance);
        buffList.Add(vipItem.strVipaward);
        buffList.Add(vipItem.strArmydam);
        buffList.Add(vipItem.strAttack);
        buffList.Add(vipItem.strDefence);
        buffList.Add(vipItem.strMaxhp);
        buffList.Add(vipItem.strArmycap);
        // VIPVO returns string.Empty for each buff that has no value, so this filter drops the
        // buffs this level does not give.
        foreach(string str in buffList)
        {
            if (str != string.Empty)
            {
                strbufflist.Add(str);
            }
        }

        SimpleVList slist = transform.Find("mask/list").GetComponent<SimpleVList>();
        slist.dataProvider = DataProviderUtil.getDataProvier(strbufflist);

    }

    public void addVIPPoint()
    {
        // Passing the vip_point_item id makes VIPQuickView show its points slider panel, and the
        // scene root is handed over as its preView.
        VIPQuickView.create().initView(ParamConfProxy.instance.GetIntParam("vip_point_item"), this.transform.root.gameObject);
    }
}
