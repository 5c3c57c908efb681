/*
 * Loads the alliance shop catalogue from the conf_alligoods_c XML text resource and serves it by
 * product ID and by type. The singleton is created lazily and its constructor runs SetSource, so
 * the first GetInstance access parses the whole file. Each row becomes an AllianceShopItemVO that
 * resolves its item through ItemConfProxy, so item config must be readable by then. Lookups throw
 * rather than return null when an ID or type is absent.
 */
using UnityEngine;
using System.Collections.Generic;
using XmlParser;
using data;

/*
* @Description: 同盟商店配置代理
*/
public class AllianceShopConfProxy
{
	#region Function

    /// <summary>
    /// 单例对象
    /// </summary>
    private static AllianceShopConfProxy m_pInstance;

    /// <summary>
    /// 商城字典
    /// </summary>
    private Dictionary<int,AllianceShopItemVO> m_pDictionary;


    /// <summary>
    /// 商城字典
    /// </summary>
    private Dictionary<int, List<AllianceShopItemVO>> m_pTypeDictionary;
    /// <summary>
    /// 构造函数
    /// </summary>
    public AllianceShopConfProxy()
    {
        SetSource();
    }

    /// <summary>
    /// 单例对象
    /// </summary>
    public static AllianceShopConfProxy GetInstance
    {
        get
        {
            if( m_pInstance == null)
            {
                // The first access builds the proxy and parses the config. HasInstance lets
                // callers check for the proxy without triggering that load.
                m_pInstance = new AllianceShopConfProxy();
            }

            return m_pInstance;
        }
    }

    /// <summary>
    /// 判断是否创建了单例对象了
    /// </summary>
    public static bool HasInstance
    {
        get
        {
            return m_pInstance != null;
        }
    }

    /// <summary>
    /// 设置商城源数据
    /// </summary>
    public void SetSource()
    {
        // Both dictionaries are rebuilt from scratch, so calling SetSource again replaces the
        // catalogue rather than adding to it.
        m_pDictionary = new Dictionary<int, AllianceShopItemVO>();

        m_pTypeDictionary = new Dictionary<int, List<AllianceShopItemVO>>();
        string source = TResources.loadText("conf/conf_alligoods_c");
        XMLParser _parser = new XMLParser();
        XMLNode _node = _parser.Parse (source);

		XMLNodeList _xml_nodeList = _node.GetNodeList ("Conf_AlliGoods_Tab>0>Conf_AlliGoods");
		int _length = _xml_nodeList.Count;

		for (int i=0; i<_length; i++)
		{
			XMLNode _element = _xml_nodeList[i] as XMLNode;
            // Each field must parse as an int. int.Parse throws otherwise, and the rows after that
            // one are not read.
            AllianceShopItemVO pAllianceShopItemVO = new AllianceShopItemVO(int.Parse(_element.GetValue("alligoods_itemid>0>_text")));
            pAllianceShopItemVO.nProductID = int.Parse(_element.GetValue("alligoods_id>0>_text"));
            pAllianceShopItemVO.nPrice = int.Parse(_element.GetValue("alligoods_price>0>_text"));
            pAllianceShopItemVO.nType = int.Parse(_element.GetValue("alligoods_class>0>_text"));
            // Keyed by product ID. A repeated ID overwrites the earlier row here, but both rows
            // are still appended to their type list below.
            m_pDictionary[pAllianceShopItemVO.nProductID] = pAllianceShopItemVO;

            //按类型分
            if(m_pTypeDictionary.ContainsKey(pAllianceShopItemVO.nType) == false)
            {
                m_pTypeDictionary[pAllianceShopItemVO.nType] = new List<AllianceShopItemVO>();
            }

            m_pTypeDictionary[pAllianceShopItemVO.nType].Add(pAllianceShopItemVO);
        }

    }


    /// <summary>
    /// 字典目录
    /// </summary>
    public Dictionary<int, AllianceShopItemVO> pDictionary
    {
        get
        {
            if(m_pDictionary == null)
            {
                m_pDictionary = new Dictionary<int, AllianceShopItemVO>();
            }
            return m_pDictionary;
        }
    }

    /// <summary>
    /// 根据ID获取
    /// </summary>
    /// <param name="nID">ID</param>
    public AllianceShopItemVO GetAllianceShopItemVOByID(int nID)
    {
        if(m_pDictionary.ContainsKey(nID))
        {
            return m_pDictionary[nID];
        }

        // Unknown IDs throw instead of returning null. Callers such as
        // AllianceShopService.GetAllianceShopItemVOsList therefore fail on any stocked ID that is
        // missing from the config.
        throw new System.Exception("无法找到商品,ID : " + nID);
    }

    /// <summary>
    /// 获取指定类型目录
    /// </summary>
    public List<List<AllianceShopItemVO>> GetALLTypeAllianceShopItemVOsList()
    {
        // Collects the lists for types 1 to 5 in that order and skips absent types. Type 0 and
        // types above 5 are never included. For example, types {1, 3, 7} give two lists: type 1,
        // then type 3.
        List<List<AllianceShopItemVO>> pDataList = new List<List<AllianceShopItemVO>>();
        //策划要求按指定类型顺序展示
        for(int i = 1;i < 6;i++)
        {
            if(m_pTypeDictionary.ContainsKey(i))
            {
                pDataList.Add(m_pTypeDictionary[i]);
            }
        }

        return pDataList;
    }

    /// <summary>
    /// 获取指定类型目录
    /// </summary>
    public List<AllianceShopItemVO> GetAllianceShopItemVOsByType(int nType)
    {
        if(m_pTypeDictionary.ContainsKey(nType))
        {
            List<AllianceShopItemVO> pList = m_pTypeDictionary[nType];

            // The stored list itself is returned, so a caller that modifies it changes the
            // catalogue.
            return pList;
        }


        throw new System.Exception("无法找到商品类型,Type : " + nType);
    }
	#endregion
}
