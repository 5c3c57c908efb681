/*
 * Loads function descriptions from the XML text asset "conf/funclist_c" into a dictionary keyed by
 * function id, behind a lazily created singleton that builds the dictionary in its constructor.
 */
using System.Collections.Generic;
using UnityEngine;

public class FucDescConf
{
    static FucDescConf _instance;
    public static FucDescConf instance
    {
        get
        {
            if (_instance == null)
            {

                _instance = new FucDescConf();
            }
            return _instance;
        }
    }
    
    Dictionary<int, FucDescVO> _dic;
    public FucDescConf()
    {
        setSource();       
    }

    /// <summary>
    /// Builds a new dictionary on every call, so calling it again reloads the file. int.Parse
    /// throws on any missing or non-numeric numeric field.
    /// </summary>
    public void setSource()
    {
        _dic = new Dictionary<int, FucDescVO>();
        string content = TResources.loadText("conf/funclist_c", "xml");
        XmlParser.XMLParser paser = new XmlParser.XMLParser();
        XmlParser.XMLNode rootNode = paser.Parse(content);
        XmlParser.XMLNodeList folderList = rootNode.GetNodeList("FuncListData_C_Tab>0>FuncListData_C");
        int count = folderList.Count;
        for (int i = 0; i < count; i++)
        {
            XmlParser.XMLNode node = folderList[i] as XmlParser.XMLNode;
            FucDescVO vo = new FucDescVO();
            vo.desc =  LMForConf.combinLang( node.GetValue("func_desc>0>_text"),node );
            vo.id = int.Parse(node.GetValue("func_id>0>_text"));
            // A func_paramtype1 of 0 marks the value as a percentage, and any other value does
            // not.
            vo.isPercent = int.Parse(node.GetValue("func_paramtype1>0>_text")) != 0?false:true;
            vo.paramType = int.Parse(node.GetValue("func_paramtype2>0>_text"));
            vo.type = int.Parse(node.GetValue("func_type>0>_text"));
            // For a duplicate id, the later node overwrites the earlier one.
            _dic[vo.id] = vo;
        }
    }
    public FucDescVO getFucDescVOByID(int id)
    {
        // Unknown ids return null.
        if (_dic.ContainsKey(id))
        {
            return _dic[id];
        }
        return null;
    }
}
