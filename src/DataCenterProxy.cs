/*
 * Lazily created singleton that holds one DataCenterVO per building id. Each VO carries the march
 * speed bonus and army size bonus parsed from the conf/datacenter_c XML when the instance is
 * constructed. Lookups are by building id, or as a list of every entry.
 */
using System;
using System.Collections.Generic;

public class DataCenterProxy
{
    private static DataCenterProxy _instance;
    private Dictionary<Int32, DataCenterVO> _dic;

    public DataCenterProxy()
    {
        setSource();
    }

    public static DataCenterProxy instance
    {
        get
        {
            if (_instance == null) _instance = new DataCenterProxy();
            return _instance;
        }
    }

    public void setSource()
    {
        // A new dictionary is made on every call, so calling setSource again reloads the config
        // from scratch instead of merging.
        this._dic = new Dictionary<Int32, DataCenterVO>();
        String text = TResources.loadText("conf/datacenter_c", "xml");
        XmlParser.XMLParser parser = new XmlParser.XMLParser();
        XmlParser.XMLNode root = parser.Parse(text);
        XmlParser.XMLNodeList configList = root.GetNodeList("DataCenterData_Tab>0>DataCenterData");
        int num = configList.Count;
        for (int i = 0; i < num; i++)
        {
            XmlParser.XMLNode cconfigNode = configList[i] as XmlParser.XMLNode;
            DataCenterVO vo = new DataCenterVO();
            vo.buildID = Int32.Parse(cconfigNode.GetValue("datacenter_buildid>0>_text"));
            vo.marchSpeedAdd = Int32.Parse(cconfigNode.GetValue("datacenter_speedup>0>_text"));
            vo.addArmyNum = Int32.Parse(cconfigNode.GetValue("datacenter_capadd>0>_text"));
            // Keyed by buildID. A repeated id keeps the last row, and a non-numeric field makes
            // Int32.Parse throw.
            this._dic[vo.buildID] = vo;
        }
    }

    public DataCenterVO getDataCenterVOByBuildid(Int32 id)
    {
        // Returns null for an unknown id, so callers must check the result.
        if (this._dic.ContainsKey(id)) return this._dic[id];
        return null;
    }

    /// <summary>
    /// Builds a new list on each call, in the dictionary's key order.
    /// </summary>
    public List<DataCenterVO> getDataCenterVOList()
    {
        List<DataCenterVO> l = new List<DataCenterVO>();
        foreach (int i in this._dic.Keys)
        {
            l.Add(this._dic[i]);
        }
        return l;
    }
}
