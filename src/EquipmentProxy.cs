/*
 * Lazily created singleton holding the normal equipment design table. The constructor's SetSource
 * parses conf/equipdesign_c into one dictionary keyed by id and another grouped by nType. The
 * query methods filter these tables. The getOwn methods wrap the logged-in user's forge articles
 * in EquipmentAdvancedVO, whose constructor calls back into GetEquipmentVOByID for art_type 2
 * articles.
 */
using System.Collections.Generic;
using data;
using XmlParser;

public class EquipmentProxy {
	/************************************************************************/
	//静态实例
	private static EquipmentProxy m_pInstance;
	
	/************************************************************************/
	//普通装备装备表
	private Dictionary <int, EquipmentVO> m_pDictionary;
	/// <summary>
	/// Groups keep file order, and GetEquipmentVOByShowType inspects only the first entry of each
	/// group.
	/// </summary>
	private Dictionary<int,List<EquipmentVO>> m_pTypeDictionary;
	/************************************************************************/

	//构造函数
	public EquipmentProxy(){
		SetSource ();
	}
	
	/************************************************************************/
	//获取全局静态实例
	public static EquipmentProxy GetInstance{
		// The first access parses the whole XML through the constructor.
		get{
			if(m_pInstance == null)
				m_pInstance = new EquipmentProxy ();
			
			return m_pInstance;
		}
	}
	/// <summary>
	/// Lets callers check for an instance without triggering the load.
	/// </summary>
	public static bool HasInstance{
		get{
			return m_pInstance != null;
		}
	}
	/************************************************************************/
	//设置资源
	public void SetSource(){
		// Fresh dictionaries mean a second SetSource call reloads from scratch and drops earlier
		// entries.
		m_pDictionary = new Dictionary<int, EquipmentVO> ();
		m_pTypeDictionary = new Dictionary<int, List<EquipmentVO>> ();

		string strXMLText = TResources.loadText ("conf/equipdesign_c", "xml");
		XMLParser pParser = new XMLParser ();
		XMLNode pRootNode = pParser.Parse (strXMLText);

		XMLNodeList pNodeList = pRootNode.GetNodeList ("EquipDesign_Tab>0>EquipDesign");
		int nCount = pNodeList.Count;
		for(int i=0; i<nCount; i++){
			XMLNode pNode = pNodeList [i] as XMLNode;
			EquipmentVO pVO = new EquipmentVO ();

			// int.Parse throws on any non-numeric value, which aborts the whole load.
			pVO.nID = int.Parse (pNode.GetValue("equipdesign_id>0>_text"));
			pVO.nResID = int.Parse (pNode.GetValue("equipdesign_resid>0>_text"));
			pVO.nType = int.Parse (pNode.GetValue("equipdesign_class>0>_text"));
			pVO.nLevel = int.Parse (pNode.GetValue("equipdesign_rank>0>_text"));
			pVO.time = int.Parse (pNode.GetValue("equipdesign_duration>0>_text"));
			pVO.nDescID = int.Parse (pNode.GetValue("equipdesign_descid>0>_text"));
			pVO.showType = int.Parse (pNode.GetValue("equipdesign_equiptype>0>_text"));
			pVO.func = SplitToIntList.split(pNode.GetValue("equipdesign_func>0>_text"),'|');
			pVO.funcLower = SplitToIntList.split(pNode.GetValue("equipdesign_param1>0>_text"),'|');
			pVO.funcParam = SplitToIntList.split(pNode.GetValue("equipdesign_param2>0>_text"),'|');
			pVO.creatTime = int.Parse (pNode.GetValue("equipdesign_buildtime>0>_text"));
			pVO.cast = int.Parse (pNode.GetValue("equipdesign_res5cost>0>_text"));
			pVO.strMaterial =  pNode.GetValue("equipdesign_material1>0>_text");
			pVO.useLevel = int.Parse(pNode.GetValue("equipdesign_uselevel>0>_text"));
			// Any value above 0 counts as true.
			pVO.isspecial = int.Parse(pNode.GetValue("equipdesign_isspecial>0>_text")) > 0;
			pVO.isevent = int.Parse(pNode.GetValue("equipdesign_isevent>0>_text")) > 0;
			// A duplicate id replaces the earlier entry in m_pDictionary, yet both records stay in
			// the type group.
			m_pDictionary[pVO.nID] = pVO;
			if(!m_pTypeDictionary.ContainsKey(pVO.nType)){
				m_pTypeDictionary[pVO.nType] = new List<EquipmentVO>();
			}
			m_pTypeDictionary[pVO.nType].Add(pVO);
		}
	}
	/************************************************************************/
	//普通装备装备表
	public Dictionary<int,EquipmentVO> pDictionary{
		get{
			if(m_pDictionary == null)
				m_pDictionary = new Dictionary<int, EquipmentVO>();
			return m_pDictionary;
		}
	}
	/************************************************************************/
	//根据ID获取装备
	public EquipmentVO GetEquipmentVOByID(int nID){
		// An unknown id throws instead of returning null, so an article with an unknown art_uid
		// makes the EquipmentAdvancedVO constructor throw.
		if(m_pDictionary.ContainsKey (nID))
			return m_pDictionary [nID];

		throw new System.Exception ("没有找到这件普通装备!装备ID错误:"  + nID);
	}
	
	/************************************************************************/
	//根据材料获取装备
	public List<EquipmentVO> GetEquipmentVOByMaterial(string strMaterial){
		List<EquipmentVO> pList = new List<EquipmentVO>();
		// Scans a copy of all values; result order follows the dictionary's enumeration.
		pList.AddRange (new List<EquipmentVO>(m_pDictionary.Values).FindAll(delegate(EquipmentVO pEquipmentVO) {
			return pEquipmentVO.strMaterial == strMaterial;
		}));

		return pList;
	}
	/************************************************************************/
	//根据类型获取装备列表
	public List<EquipmentVO> GetEquipmentVOByType(int nType){
		List<EquipmentVO> pList = new List<EquipmentVO> ();
		pList.AddRange (new List<EquipmentVO>(m_pDictionary.Values).FindAll ( delegate(EquipmentVO pEquipmentVO) {
			return pEquipmentVO.nType == nType;
		}));
		
		return pList;
	}

	/// <summary>
	/// A group qualifies by its first entry's flags. When bIsEvent is true the show type is
	/// ignored, so every event group with a matching isspecial is returned.
	/// </summary>
	public List<List<EquipmentVO>> GetEquipmentVOByShowType(int nShowType,bool bIsSpecial,bool bIsEvent){
		List<List<EquipmentVO>> pList = new List<List<EquipmentVO>>();
		foreach(KeyValuePair<int,List<EquipmentVO>> item in m_pTypeDictionary)
		{
			EquipmentVO vo = item.Value[0];
			if(vo.isspecial == bIsSpecial && vo.isevent == bIsEvent){
				if(vo.showType == nShowType || bIsEvent){
					pList.Add(item.Value);
				}
			}
			
		}
		
		return pList;
	}
    /// <summary>
    /// Builds a new wrapper for every article on each call, reading current login data.
    /// </summary>
    public List<EquipmentAdvancedVO> getOwnEquipmentAdvancedVOList()
    {
        List<EquipmentAdvancedVO> nEquipmentAdvancedVOList = new List<EquipmentAdvancedVO>();
        foreach (ArticleInfo item in LoginService.Instance.loginInfo.home_user_data.forge_info.article)
        {
            nEquipmentAdvancedVOList.Add(new EquipmentAdvancedVO(item));
        }
        return nEquipmentAdvancedVOList;

    }
	/// <summary>
	/// Rebuilds the full list for each lookup and returns the first article whose art_tab matches,
	/// or null.
	/// </summary>
	public EquipmentAdvancedVO getOwnEquipmentAdvancedVOByTabID(int tabID){
		List<EquipmentAdvancedVO> nEquipmentAdvancedVOList = new List<EquipmentAdvancedVO>();
		nEquipmentAdvancedVOList = getOwnEquipmentAdvancedVOList();
		foreach (EquipmentAdvancedVO item in nEquipmentAdvancedVOList)
        {
            if (item.pArticleInfo.art_tab == tabID)
            {
                return item;
            }
        }
        return null;
		
	}
}
