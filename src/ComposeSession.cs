/*
 * Holds the compose screen's state in a lazily created shared instance. CreateSession loads the
 * candidates for one of four categories. Add turns a picked item into a display list: its compose
 * target first, then copies of the item. Compose and ComposeALL send the first copy and the target
 * to ForgeService. Listeners hear ON_SESSION_CREATED and ON_SELECT_CHANGE and read results through
 * the read-only properties; CreateSession must run before Add, and Add must leave at least two
 * entries before either compose call.
 */
using System.Collections.Generic;

public class ComposeSession : TEventDispatcher
{
    /// <summary>
    /// Created on the first read of GetInstance; HasInstance checks it without creating one.
    /// </summary>
    private static ComposeSession m_pInstance = null;

    public static ComposeSession GetInstance
    {
        get 
        {
            if (m_pInstance == null)
            {
                m_pInstance = new ComposeSession();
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

    public const string ON_SELECT_CHANGE = "ON_SELECT_CHANGE";
    public const string ON_SESSION_CREATED = "ON_SESSION_CREATED";
    /// <summary>
    /// Candidates of the current category, bound by ComposeView as its list source; refilled by
    /// CreateSession.
    /// </summary>
    private List<object> m_pForgeVOList;
    /// <summary>
    /// Built by Add: index 0 is the compose target's configuration entry, followed by
    /// m_nSelectItemNum references to the picked object.
    /// </summary>
    private List<object> m_pShowForgeVOList;
    private bool m_bCanCompose;
    private bool m_bIsTopLevel;
    private int m_nSelectItemID;
    private int m_nSelectItemNum;
	/// <summary>
	/// 1 core, 2 part, 3 jewel, 4 material, set by Add.
	/// </summary>
	private int m_nSelectItemType;
    
    public List<object> pForgeVOList
    {
        get { return m_pForgeVOList; }
    }

    public List<object> pShowForgeVOList
    {
        get { return m_pShowForgeVOList; }
    }

    public int nSelectItemNum
    {
        get { return m_nSelectItemNum; }
    }
	
	public int nSelectItemType
    {
        get { return m_nSelectItemType; }
    }

    public int nSelectItemID
    {
        get { return m_nSelectItemID; }
    }

    public bool bCanCompose
    {
        get { return m_bCanCompose; }
    }
       
    public bool bIsTopLevel
    {
        get { return m_bIsTopLevel; }
    }

    public ComposeSession()
    {
        m_pForgeVOList = new List<object>();
        m_pShowForgeVOList = new List<object>();
    }

    /// <summary>
    /// nType 0 loads cores and 1 loads parts, each followed by their locked entries; 2 loads jewels
    /// and 3 materials; any other value leaves the candidate list empty.
    /// </summary>
    public void CreateSession(int nType)
    {
   		m_pForgeVOList.Clear();
        switch (nType)
        {
            case 0:
                m_pForgeVOList.AddRange(DataProviderUtil.getDataProvier(ForgeService.GetInstance.GetForgeCoreAdvancedVOList()));
                m_pForgeVOList.AddRange(DataProviderUtil.getDataProvier(ForgeService.GetInstance.GetLockedForgeCoreAdvancedVOList()));
                break;
            case 1:
                m_pForgeVOList.AddRange(DataProviderUtil.getDataProvier(ForgeService.GetInstance.GetForgePartAdvancedVOList()));
                m_pForgeVOList.AddRange(DataProviderUtil.getDataProvier(ForgeService.GetInstance.GetLockedForgePartAdvancedVOList()));
                break;
            case 2:
                m_pForgeVOList.AddRange(DataProviderUtil.getDataProvier(ForgeService.GetInstance.GetForgeJewelAdvancedVOList()));
                break;
            case 3:
                m_pForgeVOList.AddRange(DataProviderUtil.getDataProvier(ForgeService.GetInstance.GetForgeMaterialAdvancedVOList()));
                break;
        }
        dispatchEvent(ON_SESSION_CREATED);
        m_pShowForgeVOList.Clear();
        // Raised before the selection fields below are reset; ComposeView only sets a flag here
        // and reads them in its next Update, so it sees the reset values. m_bIsTopLevel and
        // m_nSelectItemType keep their previous values.
        dispatchEvent(ON_SELECT_CHANGE);
        m_nSelectItemID = 0;
        m_nSelectItemNum = 0;
        m_bCanCompose = false;
    }

    /// <summary>
    /// An nComposeTargetID of 0 puts the item's own configuration entry first, with a count of 1
    /// and m_bIsTopLevel set. Otherwise the target's entry goes first and the count comes from the
    /// item's info record. An object of none of the four types leaves the selection fields
    /// unchanged.
    /// </summary>
    public void Add(object pObject)
    {
        m_pShowForgeVOList.Clear();
        if (pObject is ForgeCoreAdvancedVO)
        {
            ForgeCoreAdvancedVO vo = pObject as ForgeCoreAdvancedVO;
            if (vo.pForgeCoreVO.nComposeTargetID == 0)
            {
                m_pShowForgeVOList.Add(ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(vo.pForgeCoreVO.nID));
                m_nSelectItemNum = 1;
                m_bIsTopLevel = true;
            }
            else
            {
                m_pShowForgeVOList.Add(ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(vo.pForgeCoreVO.nComposeTargetID));
                m_nSelectItemNum = vo.pCorePartsInfo.cp_num;
                m_bIsTopLevel = false;
            }
            m_nSelectItemID = vo.pForgeCoreVO.nID;
            m_nSelectItemType = 1;
        }
        else if (pObject is ForgePartAdvancedVO)
        {
            ForgePartAdvancedVO vo = pObject as ForgePartAdvancedVO;
            if (vo.pForgePartVO.nComposeTargetID == 0)
            {
                m_pShowForgeVOList.Add(ForgePartConfProxy.GetInstance.GetForgePartVOByID(vo.pForgePartVO.nID));
                m_nSelectItemNum = 1;
                m_bIsTopLevel = true;
            }
            else
            {
                m_pShowForgeVOList.Add(ForgePartConfProxy.GetInstance.GetForgePartVOByID(vo.pForgePartVO.nComposeTargetID));
                m_nSelectItemNum = vo.pSparePartsInfo.sp_num;
                m_bIsTopLevel = false;
            }
            m_nSelectItemID = vo.pForgePartVO.nID;
            m_nSelectItemType = 2;
        }
        else if (pObject is ForgeJewelAdvancedVO)
        {
            ForgeJewelAdvancedVO vo = pObject as ForgeJewelAdvancedVO;
            if (vo.pForgeJewelVO.nComposeTargetID == 0)
            {
                m_pShowForgeVOList.Add(ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(vo.pForgeJewelVO.nID));
                m_nSelectItemNum = 1;
                m_bIsTopLevel = true;
            }
            else
            {
                m_pShowForgeVOList.Add(ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(vo.pForgeJewelVO.nComposeTargetID));
                m_nSelectItemNum = vo.pGemOrMaterialInfo.gm_num;
                m_bIsTopLevel = false;
            }
            m_nSelectItemID = vo.pForgeJewelVO.nID;
            m_nSelectItemType = 3;
        }
        else if (pObject is ForgeMaterialAdvancedVO)
        {
            ForgeMaterialAdvancedVO vo = pObject as ForgeMaterialAdvancedVO;
            if (vo.pForgeMaterialVO.nComposeTargetID == 0)
            {
                m_pShowForgeVOList.Add(ForgeMaterialConfProxy.GetInstance.GetForgeMaterialVOByID(vo.pForgeMaterialVO.nID));
                m_nSelectItemNum = 1;
                m_bIsTopLevel = true;
            }
            else
            {
                m_pShowForgeVOList.Add(ForgeMaterialConfProxy.GetInstance.GetForgeMaterialVOByID(vo.pForgeMaterialVO.nComposeTargetID));
                m_nSelectItemNum = vo.pGemOrMaterialInfo.gm_num;
                m_bIsTopLevel = false;
            }
            m_nSelectItemID = vo.pForgeMaterialVO.nID;
            m_nSelectItemType = 4;
        }
        // Example: a part with sp_num 9 gives 10 entries, the target at index 0 and nine
        // references to pObject.
        for (int i = 0; i < m_nSelectItemNum; i++)
        {
            m_pShowForgeVOList.Add(pObject);
        }
        // Composing is allowed from a count of 4; a top-level item has count 1, so it never
        // enables composing.
        if (m_nSelectItemNum >= 4)
        {
            m_bCanCompose = true;
        }
        else
        {
            m_bCanCompose = false;
        }
        dispatchEvent(ON_SELECT_CHANGE);
    }

    /// <summary>
    /// Compares IDs with the picked item; an unrecognised type keeps int.MaxValue and so fails to
    /// match any realistic selection.
    /// </summary>
    public bool IsChosen(object pVO)
    {
        int id = int.MaxValue;
        if (pVO is ForgeCoreAdvancedVO)
        {
            id = (pVO as ForgeCoreAdvancedVO).pForgeCoreVO.nID;
        }
        else if (pVO is ForgePartAdvancedVO)
        {
            id = (pVO as ForgePartAdvancedVO).pForgePartVO.nID;
        }
        else if (pVO is ForgeJewelAdvancedVO)
        {
            id = (pVO as ForgeJewelAdvancedVO).pForgeJewelVO.nID;
        }
        else if (pVO is ForgeMaterialAdvancedVO)
        {
            id = (pVO as ForgeMaterialAdvancedVO).pForgeMaterialVO.nID;
        }
        return id == m_nSelectItemID;
    }

    /// <summary>
    /// Index 1 is the picked item and index 0 its target; both must exist, so a successful Add must
    /// come first.
    /// </summary>
    public uint Compose()
    {
        return ForgeService.GetInstance.Compose(m_pShowForgeVOList[1], m_pShowForgeVOList[0], 1);
    }
    
    /// <summary>
    /// The count is the number of whole groups of four: 9 copies give (int)(9/4.0f) = 2, 7 give 1.
    /// </summary>
    public uint ComposeALL()
    {
        return ForgeService.GetInstance.Compose(m_pShowForgeVOList[1], m_pShowForgeVOList[0], (int)(m_nSelectItemNum/4.0f));
    }
}
