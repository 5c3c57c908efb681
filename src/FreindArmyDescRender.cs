/*
 * List row for one reinforcement entry. It shows the troop name, the count, and the sender's name
 * when user info is found. sendBack returns only this sender's troops.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;

public class FreindArmyDescRender : ARender
{
    protected override void refreshView()
    {
        FriendArmyDescVO vo = data as FriendArmyDescVO;

        UserSimpleInfo temp = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(vo.uin, true);

        this.GetTText("troopNameTxt").text = BattleUnitProxy.instance.getUnitVOByID(vo.troopID).name;
        this.GetTText("numTxt").text = vo.troopNum.ToString();
        if (temp != null)
        {
			this.GetTText("nameTxt").text = temp.name;
        }

        // The background is on for rows 0, 2 and 4 and off for odd rows, which gives alternating
        // stripes.
        GetComponent<Image>().enabled = renderOrder % 2 == 0;
    }

    public void sendBack()
    {
        FriendArmyDescVO vo = data as FriendArmyDescVO;

        AllianceCreateAndJoinService ser = AllianceCreateAndJoinService.instance;
        List<int> arr = new List<int>();

        arr.Add(vo.uin);
        ser.reqSendBackReinforce(arr);
    }
}
