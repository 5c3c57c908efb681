/*
 * Builds a lookup of fortress config rows keyed by building ID from two XML tables. The tables are
 * read once, when the lazily created shared instance is first used. The upgrade-gift table is
 * parsed first into a side dictionary. Each fortress row then copies its gift rewards, unlocked
 * building IDs and unlock text from that dictionary. The finished rows fill the public dictionary
 * that getStrongHoldVOByID reads.
 */
using System;
using System.Collections.Generic;
using XmlParser;

public class StrongHoldProxy
{
		private static StrongHoldProxy _instance ;
		private Dictionary<int,StrongHoldVO> _dic;
		private Dictionary<int, StrongHoldVO> _upggdic;

		/// <summary>
		/// Created on first access; the constructor runs setSource, so both files are read at that
		/// moment.
		/// </summary>
		public static StrongHoldProxy instance {
			get{
				if (_instance == null) {
					_instance = new StrongHoldProxy ();
				} 
				return _instance;
			}
		}

		public Dictionary<int,StrongHoldVO> dic
		{
				get{
						return _dic;
				}
		}
	public StrongHoldProxy ()
	{
				setSource();
	}
		public void setSource ()
		{
				// Both dictionaries are replaced, so calling setSource again reloads from scratch
				// rather than merging.
				_dic = new Dictionary<int, StrongHoldVO> ();
				_upggdic = new Dictionary<int, StrongHoldVO>();
				string str = TResources.loadText ("conf/fortress_c","xml");
				XMLParser xmlp = new XMLParser ();
				XMLNode xmln = xmlp.Parse (str);
				XMLNodeList list = xmln.GetNodeList ("FortressData_Tab>0>FortressData");


				//解析礼包表
				string str2 = TResources.loadText("conf/conf_upgradegift_c", "xml");
				XMLParser xmlp2 = new XMLParser();
				XMLNode xmln2 = xmlp2.Parse(str2);
				XMLNodeList list2 = xmln2.GetNodeList("Conf_UpgradeGift_Tab>0>Conf_UpgradeGift");
				// Int32.Parse throws on a non-numeric ID; a repeated building ID keeps the last
				// row.
				for (int i = list2.Count, j = 0; j < i ; j++)
				{
					XMLNode node = list2[j] as XMLNode;
					StrongHoldVO vo = new StrongHoldVO();
					vo.buildingID = Int32.Parse(node.GetValue("upgradegift_buildid>0>_text"));
					// Pipe-separated lists stay as strings, so "a|b" becomes two entries.
					vo.upgradegiftRecList = node.GetValue("upgradegift_resgift>0>_text").Split(new char[] { '|' });
					vo.upgradegiftBuildIDList = node.GetValue("upgradegift_buildunlock>0>_text").Split(new char[] { '|' });
					vo.upgradegiftFunStr = LMForConf.combinLang(node.GetValue("upgradegift_fununlock>0>_text"),node);
					_upggdic[vo.buildingID] = vo;
				}

				for(int i=list.Count,j=0;j<i;j++)
				{
					XMLNode node = list[j] as XMLNode;
					StrongHoldVO vo=new StrongHoldVO();
					vo.buildingID=int.Parse(node.GetValue("fortress_buildid>0>_text"));
					vo.troopNum=int.Parse(node.GetValue("fortress_troopscount>0>_text"));
					vo.troopMen=int.Parse(node.GetValue("fortress_troopsmen>0>_text"));
					vo.cropsNum=int.Parse(node.GetValue("fortress_corpscount>0>_text"));
					// Keys equal each entry's buildingID, so this scan finds the same entry a
					// direct lookup would. Fortress rows without a gift row keep null gift fields.
					foreach (int key in _upggdic.Keys)
					{
						if (_upggdic[key].buildingID == vo.buildingID)
						{
							vo.upgradegiftRecList = _upggdic[key].upgradegiftRecList;
							vo.upgradegiftBuildIDList = _upggdic[key].upgradegiftBuildIDList;
							vo.upgradegiftFunStr = _upggdic[key].upgradegiftFunStr;
							break;
						}
					}

					_dic[vo.buildingID]=vo;
				}
				
		}
		/// <summary>
		/// Returns null for an unknown ID instead of throwing.
		/// </summary>
		public StrongHoldVO getStrongHoldVOByID(int id)
		{
			if(_dic.ContainsKey(id))
			{
					return _dic[id];
			}
			else
			{
					return null;	
			}
		}
}
