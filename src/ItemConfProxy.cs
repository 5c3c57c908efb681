/*
 * Holds the item table read from conf/items_c.xml, keyed by item id. Construction only loads the
 * raw XML text. SetSource parses it and sets isDone; it runs either directly or on a background
 * thread via setSourceInNewThread. Lookups through GetItemVOByID need SetSource to have run first.
 * Prices come from the shop table: the first entry of that item's price-sorted list.
 */
using UnityEngine;
using System.Collections.Generic;
using XmlParser;

public class ItemConfProxy : TInstance<ItemConfProxy>
{
    private Dictionary<int, ItemVO> m_pDictionary;
    private string strXml;

    public ItemConfProxy()
    {
        Initialize();
    }

    override protected void OnInitialize()
    {
        strXml = TResources.loadText("conf/items_c", "xml");
		m_bIsInit = true;
    }

    /// <summary>
    /// SetSource
    /// </summary>
    public void SetSource()
    {
        // A new dictionary replaces any earlier one, so a second SetSource rebuilds from the same
        // text.
        m_pDictionary = new Dictionary<int, ItemVO>();


        XMLParser pParser = new XMLParser();
        XMLNode xmlNode = pParser.Parse(strXml);

        XMLNodeList pItemDataList = xmlNode.GetNodeList("ItemsData_Tab>0>ItemsData");
        for (int i = 0, iLen = pItemDataList.Count; i < iLen; i++)
        {
            XMLNode pItemData = pItemDataList[i] as XMLNode;

            ItemVO pItemVO = new ItemVO();
            // Every numeric field goes through int.Parse, so one missing or non-numeric value
            // throws and stops the whole load.
            pItemVO.bInventoryUse = int.Parse(pItemData.GetValue("item_inventoryuse>0>_text")) == 1 ? true : false;
            pItemVO.nDuration = int.Parse(pItemData.GetValue("item_duration>0>_text"));
            pItemVO.nFunc = int.Parse(pItemData.GetValue("item_functofunc>0>_text"));
            pItemVO.nFuncParam = int.Parse(pItemData.GetValue("item_funcparam>0>_text"));
            pItemVO.nID = int.Parse(pItemData.GetValue("item_id>0>_text"));
            pItemVO.nItemFunc = int.Parse(pItemData.GetValue("item_func>0>_text"));
            pItemVO.nParam = int.Parse(pItemData.GetValue("item_param1>0>_text"));
            pItemVO.nResID = int.Parse(pItemData.GetValue("item_icon>0>_text"));
            pItemVO.nType = int.Parse(pItemData.GetValue("item_class>0>_text"));
            pItemVO.nUnLockLevel = int.Parse(pItemData.GetValue("item_uselevel>0>_text"));
            pItemVO.pShowItemList = SplitToList.Split<string>(pItemData.GetValue("item_show>0>_text"), '|');
            pItemVO.strDesc = LMForConf.combinLang(pItemData.GetValue("item_desc>0>_text"), pItemData);
            pItemVO.strName = LMForConf.combinLang(pItemData.GetValue("item_name>0>_text"), pItemData);
            // Indexer assignment means a repeated item_id keeps the last row instead of throwing.
            m_pDictionary[pItemVO.nID] = pItemVO;
           
            
        }

        _isDone = true;
    }

    public Dictionary<int, ItemVO> pDictionary
    {
        get
        {
            // Unlike the raw field, this getter never returns null, even before SetSource.
            if (m_pDictionary == null)
            {
                m_pDictionary = new Dictionary<int, ItemVO>();
            }

            return m_pDictionary;
        }
    }

    public ItemVO GetItemVOByID(int nID)
    {
        // Requires SetSource to have run; an id that is not in the table throws.
        if (m_pDictionary.ContainsKey(nID) == true)
        {
            return m_pDictionary[nID];
        }

        throw new System.Exception("无法找到物品,ID : " + nID);
    }

    public int GetItemPriceByID(int nID)
    {
        List <ShopItemVO> pShopItemVOList = ShopConfProxy.GetInstance.GetShopItemVOByItemID(nID);
        // -1 marks an item with no shop entry; otherwise the cheapest price, since
        // GetShopItemVOByItemID sorts by ascending price.
        if (pShopItemVOList.Count == 0)
        {
            return -1;
        }
        return pShopItemVOList[0].nPrice;
    }
    public void setSourceInNewThread()
    {
        // Returns at once if a load has already finished.
        if (isDone)
            return;

        System.Threading.Thread newThread = new System.Threading.Thread(() => {
            SetSource();
        });
        newThread.IsBackground = true;
        newThread.Start();
    }
    public bool isDone { get { return _isDone; } }
    private bool _isDone;
}
