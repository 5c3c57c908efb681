/*
 * Loads kingdom config into a dictionary keyed by id and answers record and name lookups for any
 * id. getKingdomVOByID never returns null: an unknown id gets a new default KingdomVO whose id is
 * 1. getKingdomNameByID falls back to "K #" followed by the id, for example "K #12".
 */
using UnityEngine;
using System.Collections.Generic;

public class KingdomProxy
{
		private static KingdomProxy _instance;
		private Dictionary<int,KingdomVO> _dic = new Dictionary<int, KingdomVO> ();
		private string _defaultName = "K #";
		
		public KingdomProxy ()
		{
				setSource ();
		}

		public static KingdomProxy instance {
				get {
						if (_instance == null) {
								_instance = new KingdomProxy ();
						}
						return _instance;
				}
		}

		public Dictionary<int,KingdomVO> dic {
				get {
						return _dic;
				}
		}

		
		
		/**
		 * read config
		 * */
		public void setSource ()
		{
				_dic = new Dictionary<int, KingdomVO>();
				
				string value = TResources.loadText ("conf/conf_kingdom_c", "xml");
				XmlParser.XMLParser xmlParser = new XmlParser.XMLParser();
				XmlParser.XMLNode rootNode = xmlParser.Parse(value) ;
				XmlParser.XMLNodeList nodelist = rootNode.GetNodeList("Conf_Kingdom_Tab>0>Conf_Kingdom");
				//根节点list
				XmlParser.XMLNode node;
				KingdomVO vo;
				
				int num = nodelist.Count;
				for (int i=0; i < num; i ++) {
						node = nodelist[i] as XmlParser.XMLNode;
						vo = new KingdomVO();
						vo.id = int.Parse(node.GetValue("kingdom_id>0>_text"));
						vo.name = LMForConf.combinLang(node.GetValue("kingdom_name>0>_text"),node);
						vo.name2 = LMForConf.combinLang(node.GetValue("kingdom_name2>0>_text"),node);
						//方舟
						vo.miracleName= LMForConf.combinLang(node.GetValue("kingdom_name2>0>_text"),node);
						if(vo.miracleName == string.Empty){
							vo.miracleName = "Miracle" + vo.id;
						}
						
						_dic[vo.id] = vo;
				}
		}
		
		public KingdomVO getKingdomVOByID(int id){
			if(_dic.ContainsKey(id)){
				return _dic[id];
			}
			return new KingdomVO();
		}

		/**
		 * @name 获取王国名字
		 * @param id 王国id
		 * */
		public string getKingdomNameByID(int id) {
				if (_dic.ContainsKey (id)) {
						return _dic [id].name;
				}
				return _defaultName + id;
				
		}
}
