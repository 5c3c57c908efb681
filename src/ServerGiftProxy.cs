/*
 * Lazily created singleton that loads push-gift descriptions from the conf/conf_pushgift_c XML
 * when constructed and serves them by id. setSource can be called again to rebuild the table from
 * scratch.
 */
using XmlParser;
using UnityEngine;
using System.Collections.Generic;

public class ServerGiftProxy
{
    private static ServerGiftProxy _instance;
    private TextAsset xml;
    private Dictionary<int, ServerGiftDescVO> _dic = new Dictionary<int, ServerGiftDescVO>();

    public ServerGiftProxy()
    {
        setSource();
    }

    public static ServerGiftProxy instance
    {
        get
        {
            if (_instance == null)
                _instance = new ServerGiftProxy();

            return _instance;
        }

    }

    public void setSource()
    {
        // A new dictionary is made on each call, so a reload drops every earlier entry.
        _dic = new Dictionary<int, ServerGiftDescVO>();

        string xmlString = TResources.loadText("conf/conf_pushgift_c", "xml");
        XMLParser parser = new XMLParser();
        XMLNode xmlDefinition = parser.Parse(xmlString);
        XMLNodeList nodeList = xmlDefinition.GetNodeList("Conf_PushGift_C_Tab>0>Conf_PushGift_C");
        int len = nodeList.Count;
        for (int i = 0; i < len; i++)
        {
            XMLNode node = nodeList[i] as XMLNode;
            ServerGiftDescVO vo = new ServerGiftDescVO();
            // int.Parse throws if an id is not a whole number; a repeated id overwrites the
            // earlier entry.
            vo.id = int.Parse(node.GetValue("pushgift_id>0>_text"));
            vo.desc = LMForConf.combinLang(node.GetValue("pushgift_content>0>_text"), node);
            vo.name = LMForConf.combinLang(node.GetValue("pushgift_title>0>_text"), node);
            _dic[vo.id] = vo;
        }

    }

    public ServerGiftDescVO getDescVOByID(int id)
    {
        if (_dic.ContainsKey(id))
        {
            return _dic[id];
        }
        // Missing ids get a fresh default VO rather than null, so callers can read its fields
        // without checking; it is not added to the table.
        return new ServerGiftDescVO();
    }

}
