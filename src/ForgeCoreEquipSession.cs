/*
 * Keeps one shared forge selection as a lazily created singleton: at most one core and at most one
 * part per part nType. It also keeps working stock lists of cores and parts whose quantities drop
 * when an item is picked and rise when it is returned. The service event ON_GET_FORGE_INFO calls
 * CreateSession, which rebuilds the stock and clears the selection. SwitchSession filters one
 * category of stock into pForgeVOList for display. Add and RemovePart move items between stock and
 * selection, then UpdateValue recomputes the time, resource and cash totals and events notify
 * listeners. Forge sends the selection and these totals to the service.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ForgeCoreEquipSession : TEventDispatcher
{
    public const string ON_SELECT_CHANGE = "ON_SELECT_CHANGE";
    public const string ON_NEED_SESSION_CHANGE = "ON_NEED_SESSION_CHANGE";
    public const string ON_SESSION_CHANGE = "ON_SESSION_CHANGE";
    private static ForgeCoreEquipSession m_pInstance = null;

    private ForgeCoreVO m_pForgeCoreVO;
    /// <summary>
    /// Created only in GenerateList, so CreateSession must run before Add, SwitchSession or any
    /// removal touches the stock lists.
    /// </summary>
    private List<ForgeCoreAdvancedVO> m_pForgeCoreAdvancedVOList;
    private List<ForgePartAdvancedVO> m_pForgePartAdvancedVOList;
    private List<ForgePartVO> m_pForgePartVOList;
    /// <summary>
    /// Stays null until SwitchSession runs with type 0 or 1.
    /// </summary>
    private List<object> m_pForgeVOList;
    /// <summary>
    /// Holds the IDs of the selected parts in step with m_pForgePartVOList, and IsChosen reads it.
    /// </summary>
    private List<int> m_pSelectItemIDList;

    private bool m_bCanForge;
    private ulong m_ulBuildTime;
    private ulong m_ulCash;
    private ulong m_ulResource;

    public ForgeCoreEquipSession()
    {
        m_pForgePartVOList = new List<ForgePartVO>( );
        m_pSelectItemIDList = new List<int>( );
        // The singleton registers for service updates when it is created, so each later forge-info
        // event rebuilds the session.
        ForgeService.GetInstance.addEventListener( "ON_GET_FORGE_INFO", OnGetForgeInfo ) ;
    }

    public static ForgeCoreEquipSession GetInstance
    {
        get
        {
            if( m_pInstance == null )
            {
                m_pInstance = new ForgeCoreEquipSession( );
            }
            return m_pInstance;
        }
    }

    public static bool HasInstance
    {
        get
        {
            // Lets callers check for the singleton without calling GetInstance, which would create
            // it and register the listener.
            return m_pInstance == null ? false : true;
        }
    }

    public ForgeCoreVO pForgeCoreVO
    {
        get
        {
            return m_pForgeCoreVO ;
        }
    }

    public List<ForgePartVO> pForgePartVOList
    {
        get
        {
            return m_pForgePartVOList ;
        }
    }

    //装备铸造物品用列表pForgeVOList
    public List<object> pForgeVOList
    {
        get
        {
            return m_pForgeVOList ;
        }
    }
    
    public bool bCanForge
    {
        get
        {
            return m_bCanForge ;
        }
    }

    public int nBuildTime
    {
        get
        {
            return ( int )m_ulBuildTime ;
        }
    }

    public int nCash
    {
        get
        {
            return ( int )m_ulCash ;
        }
    }

    public int nResource
    {
        get
        {
            return ( int )m_ulResource ;
        }
    }

    ~ForgeCoreEquipSession()
    {
        ForgeService.GetInstance.removeEventListener( "ON_GET_FORGE_INFO" , OnGetForgeInfo ) ;
    }

    private void OnGetForgeInfo( TEvent pEvent )
    {
        CreateSession( ) ;
    }

    public void CreateSession()
    {
        //获取铸造用列表
        GenerateList( ) ;
        // GenerateList runs before the selection is cleared, and only ON_SELECT_CHANGE is sent
        // here, so pForgeVOList keeps its old contents until SwitchSession is called again.
        m_bCanForge = false ;
        m_pForgeCoreVO = null ;
        m_pForgePartVOList.Clear( ) ;
        m_pSelectItemIDList.Clear( ) ;
        m_ulBuildTime = 0 ;
        m_ulCash = 0 ;
        m_ulResource = 0 ;
        dispatchEvent( ON_SELECT_CHANGE ) ;
    }
    
    private void GenerateList()
    {
        //初始化装备铸造用铸造核心
        m_pForgeCoreAdvancedVOList = new List<ForgeCoreAdvancedVO>( ) ;
        // New CorePartsInfo objects are built, copying only uid and count, instead of reusing the
        // service's info objects, so stock counts changed later start from these copies.
        ForgeService.GetInstance.GetForgeCoreAdvancedVOList( ).ForEach( ( pForgeCoreAdvancedVO ) => 
        {
            data.CorePartsInfo pCorePartsInfo = new data.CorePartsInfo( ) ;
            pCorePartsInfo.cp_uid = pForgeCoreAdvancedVO.pCorePartsInfo.cp_uid ;
            pCorePartsInfo.cp_num = pForgeCoreAdvancedVO.pCorePartsInfo.cp_num ;
            m_pForgeCoreAdvancedVOList.Add( new ForgeCoreAdvancedVO( pCorePartsInfo ) ) ;
        } ) ;

        //初始化装备铸造用铸造零部件
        m_pForgePartAdvancedVOList = new List<ForgePartAdvancedVO>( ) ;
        ForgeService.GetInstance.GetForgePartAdvancedVOList( ).ForEach( ( pForgePartAdvancedVO ) => 
        {
            data.SparePartsInfo pSparePartsInfo = new data.SparePartsInfo( ) ;
            pSparePartsInfo.sp_uid = pForgePartAdvancedVO.pSparePartsInfo.sp_uid ;
            pSparePartsInfo.sp_num = pForgePartAdvancedVO.pSparePartsInfo.sp_num ;
            m_pForgePartAdvancedVOList.Add( new ForgePartAdvancedVO( pSparePartsInfo ) ) ;
        } ) ;
    }

    public void SwitchSession(int nType , int nShowType)
    {
        //Core 和 Part
        if( nType == 0 )
        {
            m_pForgeVOList = DataProviderUtil.getDataProvier( m_pForgeCoreAdvancedVOList.FindAll( ( pForgeCoreAdvancedVO ) => 
            {
                // The incoming nShowType counts from zero while the VO's counts from one; for
                // example, tab 0 keeps items whose nShowType is 1.
                return pForgeCoreAdvancedVO.pForgeCoreVO.nShowType == nShowType + 1 ;
            } ) ) ;
        }
        else if( nType == 1 )
        {
            m_pForgeVOList = DataProviderUtil.getDataProvier( m_pForgePartAdvancedVOList.FindAll( ( pForgePartAdvancedVO ) => 
            {
                return pForgePartAdvancedVO.pForgePartVO.nShowType == nShowType + 1 ;
            } ) ) ;
        }
        else
        {
            // Any other nType leaves pForgeVOList as it was and sends no event.
            return ;
        }

        dispatchEvent( ON_SESSION_CHANGE ) ;
    }

    public void Add( object pVO )
    {
        if( pVO is ForgeCoreAdvancedVO )
        {
            ForgeCoreAdvancedVO pForgeCoreAdvancedVO = pVO as ForgeCoreAdvancedVO ;
            if( m_pForgeCoreVO != null )
            {
                // The current core goes back to stock before the new one is taken. Re-adding the
                // same core therefore returns it and takes it again, leaving the count unchanged.
                RemoveForgeCoreVO( m_pForgeCoreVO ) ;
            }
            m_pForgeCoreVO = pForgeCoreAdvancedVO.pForgeCoreVO ;
                
            //Num该铸造核心在列表中移除-1
            ForgeCoreAdvancedVO pFindForgeCoreAdvancedVO = m_pForgeCoreAdvancedVOList.Find( ( pData ) => 
            {
                return pData.pForgeCoreVO.nID == pForgeCoreAdvancedVO.pForgeCoreVO.nID ;
            } ) ;
            // The picked core must still be in stock, because Find's result is used without a null
            // check. A count of 1 removes the entry so it disappears from the list; otherwise the
            // count drops, for example from 3 to 2.
            if( pFindForgeCoreAdvancedVO.pCorePartsInfo.cp_num == 1 )
            {
                m_pForgeCoreAdvancedVOList.Remove( pFindForgeCoreAdvancedVO ) ;
            }
            else
            {
                --pFindForgeCoreAdvancedVO.pCorePartsInfo.cp_num ;
            }
        }
        else if( pVO is ForgePartAdvancedVO )
        {
            ForgePartAdvancedVO pForgePartAdvancedVO = pVO as ForgePartAdvancedVO ;
            //如果你在选择部件,自动替换掉之前的
            ForgePartVO pFindForgePartVO = m_pForgePartVOList.Find( ( pData ) => 
            {
                return pData.nType == pForgePartAdvancedVO.pForgePartVO.nType ;
            } ) ;
            if( pFindForgePartVO != null )
            {
                // Any part of the same nType is returned to stock first, so each part type appears
                // at most once in the selection.
                RemoveForgePartVO( pFindForgePartVO ) ;
            }
            m_pSelectItemIDList.Add( pForgePartAdvancedVO.pForgePartVO.nID ) ;
            m_pForgePartVOList.Add( pForgePartAdvancedVO.pForgePartVO ) ;
            
            //Num该零部件在列表中移除-1
            ForgePartAdvancedVO pFindForgePartAdvancedVO = m_pForgePartAdvancedVOList.Find( ( pData ) => 
            {
                return pData.pForgePartVO.nID == pForgePartAdvancedVO.pForgePartVO.nID ;
            } ) ;
            // Same rule as for cores: the last unit removes the stock entry, and more than one
            // only decrements.
            if( pFindForgePartAdvancedVO.pSparePartsInfo.sp_num == 1 )
            {
                m_pForgePartAdvancedVOList.Remove( pFindForgePartAdvancedVO ) ;
            }
            else
            {
                --pFindForgePartAdvancedVO.pSparePartsInfo.sp_num ;
            }
        }

        UpdateValue( ) ;
        // Listeners are told in this order: first that the stock list should refresh, then that
        // the selection changed.
        dispatchEvent( ON_NEED_SESSION_CHANGE ) ;
        dispatchEvent( ON_SELECT_CHANGE ) ;
    }
    

    private void UpdateValue()
    {
        m_ulBuildTime = 0 ;
        m_ulCash = 0 ;
        m_ulResource = 0 ;
        // Forging needs a core and at least one part.
        if( m_pForgeCoreVO != null && m_pForgePartVOList.Count > 0 )
        {
            m_bCanForge = true ;
        }
        else
        {
            m_bCanForge = false ;
        }
        if( m_pForgeCoreVO != null )
        {
            m_ulBuildTime += ( ulong )m_pForgeCoreVO.nBuildtime ;
            m_ulResource += ( ulong )m_pForgeCoreVO.nCost ;
        }
        // Build time and resource add up over the core and every part; for example, a core at
        // 100/50 and a part at 60/30 give 160 time and 80 resource.
        foreach( ForgePartVO pForgePartVO in m_pForgePartVOList )
        {
            m_ulBuildTime += ( ulong )pForgePartVO.nBuildtime ;
            m_ulResource += ( ulong )pForgePartVO.nCost ;
        }
        int nRateTime = 0 ;
        //计算所有建筑里面最大的
        List<BuildingVO> pList = BuildingService.instance.getBuildingListByType( ParamConfProxy.instance.GetIntParam( "equipworkshop_class" )) ;
        if( pList != null && pList.Count > 0 )
        {
            foreach( BuildingVO pVO in pList )
            {
                if( pVO.baseInfo.status != 2 && pVO.baseInfo.status != 3 )
                {
                    BuildingScaleVO pBuildingScaleVO = BuildingScaleConfProxy.GetInstance.GetBuildingScaleVOByID( pVO.advancedVO.id ) ;
                    // Keeps the largest nRate among workshop buildings whose status is neither 2
                    // nor 3; it stays 0 when no such building exists.
                    nRateTime = pBuildingScaleVO.nRate <= nRateTime ? nRateTime : pBuildingScaleVO.nRate ;
                }
            }
        }

        // Cash is the time-based cash plus the resource-based cash, then passed through GetCash.
        m_ulCash += CalculateCashUtil.GetCashByTime( m_ulBuildTime , 0 ) ;
        m_ulCash += CalculateCashUtil.GetCashByResource( m_ulResource , 5 , 0 ) ;
        m_ulCash = CalculateCashUtil.GetCash( m_ulCash ) ;
        // The rate reduction is applied last, so the cash above is based on the unreduced build
        // time.
        m_ulBuildTime = CalculateCashUtil.Reducing( m_ulBuildTime , nRateTime ) ;
    }

    public void RemovePart( object pVO )
    {
        if( pVO is ForgeCoreVO )
        {
            RemoveForgeCoreVO( pVO as ForgeCoreVO ) ;
        }
        else if( pVO is ForgeCoreAdvancedVO )
        {
            RemoveForgeCoreVO( ( pVO as ForgeCoreAdvancedVO ).pForgeCoreVO ) ;
        }
        else if( pVO is ForgePartVO )
        {
            RemoveForgePartVO( pVO as ForgePartVO ) ;
        }
        else if( pVO is ForgePartAdvancedVO )
        {
            RemoveForgePartVO( ( pVO as ForgePartAdvancedVO ).pForgePartVO ) ;
        }
        // Totals and events are updated even if pVO matched none of the four types.
        UpdateValue( ) ;
        dispatchEvent( ON_NEED_SESSION_CHANGE ) ;
        dispatchEvent( ON_SELECT_CHANGE ) ;
    }

    private void RemoveForgeCoreVO( ForgeCoreVO pForgeCoreVO )
    {
        // Only the currently selected core can be returned; anything else throws.
        if( m_pForgeCoreVO == null || m_pForgeCoreVO.nID != pForgeCoreVO.nID )
        {
            throw new Exception( "无法移除" ) ;
        }

        ForgeCoreAdvancedVO pFindForgeCoreAdvancedVO = m_pForgeCoreAdvancedVOList.Find( ( pData ) => 
        {
            // This lambda reads m_pForgeCoreVO, so the field is cleared only at the end of the
            // method.
            return pData.pForgeCoreVO.nID == m_pForgeCoreVO.nID ;
        } ) ;
        if( pFindForgeCoreAdvancedVO != null )
        {
            ++pFindForgeCoreAdvancedVO.pCorePartsInfo.cp_num ;
        }
        else 
        {
            // When the last unit had been taken and its entry removed, the entry is rebuilt with
            // count 1 and the list is sorted again.
            data.CorePartsInfo pCorePartsInfo = new data.CorePartsInfo( ) ;
            pCorePartsInfo.cp_uid = m_pForgeCoreVO.nID ;
            pCorePartsInfo.cp_num = 1 ;
            m_pForgeCoreAdvancedVOList.Add( new ForgeCoreAdvancedVO( pCorePartsInfo ) ) ;
            m_pForgeCoreAdvancedVOList.Sort( ) ;
        }
        m_pForgeCoreVO = null ;
    }

    private void RemoveForgePartVO( ForgePartVO pForgePartVO )
    {
        ForgePartVO pFindForgePartVO = m_pForgePartVOList.Find( ( pData ) => 
        {
            return pData.nID == pForgePartVO.nID ;
        } ) ;
        if( pFindForgePartVO == null )
        {
            // Throws when no selected part has this ID.
            throw new Exception( "无法移除" ) ;
        }
        // The ID list and the selected-part list are changed together so that IsChosen stays in
        // step with the selection.
        m_pSelectItemIDList.Remove( pForgePartVO.nID ) ;
        
        ForgePartAdvancedVO pFindForgePartAdvancedVO = m_pForgePartAdvancedVOList.Find( ( pData ) => 
        {
            return pData.pForgePartVO.nID == pForgePartVO.nID ;
        } ) ;
        if( pFindForgePartAdvancedVO != null )
        {
            ++pFindForgePartAdvancedVO.pSparePartsInfo.sp_num ;
        }
        else 
        {
            data.SparePartsInfo pSparePartsInfo = new data.SparePartsInfo( ) ;
            pSparePartsInfo.sp_uid = pForgePartVO.nID ;
            pSparePartsInfo.sp_num = 1 ;
            m_pForgePartAdvancedVOList.Add( new ForgePartAdvancedVO( pSparePartsInfo ) ) ;
            m_pForgePartAdvancedVOList.Sort( ) ;
        }

        // Removes the matched selected instance, so a different object with the same ID still
        // clears the selection.
        m_pForgePartVOList.Remove( pFindForgePartVO ) ;
    }

    public uint Forge( bool bIsInstant = false)
    {
        // Sends the totals through their int-cast properties, together with the current core and
        // parts.
        return ForgeService.GetInstance.ForgeCoreEquip( m_pForgeCoreVO , m_pForgePartVOList , bIsInstant , nCash , nResource , nBuildTime ) ;
    }

    public bool IsChosen( object pVO )
    {
        if( pVO is ForgeCoreAdvancedVO )
        {
            if( m_pForgeCoreVO == null )
            {
                return false ;
            }
            return ( pVO as ForgeCoreAdvancedVO ).pForgeCoreVO.nID == m_pForgeCoreVO.nID ;
        }
        if( pVO is ForgePartAdvancedVO )
        {
            // Parts are checked by ID through m_pSelectItemIDList, while cores are compared
            // directly with the selected core.
            return m_pSelectItemIDList.IndexOf( ( pVO as ForgePartAdvancedVO ).pForgePartVO.nID ) != -1 ;
        }
        return false ;
    }
}
