/*
 * Keeps the client's cached in-city monster state in step with attack results and answers queries
 * on it. A lazily built singleton listens for socket messages. When an attack reply arrives, it
 * updates the cleared positions and the live monster list held in LoginService's login data,
 * applies any awards and raises events that views can react to. reqAtkMonster sends the request
 * whose reply returns through onSeverMsg. getIsDone, getDataByPos and getGroupUnlocked read the
 * same cached lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class CityMonsterService : TEventDispatcher
{
	private static CityMonsterService _instance;
	/// <summary>
	/// The socket subscription happens only if SocketWrapper already exists when the singleton is
	/// first built, and nothing here tries it again later.
	/// </summary>
	public CityMonsterService()
	{
		if (SocketWrapper.hasInstance)
		{		
			SocketWrapper.Instance.OnSeverMsg += onSeverMsg;
		}
	}

	public static CityMonsterService instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new CityMonsterService();
			}
			return _instance;
		}
	}

	public static bool  hasInstance(){
		return _instance == null?false:true;
	}

	private void onSeverMsg(data.CsInfo info)
	{		
		switch (info.cmd)
		{			
            case data.CmdID.RspMonsterInsideAttack:
			{
				// Only a reply with result 0 touches the cache; any other result is dropped
				// without raising an event.
				if(info.result==0)
				{
					data.InsideMonster monster_inside = info.ext_info1.rsp_monster_inside_attack.inside_monster_info;
                    // Listeners get the raw response before the cache below changes, so during
                    // this event the login data still holds the state from before the attack.
                    dispatchEvent(ON_FIGHT_CITY_MONSTER,info.ext_info1.rsp_monster_inside_attack);
                    var  list = LoginService.Instance.loginInfo.home_user_data.building_info.inside_monster_info.clear_pos;
                    // A position is recorded as cleared only once, and only when the reply reports
                    // no HP left.
                    if (list.IndexOf(monster_inside.pos ) == -1 && monster_inside.left_hp<=0) {
                        list.Add(monster_inside.pos);
                    }
                    var inLife = LoginService.Instance.loginInfo.home_user_data.building_info.inside_monster_info.inside_monster_list.Find(p=> p.pos==monster_inside.pos);
                    if (inLife != null)
                    {
                        DebugUtil.Log(" *************************************************************************************************************  monster life " + inLife.left_hp+"---"+monster_inside.left_hp);
                    }
                    else 
                    {
                        DebugUtil.Log(" *************************************************************************************************************  monster life " + monster_inside.left_hp);
                    }
                    // Merges the reply into the live list by position. An unknown monster that is
                    // alive is added, a known one that is dead is removed, and a known one that is
                    // alive replaces the old entry at the same index. An unknown monster that is
                    // dead changes nothing.
                    if (inLife == null)
                    {
                        if (monster_inside.left_hp > 0)
                        {                         
                            LoginService.Instance.loginInfo.home_user_data.building_info.inside_monster_info.inside_monster_list.Add(monster_inside);
                        }
                    }
                    else if (monster_inside.left_hp <= 0)
                    {
                        LoginService.Instance.loginInfo.home_user_data.building_info.inside_monster_info.inside_monster_list.Remove(inLife);
                    }
                    else 
                    {
                        var index = LoginService.Instance.loginInfo.home_user_data.building_info.inside_monster_info.inside_monster_list.IndexOf(inLife);
                        LoginService.Instance.loginInfo.home_user_data.building_info.inside_monster_info.inside_monster_list[index] = monster_inside;
                    }
                    // Kill awards are applied at once, but the popup clean-up and the award view
                    // wait for DelayCall with 5.5. The closure captures info and reads the award
                    // list when it fires. ON_KILL_CITY_MONSTER is raised right away, before that
                    // view appears.
                    if (info.ext_info1.rsp_monster_inside_attack.kill_award != null && info.ext_info1.rsp_monster_inside_attack.kill_award.Count>0)
                    {
                        new HandleAwardListCommand().excute(info.ext_info1.rsp_monster_inside_attack.kill_award);
                        DelayCall.call((p)=> {
                            new DestroyAllPopupViewsCommand().excute(null);
                            ShowMonsterAwardListView.Create().InitView(LM.getText("com@chargeMonsterWin"), info.ext_info1.rsp_monster_inside_attack.kill_award);
                        },5.5f);

                        dispatchEvent(ON_KILL_CITY_MONSTER);
                    }
                    // Attack awards only need to be non-null here. An empty list is still applied,
                    // and then showAwardHint returns without showing anything.
                    if (info.ext_info1.rsp_monster_inside_attack.attack_award != null)
                    {
                        new HandleAwardListCommand().excute(info.ext_info1.rsp_monster_inside_attack.attack_award);
                        DelayCall.call(p => {
                            showAwardHint(info.ext_info1.rsp_monster_inside_attack.attack_award);
                        },   5);
                    }
					dispatchEvent(ON_CITY_MONSTER_UPDATE, monster_inside);					
				}
				break;
			}			
		}
	}
    /// <summary>
    /// Joins each award's description with " | " and shows the result through a localised template.
    /// For three awards A, B and C, the argument is "A | B | C". Null or empty input shows no hint.
    /// </summary>
    private void showAwardHint(List<data.AwardInfo> arr)
    {
        if (arr == null || arr.Count <= 0)
        {
            return;
        }
        string txt = string.Empty;
        for (var i = 0; i < arr.Count; i++)
        {
            AwardVO vo = new AwardVO(arr[i]);
            txt += vo.awardDesc;
            if (i < arr.Count - 1)
            {
                txt += " | ";
            }
        }
        txt = LM.getText("com@youGetAwardByMF", txt);
        GameHint.show(txt, TResources.loadSprite("icon/other/mf"));
    }
	public const string ON_FIGHT_CITY_MONSTER = "ON_FIGHT_CITY_MONSTER";
	public const string ON_CITY_MONSTER_UPDATE = "ON_CITY_MONSTER_UPDATE";
    public const string ON_KILL_CITY_MONSTER = "ON_KILL_CITY_MONSTER";
    public const string ON_NEW_ZONE_UNLOCKED = "ON_NEW_ZONE_UNLOCKED";

    /// <summary>
    /// Builds and sends the attack on the monster at pos and returns whatever SendData returns; the
    /// outcome arrives later in onSeverMsg. A null troops list leaves army_desc empty, because the
    /// loop condition checks for it.
    /// </summary>
    public uint reqAtkMonster(List<data.ArmyDesc>troops, int heroTroopDex, int  hero_id, int pos)
    {
        data.CmdReqMonsterInsideAttack reqCmd = new data.CmdReqMonsterInsideAttack();
        reqCmd.army_info = new data.ArmyInfo();
        for (var i = 0; troops != null && i < troops.Count; i++)
        {
            reqCmd.army_info.army_desc.Add(troops[i]);
        }
        reqCmd.army_info.hero_id = hero_id;
        reqCmd.army_info.hero_army = heroTroopDex;
        reqCmd.step = TutoManager.currentTutoID;
        reqCmd.pos = pos;
        data.CsInfo info = new data.CsInfo();
        info.cmd = data.CmdID.ReqMonsterInsideAttack;
        info.ext_info1 = new data.CsExtInfo1();
        info.ext_info1.req_monster_inside_attack = reqCmd;
        return SocketWrapper.Instance.SendData(info);
    }

    public bool getIsDone(int  pos)
    {
        if (LoginService.Instance.loginInfo ==null)
        {
            return false;
        }
        if (LoginService.Instance.loginInfo.home_user_data.building_info.inside_monster_info==null)
        {
            return false;
        }
        return LoginService.Instance.loginInfo.home_user_data.building_info.inside_monster_info.clear_pos.IndexOf(pos)!=-1;
    }

    public data.InsideMonster getDataByPos(int pos)
    {
        if (LoginService.Instance.loginInfo == null)
        {
            return null;
        }
        if (LoginService.Instance.loginInfo.home_user_data.building_info.inside_monster_info == null)
        {
            return null;
        }
        return LoginService.Instance.loginInfo.home_user_data.building_info.inside_monster_info.inside_monster_list.Find(p=> p.pos==pos);
    }

    public bool getGroupUnlocked(int @group)
    {
        if (LoginService.Instance.loginInfo.home_user_data.building_info.inside_monster_info == null)
        {
            LoginService.Instance.loginInfo.home_user_data.building_info.inside_monster_info=new data.InsideMosterData();
        }
        var doneList = LoginService.Instance.loginInfo.home_user_data.building_info.inside_monster_info.clear_pos;
        var list = CityMonsterProxy.instance.getListByGroup(@group-1);
        if (list.Count==0)
        {
            return true;
        }
        for (int i = list.Count, j = 0; j < i; j++)
        {
            if (doneList.IndexOf(list[j].pos)==-1)
            {
                return false;
            }
        }
        return true;
    }
}
