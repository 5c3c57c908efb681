/*
 * Builds a lazily created single table of ShopAniVO rows keyed by ID from an XML configuration
 * text resource. The constructor fills it through SetSource, and GetShopAniVOByID reads from it.
 */
using System;
using System.Collections.Generic;

public class ShopAniConfProxy
{
    private static ShopAniConfProxy m_pInstance;
    private Dictionary<int, ShopAniVO> m_pDictionary;

    public ShopAniConfProxy()
    {
        SetSource();
    }

    public static ShopAniConfProxy GetInstance
    {
        get
        {
            if (m_pInstance == null)
            {
                m_pInstance = new ShopAniConfProxy();
            }
            return m_pInstance;
        }
    }

    public static bool HasInstance
    {
        get
        {
            return m_pInstance != null;
        }
    }

    public void SetSource()
    {
        m_pDictionary = new Dictionary<int, ShopAniVO>();
        string pXMLString = TResources.loadText("conf/conf_honor_c", "xml");
        XmlParser.XMLParser pXMLParser = new XmlParser.XMLParser();
        XmlParser.XMLNode pXMLNode = pXMLParser.Parse(pXMLString);

        XmlParser.XMLNodeList pXMLNodeList = pXMLNode.GetNodeList("Conf_Honor_Tab>0>Conf_Honor");
        for (int i = 0, len = pXMLNodeList.Count; i < len; i++)
        {
            var node = (XmlParser.XMLNode)pXMLNodeList[i];
            ShopAniVO item = new ShopAniVO();
            // int.Parse throws on a non-numeric value, so one bad row stops the whole load and the
            // constructor.
            item.nID = int.Parse(node.GetValue("honor_id>0>_text"));
            item.nNumW = int.Parse(node.GetValue("honor_type>0>_text"));
            item.nNumH = int.Parse(node.GetValue("honor_type>0>_text"));
            item.nDuration = int.Parse(node.GetValue("honor_type>0>_text"));
            item.nTotalNum = int.Parse(node.GetValue("honor_type>0>_text"));
            // Assigning through the indexer lets a later row with a repeated ID replace the
            // earlier one instead of throwing.
            m_pDictionary[item.nID] = item;
        }
    }

    public Dictionary<int, ShopAniVO> pDictionary
    {
        get
        {
            if (m_pDictionary == null)
            {
                m_pDictionary = new Dictionary<int, ShopAniVO>();
            }
            return m_pDictionary;
        }
    }

    public ShopAniVO GetShopAniVOByID(int nID)
    {
        if (m_pDictionary.ContainsKey(nID))
        {
            return m_pDictionary[nID];
        }
        // It throws rather than returning null, so callers must only ask for IDs that exist in the
        // configuration.
        throw new Exception("无法查找ShopAniVO,ID : " + nID);
    }
}
