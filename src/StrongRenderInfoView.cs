/*
 * Shows a detail panel for either the battle summary (resource ID 0) or one of five resources (IDs
 * 1 to 5). Both modes fill shared rows render_1 to render_12 and three lists from login data and
 * several services. Setting buildingRsourceID schedules refreshView, which swaps the header sprite
 * and routes to the battle or resource method. Each method toggles which rows and lists are
 * visible, so both share one prefab layout. buildingType, set by the caller, selects which
 * buildings count toward a resource, and in resource mode a coroutine rewrites the owned amount
 * every second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using data;
using UnityEngine.UI;

public class StrongRenderInfoView : MonoBehaviour
{
		/// <summary>
		/// Header sprites chosen by resource ID: battleSprite for 0, and resNSprite for ID N.
		/// </summary>
		public Sprite battleSprite;
		public Sprite res1Sprite;
		public Sprite res2Sprite;
		public Sprite res3Sprite;
		public Sprite res4Sprite;
		public Sprite res5Sprite;
		
		/// <summary>
		/// Handle to the running stock updater, kept so a later refresh can stop it.
		/// </summary>
		private Coroutine coroutine;
		/// <summary>
		/// Loads the prefab from Resources and returns its component; the caller must then set
		/// buildingRsourceID to trigger the first refresh.
		/// </summary>
		public static StrongRenderInfoView create()
		{
				GameObject prefab =  Resources.Load<GameObject>("ui/building/StrongRenderInfoView");
				GameObject obj = Instantiate(prefab) as GameObject;
				
				return obj.GetComponent<StrongRenderInfoView>();
		}
	public int buildingRsourceID{
		get{
				return _buildingRsourceID;
		}
		set{
				_buildingRsourceID = value;
				
				//在视图为联通之前，添加了无数调用的情况下，
				//为了是每次数据调用后，都会被刷新，加入后视图刷新会推迟一桢
				CancelInvoke("refreshView");
				// Repeated sets within 0.015 seconds cancel the pending call, so only the last ID
				// is drawn, once. The delay also lets properties set right afterwards, such as
				// buildingType, be in place before the refresh reads them.
				Invoke("refreshView",0.015f);
				
		}
	}

		/// <summary>
		/// Found in Start; the refresh methods write both of them, so Start must have run first.
		/// </summary>
		Text cTimeTxt ;
		Image buildHeadImg ;
		int _buildingRsourceID;
		/// <summary>
		/// Type code compared against each building's advancedVO.type when listing contributing
		/// buildings; the battle view leaves it unset.
		/// </summary>
		int _buildingType;
	public int buildingType
	{

			get{
					return _buildingType;
			}
			set{
					_buildingType = value;
			}
	}

		void Start ()
		{
				cTimeTxt = transform.FindChild ("MoreInformation/mask/totalList/list1/render_2/levelTxt").GetComponent<Text> ();
				buildHeadImg = transform.Find ("MoreInformation/mask/totalList/list1/Head/buildHeadImg").GetComponent<Image> ();
		}
		/// <summary>
		/// Loops until stopped; every second it writes the owned amount of the given resource into
		/// cTimeTxt, the render_2 value.
		/// </summary>
		IEnumerator updateProgress (int type)
		{
				while (true) {
						LoginService ls = LoginService.Instance;
						// In the battle view cTimeTxt holds the march count, so an updater still
						// running leaves it alone while the ID is 0.
						if (buildingRsourceID == 0) {
								
						} else {
								cTimeTxt.text = LoginService.Instance.getSourceNum (type).ToString ("N0");
								
						}
						yield return new WaitForSeconds (1);
				}
		}
		void refreshView()
		{
				refreshResourceView(buildingRsourceID);
		}
		public void refreshResourceView (int resID)
		{
				// IDs outside 0 to 5 change nothing, neither sprite nor rows.
				switch (resID) {
						
						
				case 0:
						buildHeadImg.sprite	= battleSprite;
						refreshBattleView ();
						break;
				case 1:
						buildHeadImg.sprite	= res1Sprite;
						refreshResFactoryInfoView (1);
						break;
				case 2:
						buildHeadImg.sprite	= res2Sprite;
						refreshResFactoryInfoView (2);
						break;
				case 3:
						buildHeadImg.sprite	= res3Sprite;
						refreshResFactoryInfoView (3);
						break;
				case 4:
						buildHeadImg.sprite	= res4Sprite;
						refreshResFactoryInfoView (4);
						break;
				case 5:
						buildHeadImg.sprite	= res5Sprite;
						refreshResFactoryInfoView (5);
						break;
				default:
						
						break;
				}
		}
		public void refreshBattleView ()
		{
				// Shows lists 3 and 4 and rows 4, 11 and 12, and hides list 2 and row 10, undoing
				// what the resource view toggles.
				CityCount cityCount = LoginService.Instance.loginInfo.home_user_data.city_count;
				
				//军队状态
				//troop_num
				transform.FindChild ("MoreInformation/mask/totalList/list2").gameObject.SetActive (false);
				transform.FindChild ("MoreInformation/mask/totalList/list3").gameObject.SetActive (true);
				transform.FindChild ("MoreInformation/mask/totalList/list4").gameObject.SetActive (true);
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_4").gameObject.SetActive (true);
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_11").gameObject.SetActive (true);
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_12").gameObject.SetActive (true);
				
				LM.setText (transform.Find ("ViewTopUI/nameTxt").GetComponent<Text> (), "com@battleTxt");
				
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/Head/headTxt/nameTxt").GetComponent<Text> (), "com@battleTxt");
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/Head/headTxt/detailTxt").GetComponent<Text> (), "com@currentBonuses");
				
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_1/buNameTxt").GetComponent<Text> (), "com@troopsNumTxt");

				//累加得到所有兵力数
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_1/levelTxt").GetComponent<Text> ().text = TInstanceWithEventDispatcher<MilitaryTroopService>.GetInstance.GetALLUnitCount().ToString("N0");
				
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_2/buNameTxt").GetComponent<Text> (), "com@marchesTxt");
				// cTimeTxt is render_2's value text, which the resource view uses for the owned
				// amount.
				cTimeTxt.text = CalBuffUtil.getMaxCorpsNum ().ToString ("N0");
				
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_3/buNameTxt").GetComponent<Text> (), "com@preMarchesTxt");
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_3/levelTxt").GetComponent<Text> ().text = CalBuffUtil.getTroopNumByTecAndStrongHold ().ToString ("N0");
				
				//troop_limit
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_4/buNameTxt").GetComponent<Text> (), "com@soldierLimitTxt");
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_4/levelTxt").GetComponent<Text> ().text = CalBuffUtil.getArmyNumPerTroopByTecAndStrongHoldAndVIPAndDataCenter (0).ToString ("N0");
				
				
				//max_load
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_5/buNameTxt").GetComponent<Text> (), "com@loadTxt");
				//重新计算马车载重
		
				//载重=所有兵种的载重*每个兵种的总数
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_5/levelTxt").GetComponent<Text> ().text = calculationTroopLoadNum().ToString("N0");
				
				//upkeep
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_6/buNameTxt").GetComponent<Text> (), "com@upKeepTxt");
				// Upkeep shows a leading minus here, while the resource view for type 4 shows it
				// unsigned.
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_6/levelTxt").GetComponent<Text> ().text = "-" + cityCount.upkeep.ToString ("N0");
				
				//military
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_7/buNameTxt").GetComponent<Text> (), "com@cityDefence");
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_7/levelTxt").GetComponent<Text> ().text = TInstanceWithEventDispatcher<DefenceSystemService>.GetInstance.
					GetALLUnitCount().ToString ("N0");

				//troop_reinforcements
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_8/buNameTxt").GetComponent<Text> (), "com@reinforcements");
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_8/levelTxt").GetComponent<Text> ().text = calculationReinforcementsNum().ToString ("N0");;
				
				//repaired_troop
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_9/buNameTxt").GetComponent<Text> (), "com@woundedSoldier");
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_9/levelTxt").GetComponent<Text> ().text = TInstanceWithEventDispatcher<MilitaryTroopService>.GetInstance.GetALLRepairableUnitCount().ToString("N0");
				
				transform.Find ("MoreInformation/mask/totalList/list1/render_10").gameObject.SetActive (false);
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_11/buNameTxt").GetComponent<Text> (), "com@ultimateWeapon");
				// The weapon row keeps its label but shows an empty value.
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_11/levelTxt").GetComponent<Text> ().text = string.Empty;
				
				
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_12/buNameTxt").GetComponent<Text> (), "com@ultimateShield");
				// Remaining shield seconds are the stored energy minus the seconds since the
				// charge time, times the shield_duration_cost parameter. For example, energy 3600
				// with 100 seconds elapsed at cost 2 gives 3400. Zero or less shows "0".
				int seconds = LoginService.Instance.loginInfo.home_user_data.super_weapon_info.energy_circle.energy - (LoginService.Instance.serverTime - (int)LoginService.Instance.loginInfo.home_user_data.super_weapon_info.energy_circle.energy_charge_time) * SuperWeaponConfProxy.instance.GetIntParam ("shield_duration_cost");
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_12/levelTxt").GetComponent<Text> ().text = seconds > 0 ? DateUtil.getTimeStr (seconds) : "0";
				
				
				
				//后方军队、前方军队显示
				SimpleVList backVList = transform.Find("MoreInformation/mask/totalList/list3").GetComponent<SimpleVList>();
				// List 3 gets the troop list and list 4 the repairable units.
				List<ArmyDesc> backAmcs = TInstanceWithEventDispatcher<MilitaryTroopService>.GetInstance.GetTroopList();
				backVList.dataProvider = DataProviderUtil.getDataProvier(backAmcs);
				
				SimpleVList frontVList = transform.Find("MoreInformation/mask/totalList/list4").GetComponent<SimpleVList>();
				List<ArmyDesc> frontAmcs = TInstanceWithEventDispatcher<MilitaryTroopService>.GetInstance.GetRepairableUnitList();
				frontVList.dataProvider = DataProviderUtil.getDataProvier(frontAmcs);
			
		}
		
		/// <summary>
		/// The one-second stock updater is restarted on each refresh, so it follows the resource
		/// type shown.
		/// </summary>
		public void refreshResFactoryInfoView (int type)
		{
				
				// Stops the previous updater so only one runs, and it tracks the type passed now.
				if (null != coroutine) {
						StopCoroutine (coroutine);
				}
				coroutine = StartCoroutine (updateProgress (type));
				
				LoginService ls = LoginService.Instance;
				CityCount cityCount = LoginService.Instance.loginInfo.home_user_data.city_count;
				
				// Localisation key per resource; type 3, for example, gives "com@ResourceName3".
				string sourceName = "com@ResourceName" + type.ToString ();
				
				LM.setText (transform.Find ("ViewTopUI/nameTxt").GetComponent<Text> (), sourceName);
				
				SimpleVList sourceVList = transform.Find ("MoreInformation/mask/totalList/list2").GetComponent<SimpleVList> ();

				// Contributing buildings are picked by buildingType, not by the resource type
				// passed in.
				List<BuildingVO> allBuildings = getNeedResBuildingList (buildingType);
				
				sourceVList.dataProvider = DataProviderUtil.getDataProvier (allBuildings);
				
				
				transform.FindChild ("MoreInformation/mask/totalList/list2").gameObject.SetActive (true);
				transform.FindChild ("MoreInformation/mask/totalList/list3").gameObject.SetActive (false);
				transform.FindChild ("MoreInformation/mask/totalList/list4").gameObject.SetActive (false);
				
				//1列 5个render
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/Head/headTxt/nameTxt").GetComponent<Text> (), sourceName);
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/Head/headTxt/detailTxt").GetComponent<Text> (), "com@currentBonuses");
				
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_1/buNameTxt").GetComponent<Text> (), "com@totalIncomeTxt");
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_1/levelTxt").GetComponent<Text> ().text = getRecover (type);
				
			
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_2/buNameTxt").GetComponent<Text> (), "com@currentlyOwnsTxt");
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_2/levelTxt").GetComponent<Text> ().text = ls.getSourceNum (type).ToString ("N0");
				
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_3/buNameTxt").GetComponent<Text> (), "com@capacityTxt");
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_3/levelTxt").GetComponent<Text> ().text = getMax (type);
				
				
				// The upkeep row appears only for resource type 4.
				if (type == 4) {
						transform.FindChild ("MoreInformation/mask/totalList/list1/render_4").gameObject.SetActive (true);
						
						LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_4/buNameTxt").GetComponent<Text> (), "com@upKeepTxt");
						transform.FindChild ("MoreInformation/mask/totalList/list1/render_4/levelTxt").GetComponent<Text> ().text = cityCount.upkeep.ToString ("N0"); 
				} else {
						transform.FindChild ("MoreInformation/mask/totalList/list1/render_4").gameObject.SetActive (false);
				}
		
				//bases
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_5/buNameTxt").GetComponent<Text> (), "com@baseRecover");
				
				// Sum of each contributing building's growth plus the configured base amount.
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_5/levelTxt").GetComponent<Text> ().text = getTotalBaseRecover().ToString ("N0");
				
			
				
				//2列 4个render
				//vip_bonus
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_6/buNameTxt").GetComponent<Text> (), "com@VIPBonuses");
				// Flags 1 to 4 pick the VIP, hero, item and research parts of the shown resource's
				// recovery breakdown.
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_6/levelTxt").GetComponent<Text> ().text = getRecoverAddition(1).ToString("N0");
				
					
				//hero_bonus
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_7/buNameTxt").GetComponent<Text> (), "com@heroBonuses");
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_7/levelTxt").GetComponent<Text> ().text = getRecoverAddition(2).ToString("N0");
				
			
				//item_bonus
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_8/buNameTxt").GetComponent<Text> (), "com@itemBonuses");
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_8/levelTxt").GetComponent<Text> ().text = getRecoverAddition(3).ToString("N0");
				
				//ref_bonus
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_9/buNameTxt").GetComponent<Text> (), "com@researchBonuses");
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_9/levelTxt").GetComponent<Text> ().text = getRecoverAddition(4).ToString("N0");
				
				
				
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_10").gameObject.SetActive (true);
				LM.setText (transform.FindChild ("MoreInformation/mask/totalList/list1/render_10/buNameTxt").GetComponent<Text> (), "com@totalBuff", string.Empty);
				// The total recomputes each of the four parts, so getRecoverFrom is called again
				// for every one.
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_10/levelTxt").GetComponent<Text> ().text = (getRecoverAddition(1) + getRecoverAddition(2) + getRecoverAddition(3) + getRecoverAddition(4)).ToString("N0");
				
				
				// Rows 11 and 12 belong to the battle view.
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_11").gameObject.SetActive (false);
				transform.FindChild ("MoreInformation/mask/totalList/list1/render_12").gameObject.SetActive (false);
				
		}
	//get contribute buildings
	public List<BuildingVO> getNeedResBuildingList(int type)
	{
		List<BuildingVO> result = new List<BuildingVO>();
		List<BuildingVO> resources = new List<BuildingVO>();
		resources=BuildingService.instance.getBuildingList();
		foreach(BuildingVO building in resources)
		{
			// Keeps buildings whose advanced config type equals the given code; the result is
			// empty if none match.
			if(building.advancedVO.type==type){
				result.Add(building);
			}
		}
		return result;
	}

	
	/// <summary>
	/// Reads buildingRsourceID rather than a parameter, so it follows the shown resource. Flags
	/// outside 1 to 4 give 0.
	/// </summary>
	private int  getRecoverAddition(int flag)
	{ int result = 0;
		int tbase = getTotalBaseRecover();

		switch (flag)
		{
			case 1:
			{ 
				result = getRecoverFrom(buildingRsourceID).vip_recover;
				break;}
			case 2:
			{ 
				result = getRecoverFrom(buildingRsourceID).hero_recover;
				break;}
			case 3:
			{ 
				result = getRecoverFrom(buildingRsourceID).item_recover;
				break;}
			case 4:
			{ 
				result = getRecoverFrom(buildingRsourceID).research_recover;
				break ; }
		}

		return result;
	}
	
	private int  getTotalBaseRecover()
	{
		List<BuildingVO> list = getNeedResBuildingList(buildingType);
		int result = 0; 
		foreach (BuildingVO bvo in list)
		{ 
			// Each building's growth comes from its resource-building config, looked up by
			// advancedVO.id.
			result += ResocBuildDataProxy.instance.getRBDVOByBuildID(bvo.advancedVO.id).growth;
		}

		// The base comes from a parameter named by the resource ID; ID 2, for example, reads
		// "Res2_base_recover".
		result += ParamConfProxy.instance.GetIntParam("Res" + buildingRsourceID + "_base_recover");
		return result;
	}
		
		/// <summary>
		/// Formats the capacity for types 1 to 5 with group separators; any other type gives "0".
		/// </summary>
		public string getMax (int type)
		{
				CityCount cityCount = LoginService.Instance.loginInfo.home_user_data.city_count;
				switch (type) {
				case 1:
				return cityCount.source1_max.ToString ("N0");
				case 2:
				return cityCount.source2_max.ToString ("N0");
				case 3:
				return cityCount.source3_max.ToString ("N0");
				case 4:
				return cityCount.source4_max.ToString ("N0");
				case 5:
				return cityCount.source5_max.ToString ("N0");
				default:
						
						break;
				}
				return "0";
		}
		
		/// <summary>
		/// Same selection and fallback as getMax, but for the recovery rate.
		/// </summary>
		public string getRecover (int type)
		{
				CityCount cityCount = LoginService.Instance.loginInfo.home_user_data.city_count;
				switch (type) {
				case 1:
				return cityCount.source1_recover.ToString ("N0");
				case 2:
				return cityCount.source2_recover.ToString ("N0");
				case 3:
				return cityCount.source3_recover.ToString ("N0");
				case 4:
				return cityCount.source4_recover.ToString ("N0");
				case 5:
				return cityCount.source5_recover.ToString ("N0");
				default:
						
						break;
				}
				return "0";
		}
		
		/// <summary>
		/// Returns null for types outside 1 to 5.
		/// </summary>
		public data.SourceRecover getRecoverFrom (int type)
		{
				CityCount cityCount = LoginService.Instance.loginInfo.home_user_data.city_count;
				switch (type) {
				case 1:
				return cityCount.source1_recover_from;
				case 2:
				return cityCount.source2_recover_from;
				case 3:
				return cityCount.source3_recover_from;
				case 4:
				return cityCount.source4_recover_from;
				case 5:
				return cityCount.source5_recover_from;
				default:
						break;
				}
				return null;
		}
	
	/// <summary>
	/// Adds soldier_num over every army of every friend-army entry.
	/// </summary>
	int calculationReinforcementsNum ()
	{
		int num = 0;
		
		foreach (data.DBFriendArmyInfo dbfa in LoginService.Instance.loginInfo.home_user_data.friend_army.friend_army) {
			
			foreach (data.ArmyDesc ad in dbfa.army_list) {
				num+=ad.soldier_num;
				
			}
			
		}
		
		return num;
	}
	//计算所有兵种马车承载量之和
	int calculationTroopLoadNum() 
	{
		// Merges garrison, marching and supporting armies into one count per soldier type. It then
		// converts each type's total into carrying capacity and sums the results.
		int num = 0;
		//求驻守军队的总兵种总数
		List<TroopVO> troopList = new List<TroopVO>();
		
		foreach (data.ArmyDesc ad in LoginService.Instance.loginInfo.home_user_data.army_info.army) {
			//计算(驻守)军队各兵种的总数
			TroopVO vo = new TroopVO();
			// On a match the entry is replaced by a new one holding the summed count. The break
			// leaves the loop right after the list changes, since continuing a foreach over a
			// modified list throws.
			foreach(TroopVO val in troopList)
			{
				if(val.type == ad.soldier_type)
				{
					int result = val.num + ad.soldier_num;
					troopList.Remove(val);
					
					vo.type = val.type;
					vo.num = result;
					troopList.Add(vo);
					break;
				}
			}
			// A nonzero count means this type was merged above, so it is not added again.
			if(vo.num > 0) continue;
				
					vo.type =  ad.soldier_type;
					vo.num =  ad.soldier_num;
					troopList.Add(vo);
			
		}

		//求出征军队的总兵种总数
		foreach (data.ArmyInfo ad in LoginService.Instance.loginInfo.home_user_data.army_info.out_army) {
			// Marching armies merge by the same rule as the garrison loop.
			foreach(data.ArmyDesc ar in ad.army_desc)
			{
				TroopVO vo = new TroopVO();
				foreach(TroopVO val in troopList)
				{
					if(val.type == ar.soldier_type)
					{
						int result = val.num + ar.soldier_num;
						troopList.Remove(val);
						
						vo.type = val.type;
						vo.num = result;
						troopList.Add(vo);
						break;
					}
				}
				if(vo.num > 0) continue;
				
				vo.type =  ar.soldier_type;
				vo.num =  ar.soldier_num;
				troopList.Add(vo);
			}
		}
	
		//求支援军队的各兵种总数
		foreach (data.OutArmySourceInfo ad in LoginService.Instance.loginInfo.home_user_data.army_info.source_army) {
			// Supporting armies repeat the same merge.
			foreach(data.ArmyDesc ar in ad.army_info.army_desc)
			{
				TroopVO vo = new TroopVO();
				foreach(TroopVO val in troopList)
				{
					if(val.type == ar.soldier_type)
					{
						int result = val.num + ar.soldier_num;
						troopList.Remove(val);
						
						vo.type = val.type;
						vo.num = result;
						troopList.Add(vo);
						break;
					}
				}
				if(vo.num > 0)continue;
				
				vo.type =  ar.soldier_type;
				vo.num =  ar.soldier_num;
				troopList.Add(vo);
			}
		}
		
		troopList.ForEach((TroopVO obj) =>
		             {
			BattleUnitVO buv = BattleUnitProxy.instance.getUnitVOByID(obj.type);
			// Soldier types without a unit config add nothing.
			if(buv != null)
			{
			List<int> ids = new List<int>();
			ids.Add(43);
			ids.Add(26);
			// Buffs with IDs 43 and 26 are combined for this unit type.
			int buff = CalBuffUtil.getTotalBuff(ids, buv,false);
			// Capacity is scaled by (10000 + buff) / 10000, so a buff of 2500 gives 1.25. With 100
			// soldiers of capacity 50 that makes 6250, truncated to an int per type.
			float percent = (10000 + buff)/10000f;
			int total = (int)(obj.num * buv.transportCapacity * percent);
			num += total;
			}
			});
		return num;
	}
	
}
