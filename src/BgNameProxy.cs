/*
 * Lazily built singleton that maps map-square ids to display names read from the conf_map_c XML
 * table. The constructor fills the dictionary once, and getBgName only looks names up, so later
 * table changes are picked up only by calling setSource again.
 */
using UnityEngine;
using System.Collections.Generic;
using XmlParser;

class BgNameProxy
{
    private static BgNameProxy _instance;
    public BgNameProxy()
    {
        setSource();
    }
    public static BgNameProxy instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BgNameProxy();
            }
            return _instance;
        }
    }
    private Dictionary<int, string> _dic;
    public void setSource()
    {
        _dic = new Dictionary<int, string>();
        string conf_mapstr = TResources.loadText("conf/conf_map_c", "xml");
        XMLParser xmlParse = new XMLParser();
        XMLNode rootnode = xmlParse.Parse(conf_mapstr);
        XMLNodeList tabnodes;

        tabnodes = rootnode.GetNodeList("Conf_Map_Tab>0>Conf_Map");
        for (int ie = tabnodes.Count, i = 0; i < ie; ++i)
        {
            XMLNode itemnode = tabnodes[i] as XMLNode;
            // int.Parse throws if a row has a missing or non-numeric id, which aborts the whole
            // load.
            int id = int.Parse(itemnode.GetValue("mapsquare_id>0>_text"));
            string name = LMForConf.combinLang(itemnode.GetValue("mapsquare_name>0>_text"), itemnode);
            // Indexer assignment instead of Add, so a repeated id keeps the later row's name
            // instead of throwing.
            _dic[id] = name;
        }
    }
    public string getBgName(int id)
    {
        if (_dic.ContainsKey(id))
        {
            return _dic[id];
        }
        // Unknown ids give null, not an empty string.
        return null;
    }

}
