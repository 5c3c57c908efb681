/*
 * Loads the buff configuration table from an XML resource into a dictionary keyed by buff ID, and
 * answers lookups by ID, by type and by item function. The singleton is created lazily on first
 * access, and its constructor parses the whole file at once, so every query runs against the table
 * loaded at that time. SetSource builds a new dictionary, so calling it again reloads the table
 * from scratch.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using data;

public class BuffConfProxy
{
    /// <summary>
    /// Created on the first GetInstance call; HasInstance checks for it without creating it.
    /// </summary>
    private static BuffConfProxy m_pInstance;

    private Dictionary<int, BuffVO> m_pDictionary;

    public BuffConfProxy()
    {
        SetSource();
    }

    public static BuffConfProxy GetInstance
    {
        get
        {
            if (m_pInstance == null)
            {
                m_pInstance = new BuffConfProxy();
            }

            return m_pInstance;
        }
    }

    public static bool HasInstance
    {
        get
        {
            return !(m_pInstance == null);
        }
    }

    public void SetSource()
    {
        m_pDictionary = new Dictionary<int, BuffVO>();

        string strXML = TResources.loadText( "conf/buffset_c", "xml" );

        XmlParser.XMLParser pXMLParser = new XmlParser.XMLParser();
        XmlParser.XMLNode pRoot = pXMLParser.Parse( strXML );
        
        XmlParser.XMLNodeList pXMLNodeList = pRoot.GetNodeList("BuffSet_Tab>0>BuffSet");

	    int nLen = pXMLNodeList.Count;
	    for( int i = 0; i < nLen; i++ ) {
		
            XmlParser.XMLNode pNode = pXMLNodeList[i] as XmlParser.XMLNode;

		    BuffVO pBuffVO = new BuffVO ();

            // The alliance-shop flag is true only when the field parses to exactly 1; any other
            // number gives false, and non-numeric text makes int.Parse throw.
            pBuffVO.bIsShowAllianceShop = int.Parse(pNode.GetValue("buff_isuniongood>0>_text")) == 1 ? true : false;
		    pBuffVO.nID = int.Parse(pNode.GetValue("buff_id>0>_text"));
		    pBuffVO.nItemFunc = int.Parse(pNode.GetValue("buff_itemfunc>0>_text"));
		    pBuffVO.nResID = int.Parse(pNode.GetValue("buff_resid>0>_text"));
		    pBuffVO.nType = int.Parse(pNode.GetValue("buff_type>0>_text"));
            pBuffVO.pConflictIDList = SplitToIntList.split(pNode.GetValue("buff_conflictbuff>0>_text"), '|');
            pBuffVO.strDesc = LMForConf.combinLang(pNode.GetValue("buff_introdesc>0>_text"), pNode);
            pBuffVO.strDetailDesc = LMForConf.combinLang(pNode.GetValue("buff_fulldesc>0>_text"), pNode);
            pBuffVO.strName = LMForConf.combinLang(pNode.GetValue("buff_name>0>_text"), pNode);
   
            // Assigning through the indexer means a later row with a repeated ID overwrites the
            // earlier row instead of throwing.
            m_pDictionary[pBuffVO.nID] = pBuffVO;
    
        }
    }

    public Dictionary<int,BuffVO> pDictionary
    {
        get
        {
            if (m_pDictionary == null)
            {
                m_pDictionary = new Dictionary<int, BuffVO>();
            }

            return m_pDictionary;
        }
    }

     public BuffVO GetBuffVOByID( int nID ){
        // An unknown ID throws rather than returning null, so the BuffAdvancedVO constructors fail
        // for IDs that are not in the table.
        if( m_pDictionary.ContainsKey( nID ) ){
			
			return m_pDictionary[ nID ];       
		}else{
			throw new Exception("无法查找到增益,ID : " + nID);
		}
    }

    public List<BuffVO> GetBuffVOListByType(int nType)
    {
        List<BuffVO> pList = new List<BuffVO>(m_pDictionary.Values).FindAll(
            delegate(BuffVO pBuffVO)
            {
                return pBuffVO.nType == nType;
            });

        return pList;
    }

    /// <summary>
    /// Returns the first match in dictionary enumeration order, or null when no buff has that item
    /// function.
    /// </summary>
    public BuffVO GetBuffVOByItemFunc(int nItemFunc)
    {
        return  new List<BuffVO>(m_pDictionary.Values).Find(delegate(BuffVO pBuffVO)
        {
                return pBuffVO.nItemFunc == nItemFunc;
        });
    }

}
