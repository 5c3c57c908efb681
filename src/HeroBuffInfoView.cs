/*
 * Lists the hero's active buffs in four groups. Depending on whether an equipment entry was
 * passed, it also shows either the hero's power, cost and skill or that equipment's name and
 * description. initView sets the back-link on the PreView component and assigns data, whose setter
 * schedules refreshView 0.015 s later. Start does not schedule a refresh, so nothing is drawn
 * until initView runs. refreshView builds the rows with initList, binds each list to its
 * SimpleVList, and then switches between the heroBaseList and detailList panels.
 */
using UnityEngine;

using System.Collections.Generic;
using data;
using UnityEngine.UI;

// 增益
public class HeroBuffInfoView : MonoBehaviour {
	public HeroBuffInfoView(){
	}


	private DBHeroInfo dbHeroInfo;

	public static HeroBuffInfoView create(){
		GameObject prefab = Resources.Load<GameObject> ("ui/heroAndEquipment/HeroBuffInfoView");
		GameObject go = Instantiate(prefab) as GameObject;
		return go.GetComponent<HeroBuffInfoView> ();
	}

	// Use this for initialization
	void Start(){
		GetComponent<PreView>().isBack = true;


	}

	/// <summary>
	/// Passing null for vo still runs the data setter and schedules a refresh, which then selects
	/// the hero-base layout.
	/// </summary>
	public void initView(EquipmentAdvancedVO vo,GameObject preView = null){
		GetComponent<PreView> ().preView = preView;
		data = vo; 
	}

	private EquipmentAdvancedVO _data;

	private EquipmentAdvancedVO data
	{
		get{ 
			return _data;
		}
		set{
			_data=value;
			CancelInvoke ("refreshView");
			Invoke ("refreshView",0.015f);
		}
	}

	void refreshView(){
		dbHeroInfo = LoginService.Instance.loginInfo.home_user_data.hero_info;

		initList ();

		SimpleVList simpleVList1 = transform.Find("Panel/mask/totalList/troopList").GetComponent<SimpleVList>();
		List<System.Array> list1 = getList (1);
		simpleVList1.dataProvider = DataProviderUtil.getDataProvier(list1);

		SimpleVList simpleVList2 = transform.Find("Panel/mask/totalList/totalTroopList").GetComponent<SimpleVList>();
		List<System.Array> list2 = getList (2);
		simpleVList2.dataProvider = DataProviderUtil.getDataProvier(list2);

		SimpleVList simpleVList3 = transform.Find("Panel/mask/totalList/economicList").GetComponent<SimpleVList>();
		List<System.Array> list3 = getList (3);
		simpleVList3.dataProvider = DataProviderUtil.getDataProvier(list3);
		
		SimpleVList simpleVList4 = transform.Find("Panel/mask/totalList/heroList").GetComponent<SimpleVList>();
		List<System.Array> list4 = getList(4);
		simpleVList4.dataProvider = DataProviderUtil.getDataProvier(list4);

		// With no equipment entry, the view shows the hero's power, and the cost and skill text
		// come from the start-hero table looked up by hero_id.
		if (this.data == null) {
			LM.setText (this.GetTUI<Text> ("Panel/title/Text"), "com@heroBuff");
			LM.setText (this.GetTUI<Text> ("Panel/Text"), "com@heroPower", dbHeroInfo.hero_power.ToString ());

			transform.Find ("Panel/mask/totalList/heroBaseList").gameObject.SetActive( true );

			this.GetTText("Panel/mask/totalList/heroBaseList/buLvRender_1/levelTxt").text = HeroDataProxy.instance.getHeroVOByid (LoginService.Instance.loginInfo.home_user_data.hero_info.hero_id).cost.ToString ();
			this.GetTText("Panel/mask/totalList/heroBaseList/buLvRender_2/levelTxt").text = HeroDataProxy.instance.getHeroVOByid (LoginService.Instance.loginInfo.home_user_data.hero_info.hero_id).skillNameAndValue;

			transform.Find ("Panel/mask/totalList/detailList").gameObject.SetActive( false );
		} else {
			this.GetTUI<Text> ("Panel/title/Text").text = data.pEquipmentVO.strName;

			LM.setText (this.GetTUI<Text> ("Panel/Text"), "com@euipmentBuffInfoHint");

			transform.Find ("Panel/mask/totalList/detailList").gameObject.SetActive( true );

			this.GetTUI<Text> ("Panel/mask/totalList/detailList/Text").text = data.pEquipmentVO.strDesc;

			transform.Find ("Panel/mask/totalList/heroBaseList").gameObject.SetActive( false );

		}



	}

	/// <summary>
	/// Maps funcType 1 to 4 onto the four list fields; any other value returns null.
	/// </summary>
	private List<System.Array> getList(int funcType){
		if (funcType == 1) {
			return listType1;
		} else if (funcType == 2) {
			return listType2;
		} else if (funcType == 3) {
			return listType3;
		} else if (funcType == 4) {
			return listType4;
		}
		return null;
	}

	private List<System.Array> listType1 = new List<System.Array>();
	private List<System.Array> listType2 = new List<System.Array>();
	private List<System.Array> listType3 = new List<System.Array>();
	private List<System.Array> listType4 = new List<System.Array>();


	/// <summary>
	/// Turns each buff in the login data into a two-string row of description and value. Percent
	/// values are divided by 100, so a value of 250 shows as "2.5%"; other values are shown as they
	/// are.
	/// </summary>
	private void initList () {

		foreach (BufStatusInfo bsInfo in LoginService.Instance.loginInfo.home_user_data.hero_change_info.buf_list) {

				FucDescVO funcDesc = new FucDescVO ();
				string[] strs = new string[2];

				// Buffs with func 0 or below are skipped silently; an id with no FucDescVO is
				// logged and skipped.
				if (bsInfo.func <= 0) {
					continue;
				} else {
					funcDesc = FucDescConf.instance.getFucDescVOByID (bsInfo.func);
					if (funcDesc == null) {
						DebugUtil.LogError("bsInfo.func : "+bsInfo.func);
						continue;
					}
					strs [0] = funcDesc.GetReplaceDesc (bsInfo.value, bsInfo.func_param, true);
					if (funcDesc.isPercent) {
						strs [1] = bsInfo.value / 100f + "%";
					} else {
						strs [1] = bsInfo.value + "";
					}
				}

				// BASEHEROADDITION goes to list 1 (troopList), EXPEDITION or HEROJOINWAR to list
				// 2, NORMAL to list 3 and TALENT to list 4; rows of any other type are dropped.
				if (funcDesc.type == (int)AddBuffType.BASEHEROADDITION) {
					listType1.Add (strs);
				} else if (funcDesc.type == (int)AddBuffType.EXPEDITIONADDITION || funcDesc.type == (int)AddBuffType.HEROJOINWARADDITION) {
					listType2.Add (strs);
				} else if (funcDesc.type == (int)AddBuffType.NORMALADDITION) {
					listType3.Add (strs);
				} else if (funcDesc.type == (int)AddBuffType.TALENT) {
					listType4.Add (strs);
				}
		}

	}


	public void closeBtn(){
		Destroy (this.gameObject);
	}


}
