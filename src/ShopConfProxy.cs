/*
 * Loads the shop goods table from conf/conf_goods_c.xml into a dictionary keyed by product id when
 * the lazy singleton is first read. It answers queries by item id, item type or item function.
 * Each ShopItemVO resolves its item through ItemConfProxy while parsing, so the item table must
 * already be loaded before GetInstance is first used. Quick-buy queries merge shop goods with
 * owned pack items of the same function, drop pack items that are also on sale, and sort the mix
 * by function, parameter and duration.
 */
using UnityEngine;
using System.Collections.Generic;
using XmlParser;

public class ShopConfProxy
{
    private static ShopConfProxy m_pInstance;
    private Dictionary<int, ShopItemVO> m_pDictionary;

    public ShopConfProxy()
    {
        SetSource();
    }

    public static ShopConfProxy GetInstance
    {
        get
        {
            if (m_pInstance == null)
            {
                m_pInstance = new ShopConfProxy();
            }

            return m_pInstance;
        }
    }

    public static bool HasInstance
    {
        get { return m_pInstance == null ? false : true; }
    }

    /// <summary>
    /// SetSource
    /// </summary>
    public void SetSource()
    {
        m_pDictionary = new Dictionary<int, ShopItemVO>();

        // Parsing runs synchronously on whichever thread first reads GetInstance.
        string strXml = TResources.loadText("conf/conf_goods_c", "xml");
        XMLParser pParser = new XMLParser();
        XMLNode xmlNode = pParser.Parse(strXml);

        XMLNodeList pItemDataList = xmlNode.GetNodeList("Conf_Goods_Tab>0>Conf_Goods");
        for (int i = 0, iLen = pItemDataList.Count; i < iLen; i++)
        {
            XMLNode pItemData = pItemDataList[i] as XMLNode;

            // The item is resolved in the ShopItemVO constructor, so a goods row naming an unknown
            // item aborts the whole load.
            ShopItemVO pVO = new ShopItemVO(int.Parse(pItemData.GetValue("goods_itemid>0>_text")));
            pVO.nProductID = int.Parse(pItemData.GetValue("id>0>_text"));
            pVO.nPrice = int.Parse(pItemData.GetValue("goods_price>0>_text"));
            // A repeated product id keeps the last row.
            m_pDictionary[pVO.nProductID] = pVO;
        }
    }

    public Dictionary<int, ShopItemVO> pDictionary
    {
        get
        {
            if (m_pDictionary == null)
            {
                m_pDictionary = new Dictionary<int, ShopItemVO>();
            }

            return m_pDictionary;
        }
    }

    public ShopItemVO GetShopItemVOByID(int nID)
    {
        // An unknown product id throws.
        if (m_pDictionary.ContainsKey(nID) == true)
        {
            return m_pDictionary[nID];
        }

        throw new System.Exception("无法找到商品,ID : " + nID);
    }

    public List<ShopItemVO> GetShopItemVOByItemID(int nID)
    {
        List<ShopItemVO> pList = new List<ShopItemVO>();
        // Full scan, because one item can be sold as several products, and every one of them is
        // returned.
        foreach(KeyValuePair<int, ShopItemVO> keyvalue in m_pDictionary)
        {
            if (keyvalue.Value.pItemVO.nID == nID)
            {
                pList.Add(keyvalue.Value);
            }
        }
        if(pList.Count > 0)
            pList.Sort(Sort);

        return pList;
    }

    public List<ShopItemVO> GetShopItemVOsByType(int nType)
    {
        List<ShopItemVO> pList = new List<ShopItemVO>();
        foreach (KeyValuePair<int, ShopItemVO> keyvalue in m_pDictionary)
        {
            if (keyvalue.Value.pItemVO.nType == nType)
            {
                pList.Add(keyvalue.Value);
            }
        }
        // Type listings use SortObject rather than price order.
        pList.Sort(SortObject);
        return pList;
    }

    public List<ShopItemVO> GetQuickBuyItemVOByResID(int nID)
    {
        if (1 > nID && nID > 5)
        {
            throw new System.Exception("资源ID错误,ID : " + nID);
        }
        // The config key func_add_resN supplies the function code, as in
        // PackService.GetUserItemVOByResID.
        int nFuncID = int.Parse(ParamConfProxy.instance.getParam("func_add_res" + nID));
        return GetQuickBuyItemVOByFuncID(nFuncID);
    }

    public List<object> GetALLQuickBuyItemVOByResID(int nID)
    {
        List<object> pList = new List<object>();
        List<ShopItemVO> pShopItemVOList = GetQuickBuyItemVOByResID(nID);
        List<PackItemVO> pPackItemVOList = PackService.GetInstance.GetUserItemVOByResID(nID);
        // A pack item is dropped when any shop entry has the same item id, so each such item
        // appears once, as its shop entry.
        pPackItemVOList.RemoveAll(pPackItemVO => {
            return (pShopItemVOList.Find(pShopItemVO => pShopItemVO.pItemVO.nID == pPackItemVO.pItemVO.nID) == null ? false : true);
        });
        pList.AddRange(DataProviderUtil.getDataProvier(pShopItemVOList));
        pList.AddRange(DataProviderUtil.getDataProvier(pPackItemVOList));

        // The combined list is sorted by SortObject, which interleaves shop and pack entries by
        // their item keys.
        pList.Sort(SortObject);
        return pList;
    }

    public List<ShopItemVO> GetQuickBuyItemVOByItem(ItemVO pItem)
    {
        return GetQuickBuyItemVOByFuncID(pItem.nItemFunc);
    }
    /// <summary>
    /// Same merge as GetALLQuickBuyItemVOByResID, but it starts from a function code directly.
    /// </summary>
    public List<object> GetALLQuickBuyItemVOByFuncID(int nFuncID)
    {
        List<object> pList = new List<object>();
        List<ShopItemVO> pShopItemVOList = GetQuickBuyItemVOByFuncID(nFuncID);
        List<PackItemVO> pPackItemVOList = PackService.GetInstance.GetUserItemVOsByFuncID(nFuncID);
        pPackItemVOList.RemoveAll(pPackItemVO =>
        {
            return (pShopItemVOList.Find(pShopItemVO => pShopItemVO.pItemVO.nID == pPackItemVO.pItemVO.nID) == null ? false : true);
        });
        pList.AddRange(DataProviderUtil.getDataProvier(pShopItemVOList));
        pList.AddRange(DataProviderUtil.getDataProvier(pPackItemVOList));

        pList.Sort(SortObject);
        return pList;
    }

    public List<ShopItemVO> GetQuickBuyItemVOByFuncID(int nFuncID)
    {
        List<ShopItemVO> pList = new List<ShopItemVO>();
        foreach (KeyValuePair<int, ShopItemVO> keyvalue in m_pDictionary)
        {
            if (keyvalue.Value.pItemVO.nItemFunc == nFuncID)
            {
                pList.Add(keyvalue.Value);
            }
        }
        // Cheapest first; List.Sort is unstable, so items with equal prices have no guaranteed
        // order.
        pList.Sort(Sort);
        return pList;
    }

    private int Sort(ShopItemVO pVO1, ShopItemVO pVO2)
    {
        if (pVO1.nPrice > pVO2.nPrice)
        {
            return 1;
        }
        else if (pVO1.nPrice < pVO2.nPrice)
        {
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// Same key as PackService.SortObject, plus nDuration times 0.00000001 as a last tiebreak. E.g.
    /// with function 4 and param 100, durations 3600 and 7200 give -39999.99 + 0.000036 and
    /// -39999.99 + 0.000072, so the shorter duration sorts first.
    /// </summary>
    private int SortObject(object x, object y)
    {
        double nOrder1 = 0;
        double nOrder2 = 0;
        if (x is ShopItemVO)
        {
            ShopItemVO pItemVO = x as ShopItemVO;
            nOrder1 -= (pItemVO.pItemVO.nItemFunc * 10000);
            nOrder1 += (pItemVO.pItemVO.nParam * 0.0001);
            nOrder1 += (pItemVO.pItemVO.nDuration * 0.00000001);
        }
        else if (x is PackItemVO)
        {
            PackItemVO pItemVO = x as PackItemVO;
            nOrder1 -= (pItemVO.pItemVO.nItemFunc * 10000);
            nOrder1 += (pItemVO.pItemVO.nParam * 0.0001);
            nOrder1 += (pItemVO.pItemVO.nDuration * 0.00000001);
        }

        if (y is ShopItemVO)
        {
            ShopItemVO pItemVO = y as ShopItemVO;
            nOrder2 -= (pItemVO.pItemVO.nItemFunc * 10000);
            nOrder2 += (pItemVO.pItemVO.nParam * 0.0001);
            nOrder2 += (pItemVO.pItemVO.nDuration * 0.00000001);
        }
        else if (y is PackItemVO)
        {
            PackItemVO pItemVO = y as PackItemVO;
            nOrder2 -= (pItemVO.pItemVO.nItemFunc * 10000);
            nOrder2 += (pItemVO.pItemVO.nParam * 0.0001);
            nOrder2 += (pItemVO.pItemVO.nDuration * 0.00000001);
        }

        return nOrder1.CompareTo(nOrder2);
    }
}
