/*
 * Builds a singleton on first use that parses the conf_commonres_c XML into BattleSourceVO entries
 * keyed by id. Drop lists in each row are decoded from pipe-separated "type_id" pairs. Looking up
 * an ID that is not in the table returns a fresh default VO instead of failing.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleSourceConfProxy
{
    private static BattleSourceConfProxy _instance;
    private Dictionary<int, BattleSourceVO> _dic = new Dictionary<int, BattleSourceVO>();
    public BattleSourceConfProxy()
    {
        setSource();
    }

    public static BattleSourceConfProxy instance
    {
        get 
        {
            if(_instance == null)
            {
                _instance = new BattleSourceConfProxy();
            }
            return _instance;
        }
    }

    public Dictionary<int, BattleSourceVO> dic
    {
        get
        {
            return _dic;
        }
    }

    public void setSource()
    {
        // Replaces the whole dictionary, so calling setSource again discards every earlier entry.
        _dic = new Dictionary<int, BattleSourceVO>();
        string content = TResources.loadText("conf/conf_commonres_c", "xml");
        var p = new XmlParser.XMLParser();
        var root = p.Parse(content);
        var list = root.GetNodeList("Conf_CommonRes_Tab>0>Conf_CommonRes");
        int leng = list.Count;
        for (int i = 0; i < leng; i++)
        {
            XmlParser.XMLNode node = list[i] as XmlParser.XMLNode;
            var mapvo = new BattleSourceVO();
            mapvo.id = int.Parse(node.GetValue("commonres_id>0>_text"));
            mapvo.resID = int.Parse(node.GetValue("commonres_resid>0>_text"));
            mapvo.type = int.Parse(node.GetValue("commonres_restype>0>_text"));
            mapvo.name = LMForConf.combinLang(node.GetValue("commonres_name>0>_text"), node);

            string[] itemArr;
            // An empty field keeps the empty list that BattleSourceVO starts with, so dropItems is
            // never null.
            if(node.GetValue("commonres_showitem>0>_text") != string.Empty)
            {
                itemArr = node.GetValue("commonres_showitem>0>_text").Split('|');
                mapvo.dropItems = new List<DropItemVO>();
                for (int j = 0; j < itemArr.Length; j++)
                {
                    var vo = new DropItemVO();
                    // Each pipe-separated entry is "type_id". For example "1_2001" gives type 1
                    // and id 2001.
                    vo.id = int.Parse(itemArr[j].Split('_')[1]);
                    vo.type = int.Parse(itemArr[j].Split('_')[0]);
                    mapvo.dropItems.Add(vo);
                }
            }

            if (node.GetValue("commonres_showitemall>0>_text") != string.Empty)
            {
                itemArr = node.GetValue("commonres_showitemall>0>_text").Split('|');
                mapvo.dropItemsAll = new List<DropItemVO>();
                for (int j = 0; j < itemArr.Length; j++)
                {
                    var vo = new DropItemVO();
                    vo.id = int.Parse(itemArr[j].Split('_')[1]);
                    vo.type = int.Parse(itemArr[j].Split('_')[0]);
                    mapvo.dropItemsAll.Add(vo);
                }
            }

            // A later row with the same id overwrites an earlier one.
            _dic[mapvo.id] = mapvo;
        }
    }

    public BattleSourceVO getBattleSourceVOByID(int id)
    {
        if(_dic.ContainsKey(id))
        {
            return _dic[id];
        }
        else
        {
            // The default is a new, unstored object each call, with id 0, resID 2, type 1 and
            // empty drop lists.
            var nullVO = new BattleSourceVO();
            nullVO.resID = 2;
            nullVO.type = 1;
            return nullVO;
        }
    }
}
