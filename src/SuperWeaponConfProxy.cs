/*
 * Lazily created singleton loading conf_superweapon_c XML into a name-to-parameter string map,
 * each parameter passed through LMForConf.combinLang with its node. getParam returns null for an
 * unknown name. GetIntParam returns -1 for an unknown name and throws when the stored text is not
 * an integer. Calling setSource again rebuilds the map from the file.
 */
using System.Collections.Generic;
using UnityEngine;
using XmlParser;

/// <summary>
/// 启动游戏的时候，应该就将文件从核心表里读取出来
/// 那么此类的实例可能需要在启动期就创建出来
/// </summary>
public class SuperWeaponConfProxy
{
    private static SuperWeaponConfProxy _instance;
    private Dictionary<string, string> _dic;

    public SuperWeaponConfProxy()
    {
        setSource();
    }

    public static SuperWeaponConfProxy instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SuperWeaponConfProxy();
            }
            return _instance;
        }
    }

    public void setSource()
    {
        _dic = new Dictionary<string, string>();
        string str;
        str = TResources.loadText("conf/conf_superweapon_c", "xml");
        XMLParser parser = new XMLParser();
        XMLNode rootNode = parser.Parse(str);
        XMLNodeList list = rootNode.GetNodeList("Conf_SuperWeapon_Tab>0>Conf_SuperWeapon");
        int _count = list.Count;

        for (int i = 0; i < _count; i++)
        {
            XMLNode node = list[i] as XMLNode;
            string key = node.GetValue("superweapon_confname>0>_text");
            string value = LMForConf.combinLang(node.GetValue("superweapon_confparam>0>_text"), node);

            // A duplicate name keeps the last row's value.
            _dic[key] = value;
        }
    }

    public string getParam(string key)
    {
        if (_dic.ContainsKey(key))
        {
            return _dic[key];
        }
        else
        {
            return null;
        }
    }

    public int GetIntParam(string key)
    {
        if (_dic.ContainsKey(key))
        {
            return int.Parse(_dic[key]);
        }
        // A stored value of -1 gives the same result as an unknown key.
        return -1;
    }
}
