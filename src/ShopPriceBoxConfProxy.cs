/*
 * Loads the reward box table from an XML configuration resource into a dictionary keyed by ID,
 * held in a lazily created single instance. Each row gets a list of integers split on '|' plus a
 * begin time and an end time. Two finders scan the table. One returns a row with both times zero.
 * The other returns a row whose non-zero time window contains the current server time.
 */
using System;
using System.Collections.Generic;

public class ShopPriceBoxConfProxy
{
    private static ShopPriceBoxConfProxy m_pInstance;
    private Dictionary<int, ShopPriceBoxVO> m_pDictionary;

    public ShopPriceBoxConfProxy()
    {
        SetSource();
    }

    public static ShopPriceBoxConfProxy GetInstance
    {
        get
        {
            if (m_pInstance == null)
            {
                m_pInstance = new ShopPriceBoxConfProxy();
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
        m_pDictionary = new Dictionary<int, ShopPriceBoxVO>();
        string pXMLString = TResources.loadText("conf/conf_richargerewardbox_c", "xml");
        XmlParser.XMLParser pXMLParser = new XmlParser.XMLParser();
        XmlParser.XMLNode pXMLNode = pXMLParser.Parse(pXMLString);
        
        XmlParser.XMLNodeList pXMLNodeList = pXMLNode.GetNodeList("Conf_RichargeRewardBox_Tab>0>Conf_RichargeRewardBox");
        for (int i = 0, len = pXMLNodeList.Count; i < len; i++)
        {
            var node = (XmlParser.XMLNode)pXMLNodeList[i];
            ShopPriceBoxVO item = new ShopPriceBoxVO();
            item.nID = int.Parse(node.GetValue("richargerewardbox_id>0>_text"));
            // The text is split on '|' into integers, so "100|500" gives two entries.
            item.pLevelSubsectionList = SplitToList.Split<int>(node.GetValue("richargerewardbox_upgradecash>0>_text"), '|');
            item.uBeginTime = uint.Parse(node.GetValue("richargerewardbox_begintime>0>_text"));
            item.uEndTime = uint.Parse(node.GetValue("richargerewardbox_endtime>0>_text"));
            // A later row with a repeated ID replaces the earlier one.
            m_pDictionary[item.nID] = item;
        }
    }

    public Dictionary<int, ShopPriceBoxVO> pDictionary
    {
        get
        {
            if (m_pDictionary == null)
            {
                m_pDictionary = new Dictionary<int, ShopPriceBoxVO>();
            }
            return m_pDictionary;
        }
    }

    public ShopPriceBoxVO GetShopPriceBoxVOByID(int nID)
    {
        if (m_pDictionary.ContainsKey(nID))
        {
            return m_pDictionary[nID];
        }
        throw new Exception("无法查找到充值宝箱,ID : " + nID);
    }

    public ShopPriceBoxVO GetContinueShopPriceBoxVO()
    {
        // Dictionary enumeration order is not defined, so if several rows match, this code does
        // not fix which one is returned.
        foreach (KeyValuePair<int, ShopPriceBoxVO> pItem in m_pDictionary)
        {
            ShopPriceBoxVO pShopPriceBoxVO = pItem.Value;
            // When both times are zero the row has no time limit, and GetActiveShopPriceBoxVO
            // skips it.
            if (pShopPriceBoxVO.uBeginTime == 0 && pShopPriceBoxVO.uEndTime == 0)
            {
                return pShopPriceBoxVO;
            }
        }
        return null;
    }

    public ShopPriceBoxVO GetActiveShopPriceBoxVO()
    {
        foreach (KeyValuePair<int, ShopPriceBoxVO> pItem in m_pDictionary)
        {
            ShopPriceBoxVO pShopPriceBoxVO = pItem.Value;
            uint uCurrentTime = (uint)LoginService.Instance.serverTime;
            // The window includes both ends: with begin 1000 and end 2000, times 1000 and 2000
            // both match. A row with only one time set to zero matches neither finder.
            if (pShopPriceBoxVO.uBeginTime != 0 && pShopPriceBoxVO.uEndTime != 0 && uCurrentTime >= pShopPriceBoxVO.uBeginTime && uCurrentTime <= pShopPriceBoxVO.uEndTime)
            {
                return pShopPriceBoxVO;
            }
        }
        return null;
    }
}
