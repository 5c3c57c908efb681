/*
 * Renders one player's side of a battle result. Units whose type is in a fixed id list go to the
 * trap list and all others to the army list. Kill and destroyed-defence counts are shown with the
 * player's name, or the localized "you" text for the current user.
 */
using System;
using System.Collections.Generic;
using data;
using UnityEngine.UI;
using UnityEngine;
using Object = UnityEngine.Object;

public class PlayerTroopRender : ARender
{

    List<int> list = new List<int>();
    public PlayerTroopRender()
    {
    }

    protected override void refreshView()
    {
        // The ids are appended again on each refreshView. IndexOf only tests membership, so
        // repeated entries do not change how units are split.
        list.Add(6);
        list.Add(7);
        list.Add(8);
        list.Add(16);
        list.Add(17);
        list.Add(18);
        list.Add(26);
        list.Add(27);
        list.Add(28);
        list.Add(36);
        list.Add(37);
        list.Add(38);
        var a = this.data as data.UserArmyResult;

        this.GetTText("nameTxt").text = this.playerName;
        this.GetTUI<SimpleVList>("armyList").dataProvider = DataProviderUtil.getDataProvier(a.army_result.FindAll(p => list.IndexOf(p.type) == -1));

        // The trap list is shown only when isAttack is 0.
        transform.Find("trapList").gameObject.SetActive(a.isAttack==0);
		this.GetTUI<SimpleVList>("trapList").dataProvider = DataProviderUtil.getDataProvier(a.army_result.FindAll(p => list.IndexOf(p.type) != -1));
        transform.Find("killArmy/Text").GetComponent<Text>().text = LM.getText("com@playerKillArmy", this.playerName, a.kill_army_num);
        transform.Find("killTrap/Text").GetComponent<Text>().text = LM.getText("com@playerKillTrap", this.playerName, a.destory_defence_num);

        // killTrap's visibility is set twice. The later line, based on destory_defence_num > 0,
        // decides the final state.
        transform.Find("killTrap").gameObject.SetActive(a.isAttack == 1);

        transform.Find("killArmy").gameObject.SetActive(a.kill_army_num > 0);
        transform.Find("killTrap").gameObject.SetActive(a.destory_defence_num > 0);
    }

    protected string playerName
    {
        get
        {
            var vo = data as data.UserArmyResult;
            if(vo == null || vo.uin == LoginService.Instance.userID)
                return LM.getText("com@you");
            return vo.user_name;
        }
    }
}
