/*
 * Loads the unit config XML once, when the singleton is first accessed, into a dictionary keyed by
 * unit id. It then serves id lookups and lists filtered by unit type. Each record field is read
 * from the text of its own tag. List fields are split on '|'. BattleTroopSession reads this
 * dictionary for unit stats, carry capacity and move speed.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleUnitProxy
{
		private static BattleUnitProxy _instance;
		private Dictionary<int,BattleUnitVO> _dic = new Dictionary<int, BattleUnitVO> ();
		private TextAsset xml;
		
		public BattleUnitProxy ()
		{
				setSource ();
		}

		public static BattleUnitProxy instance {
				get {
						if (_instance == null) {
								_instance = new BattleUnitProxy ();
						}
						return _instance;
				}
		}

		public Dictionary<int,BattleUnitVO> dic {
				get {
						return _dic;
				}
		}

		/**
		 * read config
		 * */
		public void setSource ()
		{
				// The dictionary is replaced first, so calling this again rebuilds it from scratch
				// rather than merging.
				_dic = new Dictionary<int, BattleUnitVO> ();

				string value = TResources.loadText ("conf/unit_c", "xml");
				XmlParser.XMLParser xmlParser = new XmlParser.XMLParser ();
				XmlParser.XMLNode rootNode = xmlParser.Parse (value);
				XmlParser.XMLNodeList nodelist = rootNode.GetNodeList ("UnitsData_Tab>0>UnitsData");
				
				//根节点list
				XmlParser.XMLNode node;
				BattleUnitVO vo;
		
				int num = nodelist.Count;
				for (int i = 0; i < num; i ++) {
						node = nodelist [i] as XmlParser.XMLNode;
						vo = new BattleUnitVO ();
						// Text that is not an integer makes int.Parse throw, which stops the load
						// partway, leaving only the rows read so far.
						vo.id = int.Parse (node.GetValue ("unit_id>0>_text"));
						vo.resid = int.Parse (node.GetValue ("unit_icon>0>_text"));
						vo.name = LMForConf.combinLang (node.GetValue ("unit_name>0>_text"), node);
						vo.damage = int.Parse (node.GetValue ("unit_dam>0>_text"));
						vo.defence = int.Parse (node.GetValue ("unit_ac>0>_text"));
						vo.hp = int.Parse (node.GetValue ("unit_hp>0>_text"));
						vo.rank = int.Parse (node.GetValue ("unit_rank>0>_text"));
						vo.type = int.Parse (node.GetValue ("unit_arms>0>_text"));
						vo.restraintList = SplitToIntList.split (node.GetValue ("unit_antiarms2>0>_text"), '|');
						vo.restrainedList = SplitToIntList.split (node.GetValue ("unit_curbarms2>0>_text"), '|');
						vo.speed = int.Parse (node.GetValue ("unit_speed>0>_text"));
						vo.exp = int.Parse (node.GetValue ("unit_exp>0>_text"));
						vo.power = int.Parse (node.GetValue ("unit_power>0>_text"));
						// Build costs are parsed as ulong, unlike the other lists, which are int.
						vo.buildResCostList = SplitToList.Split<ulong> (node.GetValue ("unit_resource>0>_text"), '|');
						vo.dependList = SplitToIntList.split (node.GetValue ("unit_pretech>0>_text"), '|');
						vo.buildtime = ulong.Parse (node.GetValue ("unit_buildtime>0>_text"));
						vo.transportCapacity = int.Parse (node.GetValue ("unit_carry>0>_text"));
						vo.resourceCost = int.Parse (node.GetValue ("unit_payperhour>0>_text"));
						vo.timeReducingFuncList = SplitToIntList.split (node.GetValue ("unit_fastfunc>0>_text"), '|');
						vo.resourceReducingFuncList = SplitToIntList.split (node.GetValue ("unit_discountfunc>0>_text"), '|');
						vo.showTechFuncList = SplitToIntList.split (node.GetValue ("unit_techfunc>0>_text"), '|');
						vo.moveSpeed = int.Parse (node.GetValue ("unit_movespeed>0>_text"));
						//描述不再走config

						dic [vo.id] = vo;
				}

		}

		#region 新手引导-需求修改新手引导-动态读取战斗单位表
		public List<BattleUnitVO> GetALLBattleUnitVOs()
		{
				// Each call returns a new list, so callers may modify it without touching the
				// cache.
				return new List<BattleUnitVO> (dic.Values);
		}

		public List<BattleUnitVO> GetMilitaryFactoriesUnitVOs()
		{
				// Keeps only units whose type is one of 1, 2, 3, 4 or 6; the order follows the
				// dictionary's enumeration.
				List<int> pFilterList = new List<int> (){ 1, 2, 3, 4, 6 };
				return new List<BattleUnitVO> (dic.Values).FindAll (
						delegate(BattleUnitVO pVO) {						                                         
								return pFilterList.IndexOf (pVO.type) == -1 ? false : true;
						});
		}

		public List<BattleUnitVO> GetDefenceSystemUnitVOs()
		{
				List<BattleUnitVO> _battleUnitVOList = new List<BattleUnitVO> (dic.Values);
				List<BattleUnitVO> _resultList = _battleUnitVOList.FindAll (
						                                 delegate(BattleUnitVO pVO) {						                                         
								// Keeps only units of type 11.
								return pVO.type == 11 ? true : false;
						});

				return _resultList;
		}


		public List<BattleUnitVO> GetTacticsUnitVOs()
		{
				List<BattleUnitVO> _battleUnitVOList = new List<BattleUnitVO> (dic.Values);
				List<BattleUnitVO> _resultList = _battleUnitVOList.FindAll (
						                                 delegate(BattleUnitVO pVO) {						                                         
								// Keeps only units of type 12.
								return pVO.type == 12 ? true : false;
						});

				return _resultList;
		}
		#endregion

		public BattleUnitVO getUnitVOByID (int id)
		{
				// Returns null for an unknown id, which callers such as totalCarry check for.
				if (_dic.ContainsKey (id)) {
						return _dic [id];
				}
				return null;
		}

}
