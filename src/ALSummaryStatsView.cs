/*
 * Fills three lists on the alliance summary screen: the members, twenty computed statistics, and
 * the union's positions in the type-1 rankings. initView takes the member list and count data
 * either from the player's own union or from the UnionComplexInfo passed in, builds the statistic
 * rows and asks RankingListService for rank data. Each list setter schedules a short-delayed
 * refresh, so the UI is rebuilt once after a burst of assignments. The rank reply arrives through
 * receiveRankInfo and is turned into name and rank rows using the ranking configs loaded in Start.
 */
using UnityEngine;
using System.Collections.Generic;
using data;

public class ALSummaryStatsView : MonoBehaviour
{
	/// <summary>
	/// Localized names of the twenty statistics, filled in Awake. creatStatsList reads indexes 0 to
	/// 19 in this order, so the two must change together.
	/// </summary>
	private string[] statsNameList;
	public static ALSummaryStatsView create()
	{
		GameObject gameObj= Resources.Load<GameObject>("ui/alliance/ALSummaryStatsView");
		GameObject instantiateObj= Object.Instantiate(gameObj) as GameObject;
		return instantiateObj.GetComponent<ALSummaryStatsView>();
	}

	List<CmdAllianceRankInfo> _rankData;
	List<CmdAllianceRankInfo> rankData
	{
		get
		{
			return _rankData;
		}
		set
		{
			_rankData=value;
			// Setting rankData rebuilds the rank rows through refreshRankListView rather than
			// refreshView, after the same 0.015 s delay.
			CancelInvoke("refreshRankListView");
			Invoke("refreshRankListView", 0.015f);
		}
	}

	void Awake()
	{
		// This listener is removed again in OnDestroy. The matching request is sent from initView
		// through reqRankInfo.
		RankingListService.GetInstance.AddEventListener(RankingListService.ON_GET_SPECIAL_RANKING_LIST_SUCCESS,receiveRankInfo);
		statsNameList = new string[]{LM.getText("com@statsName01")
			, LM.getText("com@statsName02")
			,LM.getText("com@statsName03")
			,LM.getText("com@statsName04")
			, LM.getText("com@statsName05")
			,LM.getText("com@statsName06")
			, LM.getText("com@statsName07")
			, LM.getText("com@statsName08")
			, LM.getText("com@statsName09")
			, LM.getText("com@statsName10")
			, LM.getText("com@statsName11")
			, LM.getText("com@statsName12")
			, LM.getText("com@statsName13")
			, LM.getText("com@statsName14")
			, LM.getText("com@statsName15")
			, LM.getText("com@statsName16")
			, LM.getText("com@statsName17")
			, LM.getText("com@statsName18")
			, LM.getText("com@statsName19")
			, LM.getText("com@statsName20")};
	}

	public void initView( int unionID, int sk = 0, GameObject preView = null, UnionComplexInfo ucInfo = null)
	{
		GetComponent<PreView>().preView = preView;
	
		// The passed ucInfo is used when the player has no union or unionID names another union.
		// Otherwise the member list and counts come from the player's own union data in loginInfo,
		// and ucInfo is ignored.
		if(LoginService.Instance.loginInfo.union_data == null || LoginService.Instance.loginInfo.union_data.union_id != unionID)
		{
			// Both lists are first set to empty lists and then replaced. Each set cancels the
			// pending refreshView, so only the final values get shown.
			dbuuList = new List<DBUnionUser>();
            arrList = new List<System.Array>();
            if (ucInfo == null)
            {
                // A missing ucInfo is replaced by an empty UnionComplexInfo so that the lines
                // below can read its fields.
                ucInfo = new UnionComplexInfo();
                DebugUtil.Log("UnionComplexInfo is null");
            }
 			dbuuList = ucInfo.user_list;
            if (ucInfo.union_count == null)
            {
                // Without count data the rows are built from a fresh UnionCount, so every
                // statistic row still appears.
                arrList = creatStatsList(new UnionCount());
            }
            else {
                arrList = creatStatsList(ucInfo.union_count);
            }
		}
		else
		{
			dbuuList = new List<DBUnionUser>();
			arrList = new List<System.Array>();
            dbuuList = LoginService.Instance.loginInfo.union_data.user_list;
            if (LoginService.Instance.loginInfo.union_data.union_count == null)
            {
                arrList = creatStatsList(new UnionCount());
            }
            else {
                arrList = creatStatsList(LoginService.Instance.loginInfo.union_data.union_count);
            }
		}
		reqRankInfo(unionID, sk);
	}

	List<DBUnionUser> _dbuuList;
	List<DBUnionUser> dbuuList
	{
		get{
			return _dbuuList;
		}
		set{
			_dbuuList = value;
			CancelInvoke("refreshView");
			Invoke("refreshView", 0.015f);		
		}
	}

	List<System.Array> _arrList;
	List<System.Array> arrList
	{
		get{
			return _arrList;
		}
		set{
			_arrList = value;
			CancelInvoke("refreshView");
			Invoke("refreshView", 0.015f);		
		}
	}

	List<System.Array> _rList;
	List<System.Array> rList
	{
		get{
			return _rList;
		}
		set{
			_rList = value;
			CancelInvoke("refreshView");
			Invoke("refreshView", 0.015f);		
		}
	}

	void Start()
	{
		LM.setText(this.GetTText("ViewTopUI/nameTxt"), "com@SummaryStats");
		// Type-1 ranking configs. getRankList looks up each ranking's display name here by
		// matching nID to rank_id.
		ranklistVOList = RankingListConfProxy.GetInstance.GetRankingListVOListByType(1);
	}

	void refreshView()
	{
		// Each list is pushed only if it is already set, so a refresh triggered by one setter
		// leaves a still-null list alone.
		if (dbuuList != null)
		{
			SimpleVList vList = transform.Find("mask/totalList/powerList").GetComponent<SimpleVList>();
			vList.dataProvider = DataProviderUtil.getDataProvier(dbuuList);

		}

		if(arrList != null)
		{
			SimpleVList vList = transform.Find("mask/totalList/statsList").GetComponent<SimpleVList>();
			vList.dataProvider = DataProviderUtil.getDataProvier(arrList);
		}
		if(rList != null)
		{
			SimpleVList vList = transform.Find("mask/totalList/rankList").GetComponent<SimpleVList>();
			vList.dataProvider = DataProviderUtil.getDataProvier(rList);
		}
	}
	void refreshRankListView()
	{
		// Assigning rList also schedules refreshView, which sets this same rankList provider again
		// about 0.015 s later.
		SimpleVList vList = transform.Find("mask/totalList/rankList").GetComponent<SimpleVList>();
		rList = getRankList();
		vList.dataProvider = DataProviderUtil.getDataProvier(rList);
	}

	List<System.Array> getRankList()
	{
		List<System.Array> list = new List<System.Array>();

		// Builds one two-column row per returned ranking: the configured name, then the localized
		// not-in-rank text when alliance_info is empty, otherwise the rank of its first entry.
		foreach (CmdAllianceRankInfo carInfo in rankData)
		{
			if (carInfo.alliance_info.Count <= 0)
			{
                list.Add(new string[]{ranklistVOList.Find(delegate(RankingListVO p){
					return p.nID == carInfo.rank_id;
				}).strName
					, LM.getText("com@notInRank")});
			}
			else
			{ 
                list.Add(new string[]{ranklistVOList.Find(delegate(RankingListVO p){
					return p.nID == carInfo.rank_id;
				}).strName
			, carInfo.alliance_info[0].rank.ToString()});
			}
		}
		return list;
	}


	public List<System.Array> creatStatsList(UnionCount uc)
    {
        List<System.Array> arr = new List<System.Array>();
        // The integer counts are cast to float before dividing. A zero denominator therefore gives
        // Infinity, or NaN when both are zero, instead of an exception, and judgeNaNorInfinity
        // shows those as N/A.
        float kd = (float)uc.kill_num / (float)uc.dead_num;
        float wl = (float)uc.win_num / (float)uc.lose_num;
        float uwl = (float)uc.union_win_num / (float)uc.union_lose_num;
        //1.总霸占时间
        arr.Add(new string[]{statsNameList[0]
			, uc.control_time.ToString()});
        //2.杀敌数
        arr.Add(new string[]{statsNameList[1]
			, uc.kill_num.ToString()});
        //3.死亡数
        arr.Add(new string[]{statsNameList[2]
			, uc.dead_num.ToString()});
        //4.击杀比
        arr.Add(new string[]{statsNameList[3]
			, judgeNaNorInfinity(kd)});
        //5.摧毁数
        arr.Add(new string[]{statsNameList[4]
			, uc.distory_num.ToString()});
        //6.胜利数
        arr.Add(new string[]{statsNameList[5]
			, uc.win_num.ToString()});
        //7.失败数
        arr.Add(new string[]{statsNameList[6]
			, uc.lose_num.ToString()});
        //8.胜负比
        arr.Add(new string[]{statsNameList[7]
			, judgeNaNorInfinity(wl)});
        //9.胜利数（联盟）
        arr.Add(new string[]{statsNameList[8]
			, uc.union_win_num.ToString()});
        //10.失败数（联盟）
        arr.Add(new string[]{statsNameList[9]
			, uc.union_lose_num.ToString()});
        //11.胜负比（联盟）
        arr.Add(new string[]{statsNameList[10]
			, judgeNaNorInfinity(uwl)});
        //12.俘虏数
        arr.Add(new string[]{statsNameList[11]
			, uc.prison_hero_num.ToString()});
        //13.击杀数
        arr.Add(new string[]{statsNameList[12]
			, uc.kill_hero_num.ToString()});
        //14.遣返数
        arr.Add(new string[]{statsNameList[13]
			, uc.escape_hero_num.ToString()});
        //15.损失数
        arr.Add(new string[]{statsNameList[14]
			, uc.lose_hero_num.ToString()});
        //16.帮助次数
        arr.Add(new string[]{statsNameList[15]
			, uc.help_times.ToString()});
        //17.排行礼包领取次数
        arr.Add(new string[]{statsNameList[16]
			, uc.rank_gift_times.ToString()});
        //18.连接源次数
        arr.Add(new string[]{statsNameList[17]
			, uc.connect_source_num.ToString()});
        //19.开箱子次数
        arr.Add(new string[]{statsNameList[18]
			, uc.open_gift_num.ToString()});
        //20.杀怪数
        arr.Add(new string[]{statsNameList[19]
			, uc.kill_monster_num.ToString()});
        // Returns twenty rows, each a two-element string array of name and value, in the order of
        // statsNameList.
        return arr;
    }

	private string judgeNaNorInfinity(float ff)
    {
        // Example: 10 kills and 4 deaths give 2.5, shown as 2.500. 5 kills and 0 deaths give
        // Infinity, and 0 and 0 give NaN; both become 0 and show N/A. A real ratio of 0, such as 0
        // wins and 3 losses, also shows N/A.
        ff = (float.IsInfinity(ff))?0:ff;
        ff = (float.IsNaN(ff))?0:ff;
        if(ff == 0)
        return "N/A";
        else
        return ff.ToString("f3");
    }

	void onGetComplexInfo(TEvent e)
	{
		List<UnionComplexInfo> unionComplexInfo = e.data as List<UnionComplexInfo>;
		dbuuList = new List<DBUnionUser>();
		arrList = new List<System.Array>();
		dbuuList = unionComplexInfo[0].user_list;
		if(unionComplexInfo[0].union_count == null)
		{
			arrList = creatStatsList(new  UnionCount());
		}
		else
		{
			arrList = creatStatsList(unionComplexInfo[0].union_count);
		}
	}

	List<RankingListVO> ranklistVOList;
	/// <summary>
	/// Asks for all type-1 ranking IDs for the given union, passing sk through unchanged.
	/// </summary>
	void reqRankInfo(int cunionID, int sk)
	{
		RankingListService.GetInstance.GetSpecialRankingInfo( sk, cunionID, RankingListConfProxy.GetInstance.GetRankingListIDListByType(1));
	}

	void receiveRankInfo(TEvent e)
	{
		rankData = e.data as List<CmdAllianceRankInfo>;
	}

	void OnDestroy()
	{
		RankingListService.GetInstance.RemoveEventListener(RankingListService.ON_GET_SPECIAL_RANKING_LIST_SUCCESS,receiveRankInfo);
	}
}
