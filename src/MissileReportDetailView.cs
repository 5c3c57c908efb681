/*
 * Shows the detail page of a missile fight. The attacker's losses are listed per unit type. The
 * defender's side is one summed city-defence row when the logged-in user is the attacker, and the
 * defender's raw army list otherwise. create instantiates the prefab and initView stores the fight
 * data. The data setter defers refreshView, so the lists and labels are filled shortly after.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MissileReportDetailView : MonoBehaviour {

	private data.MissileFightData _data;
	
	public static MissileReportDetailView create()
	{
		GameObject pre=Resources.Load<GameObject>("ui/mail/MissileReportDetailView");
		GameObject ins=(GameObject) GameObject.Instantiate(pre);
		return ins.GetComponent<MissileReportDetailView>();
	}

	/// <summary>
	/// pre is stored on the PreView component, and assigning data schedules refreshView instead of
	/// drawing at once.
	/// </summary>
	public void initView(data.MissileFightData mVO,GameObject pre=null)
	{
		transform.GetComponent<PreView>().preView=pre;
		this.data=mVO;
	
	}
	
	private data.MissileFightData data
	{
		get{
			return this._data;
		}
		set{
			this._data=value;
			// Cancelling first means several assignments within 0.015 seconds lead to a single
			// refreshView call.
			this.CancelInvoke("refreshView");
			this.Invoke("refreshView",0.015f);
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	private void refreshView()
	{
		this.GetTUI<Text> ("Panel/mask/list/p1/PlayerTroopRender/nameTxt").text = data.attack_result.city_name;
		SimpleVList ary1 = transform.Find ("Panel/mask/list/p1/PlayerTroopRender/armyList").GetComponent<SimpleVList> ();
		List<System.Array> list1 = getMissileList ();
		ary1.dataProvider = DataProviderUtil.getDataProvier (list1);
		LM.setText (this.GetTUI<Text> ("Panel/mask/list/p1/PlayerTroopRender/killArmy/Text"), "com@DestroyTrap", data.defence_building_lose.ToString ());
		LM.setText (this.GetTUI<Text> ("Panel/mask/list/p1/PlayerTroopRender/killTrap/Text"), "com@ConsumeShield", data.destory_energy.ToString ());

		this.GetTUI<Text> ("Panel/mask/list/p2/PlayerTroopRender/nameTxt").text = data.defence_result.city_name;
		
		SimpleVList ary2;
		List<System.Array> list2;
		// The attacker sees only the totals for the defender, built by getAttackerSeeDefence; any
		// other viewer gets the defender's army_result entries as they are.
		if (data.attack_result.id == LoginService.Instance.userID) {
			ary2 = transform.Find ("Panel/mask/list/p2/PlayerTroopRender/armyList").GetComponent<SimpleVList> ();
			list2 = getAttackerSeeDefence ();
			ary2.dataProvider = DataProviderUtil.getDataProvier (list2);
		} else {
			ary2 = transform.Find ("Panel/mask/list/p2/PlayerTroopRender/armyList").GetComponent<SimpleVList> ();
			List<data.ArmyResult> list=data.defence_result.user_result.army_result;
			
			ary2.dataProvider = DataProviderUtil.getDataProvier (list);
		}

		this.GetTUI<Text> ("Panel/mask/list/p2/PlayerTroopRender/shieldList/FightResultArmyRender/nameTxt").text = LM.getText ("com@shield");
		this.GetTUI<Text> ("Panel/mask/list/p2/PlayerTroopRender/shieldList/FightResultArmyRender/liveTxt").text = data.energy_left.ToString();
		this.GetTUI<Text> ("Panel/mask/list/p2/PlayerTroopRender/shieldList/FightResultArmyRender/killTxt").text = data.destory_energy.ToString();


	}

	private List<System.Array> getMissileList()
	{
		List<System.Array> list = new List<System.Array> ();
		// One row per attacker army entry: the unit name looked up by its type, and its armylose
		// count as text.
		foreach (data.ArmyResult pVO in data.attack_result.user_result.army_result) {
			string nameString = BattleUnitProxy.instance.getUnitVOByID (pVO.type).name;
			string loseNums=pVO.armylose.ToString();
			
			list.Add (new string[]{nameString,loseNums});
		}
		return list;
	}

	private List<System.Array> getAttackerSeeDefence()
	{
		List<System.Array> list=new List<System.Array>();
		int lefts = 0;
		int loses =0;
		int recovers = 0;
		// Sums every defender entry into one row of label, left and lost. For example, entries
		// with left 5 lose 2 and left 3 lose 1 give left "8" and lost "3"; an empty list gives "0"
		// and "0".
		foreach (data.ArmyResult vo in data.defence_result.user_result.army_result) {
			lefts+=vo.armyleft;
			loses+=vo.armylose;
			recovers+=vo.armyrecover;

		}
		list.Add (new string[]{LM.getText("com@cityDefence"),lefts.ToString(),loses.ToString ()});
		return list;
	}

	public void closeBtn()
	{
		GameObject.Destroy(this.gameObject);
	}

	void OnDestroy()
	{
		
	}
	
}
