/*
 * Lazily created singleton mapping server error ids to display text. The constructor loads the
 * conf_errortips_c XML, reads the id and description of each Conf_ErrorTips row, passes the
 * description through LMForConf.combinLang with its node, and stores it by id.
 */
using System.Collections.Generic;
using UnityEngine;
using XmlParser;

public class ServerErrorProxy
{
    private static ServerErrorProxy _instance;
    private Dictionary<int, string> _dic;

    public ServerErrorProxy()
    {
        setSource();
    }

    public static ServerErrorProxy instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ServerErrorProxy();
            }
            return _instance;
        }
    }

    public Dictionary<int, string> dic
    {
        get
        {
            return _dic;
        }
    }

    public void setSource()
    {
        _dic = new Dictionary<int, string>();

        string str = TResources.loadText("conf/conf_errortips_c", "xml");

        XMLParser parser = new XMLParser();
        XMLNode rootNode = parser.Parse(str);

        XMLNodeList list = rootNode.GetNodeList("Conf_ErrorTips_Tab>0>Conf_ErrorTips");
        int _count = list.Count;

        for (int i = 0; i < _count; i++)
        {
            XMLNode node = list[i] as XMLNode;
            // int.Parse throws on a non-numeric id. When an id appears twice, the later row
            // replaces the earlier one.
            int nID = int.Parse(node.GetValue("errortips_id>0>_text"));
            string strText = LMForConf.combinLang(node.GetValue("errortips_desc>0>_text"), node);

            _dic[nID] = strText;

        }
    }

    public string getErrMsg(int id)
    {
        // Entries that are empty or a single space count as missing, so callers only have to test
        // for string.Empty.
        if (_dic.ContainsKey(id) && _dic[id] != string.Empty && _dic[id] != " ")
        {
            return _dic[id];
        }
        else
        {
            return string.Empty;
        }
    }
}
