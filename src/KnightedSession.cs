/*
 * Builds the title list for one title type by pairing configured title entries with ownership data
 * from the server, then fills in owner and alliance details through a chain of asynchronous
 * requests. CreateSession resets state, requests hero info or reads a kingdom record for the
 * target, and OnCreateSession asks the miracle service for center data (types 1 and 4) or boss
 * user data (types 2 and 3). GenerateList maps each returned title to its entry. Type 3 stores the
 * owner as a server and finishes, while the other types go on to request user and then alliance
 * simple info. Each response handler removes its own listener pair before acting, and
 * ON_SESSION_CHANGE is dispatched when a chain ends with data; failures show an alert and dispatch
 * nothing.
 */
using System ;
using System.Collections.Generic ;
using UnityEngine ;
using clientProto ;
using data ;

/// <summary>
/// 头衔session
/// </summary>
public class KnightedSession : TInstanceWithEventDispatcher<KnightedSession>
{
    /// <summary>
    /// 头衔Session发生改变
    /// </summary>
    public const string ON_SESSION_CHANGE = "ON_SESSION_CHANGE" ;
    /// <summary>
    /// Set by the boss user data reply; arrival of center data clears it, and arrival of boss data
    /// clears the center data, so at most one of the two replies is held.
    /// </summary>
    private BossUserData m_pBossUserData ;
    private CenterData m_pCenterData ;
    private List<KnightedAdvancedVO> m_pKnightedAdvancedVOList ;
    /// <summary>
    /// Holds the hero info reply for types 1, 2 and 4, or the kingdom record for type 3; it is null
    /// until then and after Clear.
    /// </summary>
    private object m_pTargetInfo ;
    /// <summary>
    /// Set only by the three-argument CreateSession; Clear does not reset it.
    /// </summary>
    private int m_nServerID ;
    private int m_nTargetID ;
    private int m_nType ;
    /// <summary>
    /// Transaction index returned by the user info request; OnGetUserInfoSuccess ignores replies
    /// carrying any other index.
    /// </summary>
    private uint m_uTransDex ;
    public KnightedSession()
    {
        // The list must exist before any CreateSession call, because Clear empties it without a
        // null check.
        m_pKnightedAdvancedVOList = new List<KnightedAdvancedVO>() ;
        Initialize() ;
    }
    public object pTargetInfo
    {
        get{
            return m_pTargetInfo ;
        }
    }
    public int nTargetID
    {
        get{
            return m_nTargetID ;
        }
    }
    public int nType
    {
        get{
            return m_nType ;
        }
    }
    public int nServerID
    {
        get{
            return m_nServerID ;
        }
    }
    /// <summary>
    /// Returns the live list, not a copy; entries are filled in place as replies arrive, so they
    /// are complete only when ON_SESSION_CHANGE is dispatched.
    /// </summary>
    public List<KnightedAdvancedVO> pKnightedAdvancedVOList
    {
        get{
            return m_pKnightedAdvancedVOList ;
        }
    }
    /// <summary>
    /// 初始化
    /// </summary>
    protected override void OnInitialize()
    {
        m_bIsInit = true ;
    }
    /// <summary>
    /// 释放
    /// </summary>
    protected override void OnDispose()
    {
        // Listeners for every step of the chain are removed because disposal can happen while a
        // request is still pending; hero and alliance listeners are removed only when those
        // services have an instance.
        Clear();
        if(TInstanceWithEventDispatcher<HeroService>.HasInstance)
        {
            TInstanceWithEventDispatcher<HeroService>.GetInstance.RemoveEventListener("RSP_CMD_RSP_HERO_INFO_FAIL",OnGetHeroInfoFail);
            TInstanceWithEventDispatcher<HeroService>.GetInstance.RemoveEventListener("RSP_CMD_RSP_HERO_INFO_SUCCESS",OnGetHeroInfoSuccess);
        }
        MiracleService.Instance.removeEventListener("ON_GET_BOSS_USER_DATA_FAIL",OnGetBossUserDataFail);
        MiracleService.Instance.removeEventListener("ON_GET_BOSS_USER_DATA_SUCCESS",OnGetBossUserDataSuccess);
        MiracleService.Instance.removeEventListener("ON_GET_MIRACLE_INFO",OnGetCenterDataSuccess);
        MiracleService.Instance.removeEventListener("ON_GET_MIRACLE_INFO_FAIL",OnGetCenterDataFail);
        if(AllianceCreateAndJoinService.hasIntance())
        {
            AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO",OnGetUserInfoSuccess);
            AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO_FAIL",OnGetUserInfoFail);
            AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_SIMPLE_INFO",OnGetAllianceInfoSuccess);
            AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_SIMPLE_INFO_FAIL",OnGetAllianceInfoFail);
        }
        if(m_pKnightedAdvancedVOList != null)
        {
            m_pKnightedAdvancedVOList = null;
        }
        base.OnDispose() ;
    }
    /// <summary>
    /// 创建头衔数据
    /// </summary>
    /// <param name="nTargetID">目标编号</param>
    /// <param name="nServer">服务器编号</param>
    /// <param name="nType">类型</param>
    public void CreateSession(int nTargetID , int nServer , int nType)
    {
        // State is reset before validation, so types 1 and 4 with a server id of 0 or less return
        // early, leaving type 0, an empty list and no request made.
        Clear() ;
        if(nType == 1 || nType == 4)
        {   if(nServer <=0)
            {      return ; }
        }
        m_nServerID = nServer ;
        m_nTargetID = nTargetID;
        // The hero request runs alongside the title request started below. Its reply only sets
        // pTargetInfo and dispatches nothing, so either reply may arrive first.
        if(nType == 1 || nType == 2 || nType == 4)
        {
            TInstanceWithEventDispatcher<HeroService>.GetInstance.AddEventListener("RSP_CMD_RSP_HERO_INFO_SUCCESS",OnGetHeroInfoSuccess) ;
            TInstanceWithEventDispatcher<HeroService>.GetInstance.AddEventListener("RSP_CMD_RSP_HERO_INFO_FAIL",OnGetHeroInfoFail) ;
            TInstanceWithEventDispatcher<HeroService>.GetInstance.reqHeroPropertyOrPlayerDetails(m_nTargetID);
        }
        else if(nType == 3)
        {
            m_pTargetInfo = KingdomProxy.instance.getKingdomVOByID(m_nTargetID);
        }
        else
        {
            // Any type outside 1–4, including 0, throws here before any title request is made.
            throw new Exception("传入类型头衔错误,类型 : "+nType) ;
        }
        OnCreateSession(nServer , nType) ;
    }
    /// <summary>
    /// 获取英雄信息失败
    /// </summary>
    /// <param name="pEvent"></param>
    private void OnGetHeroInfoFail(TEvent pEvent)
    {
        TInstanceWithEventDispatcher<HeroService>.GetInstance.RemoveEventListener("RSP_CMD_RSP_HERO_INFO_SUCCESS",OnGetHeroInfoSuccess) ;
        TInstanceWithEventDispatcher<HeroService>.GetInstance.RemoveEventListener("RSP_CMD_RSP_HERO_INFO_FAIL",OnGetHeroInfoFail) ;
        // The title request was already started by OnCreateSession, and it continues even after
        // this failure.
        Alert.Show(null , LM.getText("com@GetKnightedFail") , null , string.Empty);
    }
    /// <summary>
    /// 获取英雄信息成功
    /// </summary>
    /// <param name="pEvent"></param>
    private void OnGetHeroInfoSuccess(TEvent pEvent)
    {
        TInstanceWithEventDispatcher<HeroService>.GetInstance.RemoveEventListener("RSP_CMD_RSP_HERO_INFO_SUCCESS",OnGetHeroInfoSuccess) ;
        TInstanceWithEventDispatcher<HeroService>.GetInstance.RemoveEventListener("RSP_CMD_RSP_HERO_INFO_FAIL",OnGetHeroInfoFail) ;
        m_pTargetInfo = pEvent.data as CmdRspHeroInfo ;
    }
    /// <summary>
    /// 创建头衔数据
    /// </summary>
    /// <param name="nServer">服务器编号</param>
    /// <param name="nType">类型</param>
    public void CreateSession(int nServer , int nType)
    {
        // This overload sets no target, so the target id stays 0 after Clear; the server id is
        // passed only to the center data request, and type 0 ends with an empty session and no
        // request.
        Clear() ;
        OnCreateSession(nServer , nType) ;
    }
    /// <summary>
    /// 创建Session
    /// </summary>
    /// <param name="nServer"></param>
    /// <param name="nType"></param>
    private void OnCreateSession(int nServer , int nType)
    {
        m_nType = nType ;
        if(m_nType == 0)
        {   return ;        }
        // One wrapper is created for each configured title of this type; owner, server and
        // alliance fields stay unset until replies fill them in.
        List<KnightedVO> pKnightedVOList = KnightedConfProxy.GetInstance.GetKnightedVOListByType(m_nType) ;
        pKnightedVOList.ForEach((KnightedVO pKnightedVO)=>
        {
            KnightedAdvancedVO pKnightedAdvancedVO = new KnightedAdvancedVO() ;
            pKnightedAdvancedVO.pKnightedVO = pKnightedVO ;
            m_pKnightedAdvancedVOList.Add(pKnightedAdvancedVO) ;
        });
        // Types 1 and 4 read title ownership from center data for the given server, while types 2
        // and 3 read it from boss user data, which takes no server argument.
        if(m_nType == 1 || m_nType == 4)
        {
            MiracleService.Instance.addEventListener("ON_GET_MIRACLE_INFO" , OnGetCenterDataSuccess) ;
            MiracleService.Instance.addEventListener("ON_GET_MIRACLE_INFO_FAIL" , OnGetCenterDataFail) ;
            MiracleService.Instance.reqMiracleInfo(nServer) ;
        }
        else if(m_nType == 2 || m_nType == 3)
        {
            MiracleService.Instance.addEventListener("ON_GET_BOSS_USER_DATA_SUCCESS" , OnGetBossUserDataSuccess) ;
            MiracleService.Instance.addEventListener("ON_GET_BOSS_USER_DATA_FAIL" , OnGetBossUserDataFail) ;
            MiracleService.Instance.reqGetBossUserData() ;
        }
        else
        {
            throw new Exception("传入类型头衔错误,类型 : "+nType) ;
        }
    }
    /// <summary>
    /// 获取BOSS用户信息失败
    /// </summary>
    /// <param name="pEvent"></param>
    private void OnGetBossUserDataFail(TEvent pEvent)
    {
        MiracleService.Instance.removeEventListener("ON_GET_BOSS_USER_DATA_SUCCESS" , OnGetBossUserDataSuccess) ;
        MiracleService.Instance.removeEventListener("ON_GET_BOSS_USER_DATA_FAIL" , OnGetBossUserDataFail) ;
        Alert.Show(null , LM.getText("com@GetKnightedFail") , null , string.Empty);
    }
    /// <summary>
    /// 获取BOSS用户信息成功
    /// </summary>
    /// <param name="pEvent"></param>
    private void OnGetBossUserDataSuccess(TEvent pEvent)
    {
        MiracleService.Instance.removeEventListener("ON_GET_BOSS_USER_DATA_SUCCESS" , OnGetBossUserDataSuccess) ;
        MiracleService.Instance.removeEventListener("ON_GET_BOSS_USER_DATA_FAIL" , OnGetBossUserDataFail) ;
        m_pBossUserData = pEvent.data as BossUserData ;
        m_pCenterData = null ;
        // Type 2 uses the user title list and type 3 the country title list from the same reply.
        if(m_nType == 2)
        {
            GenerateList(m_pBossUserData.user_title_list) ;
        }
        else if(m_nType == 3)
        {
            GenerateList(m_pBossUserData.country_title_list) ;
        }
    }
    /// <summary>
    /// 获取指挥官数据失败
    /// </summary>
    /// <param name="pEvent"></param>
    private void OnGetCenterDataFail(TEvent pEvent)
    {
        MiracleService.Instance.removeEventListener("ON_GET_MIRACLE_INFO" , OnGetCenterDataSuccess) ;
        MiracleService.Instance.removeEventListener("ON_GET_MIRACLE_INFO_FAIL" , OnGetCenterDataFail) ;
        Alert.Show(null , LM.getText("com@GetKnightedFail") , null , string.Empty);
    }
    /// <summary>
    /// 获取指挥官数据成功
    /// </summary>
    /// <param name="pEvent"></param>
    private void OnGetCenterDataSuccess(TEvent pEvent)
    {
        MiracleService.Instance.removeEventListener("ON_GET_MIRACLE_INFO" , OnGetCenterDataSuccess) ;
        MiracleService.Instance.removeEventListener("ON_GET_MIRACLE_INFO_FAIL" , OnGetCenterDataFail) ;
        m_pCenterData = pEvent.data as CenterData ;
        m_pBossUserData = null ;
        GenerateList(m_pCenterData.title_list) ;
    }
    private void GenerateList(List<TitleInfo> pTitleInfoList)
    {
        // Each title is matched by id to a configured wrapper, and titles with no matching wrapper
        // are skipped. For type 3 the owner value is stored as a server id, and the session is
        // then complete.
        if(m_nType == 3)
        {
            pTitleInfoList.ForEach(delegate(TitleInfo pInfo){
                KnightedAdvancedVO pKnightedAdvancedVO = m_pKnightedAdvancedVOList.Find((KnightedAdvancedVO pVO)=>
                {
                    return pVO.pKnightedVO.nID == pInfo.title_id ;
                });
                if(pKnightedAdvancedVO != null)
                {
                    pKnightedAdvancedVO.nServer = pInfo.own ;
                }
            }) ;
            DispatchEvent(ON_SESSION_CHANGE) ;
        }
        else if(m_nType == 1 || m_nType == 2 || m_nType == 4)
        {
            // Owner ids are collected without duplicates so that each user is requested once;
            // titles owned by users 7, 7 and 9 give the list [7, 9].
            List<int> pUserIDList = new List<int>() ;
            pTitleInfoList.ForEach(delegate(TitleInfo pInfo){
                KnightedAdvancedVO pKnightedAdvancedVO = m_pKnightedAdvancedVOList.Find((KnightedAdvancedVO pVO)=>
                {
                    return pVO.pKnightedVO.nID == pInfo.title_id ;
                });
                if(pKnightedAdvancedVO != null)
                {
                    pKnightedAdvancedVO.nUserID = pInfo.own ;
                    if(pUserIDList.IndexOf(pInfo.own) == -1)
                    {
                        pUserIDList.Add(pInfo.own) ;
                    }
                }
            }) ;
            // When no title matched there is nothing to look up, so the change event fires at
            // once.
            if(pUserIDList.Count > 0)
            {
                AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO",OnGetUserInfoSuccess) ;
                AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO_FAIL",OnGetUserInfoFail) ;
                m_uTransDex = AllianceCreateAndJoinService.instance.reqUserSimpleInfo(pUserIDList) ;
            }
            else
            {
                DispatchEvent(ON_SESSION_CHANGE) ;
            }
        }
    }
    /// <summary>
    /// 获取用户信息失败
    /// </summary>
    /// <param name="pEvent"></param>
    private void OnGetUserInfoFail(TEvent pEvent)
    {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO",OnGetUserInfoSuccess) ;
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO_FAIL",OnGetUserInfoFail) ;
        Alert.Show(null , LM.getText("com@GetKnightedFail") , null , string.Empty);
    }
    /// <summary>
    /// 获取用户信息成功
    /// </summary>
    /// <param name="pEvent"></param>
    private void OnGetUserInfoSuccess(TEvent pEvent)
    {
        // A reply for another transaction is ignored, and the listeners stay in place for the
        // matching reply.
        if(pEvent.transDex != m_uTransDex)
        {   return ;        }
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO",OnGetUserInfoSuccess) ;
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO_FAIL",OnGetUserInfoFail) ;
        List<UserSimpleInfo> pUserSimpleInfoList = pEvent.data as List<UserSimpleInfo> ;
        List<int> pAllianceIDList = new List<int>() ;
        // Every wrapper whose user id matches a returned uin gets that user's info and alliance
        // id, and alliance ids are gathered without duplicates in the same way as the user ids.
        m_pKnightedAdvancedVOList.ForEach((KnightedAdvancedVO pVO)=>{
            UserSimpleInfo pFoundInfo = pUserSimpleInfoList.Find((UserSimpleInfo pInfo)=>{
                return pInfo.uin == pVO.nUserID ;
            }) ;
            if(pFoundInfo != null)
            {
                pVO.pUserSimpleInfo = pFoundInfo ;
                pVO.nAllianceID = pFoundInfo.union_id ;
                if(pAllianceIDList.IndexOf(pFoundInfo.union_id) == -1)
                {
                    pAllianceIDList.Add(pFoundInfo.union_id) ;
                }
            }
        }) ;
        // An empty alliance id list, meaning no user matched, ends the chain here.
        if(pAllianceIDList.Count > 0)
        {
            AllianceCreateAndJoinService.instance.addEventListener("ON_GET_ALLIANCE_SIMPLE_INFO",OnGetAllianceInfoSuccess) ;
            AllianceCreateAndJoinService.instance.addEventListener("ON_GET_ALLIANCE_SIMPLE_INFO_FAIL",OnGetAllianceInfoFail) ;
            AllianceCreateAndJoinService.instance.reqAllianceSimpleInfo(pAllianceIDList) ;
        }
        else
        {
            DispatchEvent(ON_SESSION_CHANGE) ;
        }
    }
    /// <summary>
    /// 获取阵营信息失败
    /// </summary>
    /// <param name="pEvent"></param>
    private void OnGetAllianceInfoFail(TEvent pEvent)
    {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_SIMPLE_INFO",OnGetAllianceInfoSuccess) ;
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_SIMPLE_INFO_FAIL",OnGetAllianceInfoFail) ;
        Alert.Show(null , LM.getText("com@GetKnightedFail") , null , string.Empty);
    }
    /// <summary>
    /// 获取阵营信息成功
    /// </summary>
    /// <param name="pEvent"></param>
    private void OnGetAllianceInfoSuccess(TEvent pEvent)
    {
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_SIMPLE_INFO",OnGetAllianceInfoSuccess) ;
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_ALLIANCE_SIMPLE_INFO_FAIL",OnGetAllianceInfoFail) ;
        List<UnionSimpleInfo> pUnionSimpleInfoList = pEvent.data as List<UnionSimpleInfo> ;
        // Alliance info is attached by alliance id, so titles whose owners share an alliance point
        // to the same record.
        m_pKnightedAdvancedVOList.ForEach((KnightedAdvancedVO pVO)=>{
            UnionSimpleInfo pFoundInfo = pUnionSimpleInfoList.Find((UnionSimpleInfo pInfo)=>{
                return pInfo.union_id == pVO.nAllianceID ;
            }) ;
            if(pFoundInfo != null)
            {
                pVO.pUnionSimpleInfo = pFoundInfo ;
            }
        }) ;
		// Final step of the chain for types 1, 2 and 4.
		DispatchEvent(ON_SESSION_CHANGE) ;
    }
    private void Clear()
    {
        // Resets per-session data but not the server id or the transaction index; the list is
        // emptied in place, so it stays the same object that pKnightedAdvancedVOList returns.
        m_nTargetID = 0;
        m_nType = 0 ;
        m_pBossUserData = null ;
        m_pCenterData = null ;
        m_pKnightedAdvancedVOList.Clear() ;
        m_pTargetInfo = null ;
    }
}
