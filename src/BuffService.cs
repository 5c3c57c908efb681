/*
 * Keeps the player's buff list in the login data in step with the server and answers buff queries.
 * Responses arrive through the SocketWrapper handler registered in OnInitialize. A successful add
 * shows a hint and updates the item count and resources. Add responses and change notices both
 * pass through OnBuffChange, which replaces the stored entry and dispatches ON_BUFF_CHANGE.
 * Queries merge the BuffConfProxy configuration with that stored list. ShowBuffAlert checks army
 * and conflict rules and can defer a use to a confirmation callback.
 */
using data;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 增益道具服务
/// </summary>
public class BuffService : TInstanceWithEventDispatcher<BuffService>
{

    #region 事件定义

    /// <summary>
    /// buff状态变化
    /// </summary>
    public const string ON_BUFF_CHANGE = "ON_BUFF_CHANGE";

    #endregion

    #region 模板方法

    /// <summary>
    /// 初始化
    /// </summary>
    protected override void OnInitialize()
    {
        // OnDispose removes this same handler, so a disposed service stops receiving messages.
        SocketWrapper.Instance.OnSeverMsg += OnSeverMsg;

        m_bIsInit = true;
    }
    /// <summary>
    /// 释放资源
    /// </summary>
    protected override void OnDispose()
    {
        SocketWrapper.Instance.OnSeverMsg -= OnSeverMsg;

        base.OnDispose();
    }

    #endregion

    #region 服务器消息

    /// <summary>
    /// 服务器消息回执
    /// </summary>
    private void OnSeverMsg(CsInfo pCsInfo)
    {
        // Only the add-buff response and the buff-change notice are handled; other commands are
        // ignored.
        if (pCsInfo.cmd == CmdID.RspAddBuff)
        {
            #region 激活增益道具

            // A result of 0 is success; any other value only shows a failure alert and leaves the
            // stored buffs unchanged.
            if (pCsInfo.result == 0)
            {
                ItemVO pItemVO = ItemConfProxy.GetInstance.GetItemVOByID(pCsInfo.ext_info1.rsp_add_buff.item_info.item_id);
                GameHint.show(LM.getText("com@GetBuff") + pItemVO.strName, TResources.loadSprite(pItemVO.strIcon, "png"), 0f, true);
                
                PackService.GetInstance.SetUserItemCount(pCsInfo.ext_info1.rsp_add_buff.item_info);

                new HandleSourceChangeInfoCommand().excute(pCsInfo.ext_info1.rsp_add_buff.source_change_info);

                // OnBuffChange runs last, so ON_BUFF_CHANGE fires after the item count and
                // resource changes are applied.
                OnBuffChange(pCsInfo.ext_info1.rsp_add_buff.item_buff);
            }
            else
            {             
                Alert.Show(null, LM.getText("com@GetBuffFail"), null, "");
            }

            #endregion
        }
        else if (pCsInfo.cmd == CmdID.RspNoticeBuffChange)
        {
            #region 增益状态变化通知

            if (pCsInfo.result == 0)
            {
                // A notice can carry several buffs; each one is stored and announced with its own
                // event.
                foreach (ItemBuff pItemBuff in pCsInfo.ext_info1.rsp_notice_buff_change.item_buff)
                {
                    OnBuffChange(pItemBuff);
                }
            }

            #endregion
        }
    }

    #endregion

    #region 数据接口

    /// <summary>
    /// 获取玩家拥有的所有提升属性道具列表
    /// </summary>
    /// <returns></returns>
    public List<ItemBuff> GetALLItemBuffList()
    {
        // When it has entries, the stored list itself is returned and shared with OnBuffChange;
        // when it is missing or empty, a new empty list is returned and changes to it are not
        // kept.
        if (LoginService.hasInstance && LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.buff_info != null && LoginService.Instance.loginInfo.home_user_data.buff_info.item_buff != null && LoginService.Instance.loginInfo.home_user_data.buff_info.item_buff.Count > 0)
            return LoginService.Instance.loginInfo.home_user_data.buff_info.item_buff;
        else
            return new List<ItemBuff>();
    }

    /// <summary>
    /// 获取所有功用道具列表
    /// </summary>
    /// <returns></returns>
    public List<BuffAdvancedVO> GetALLBuffAdvancedVO()
    {
        // The dictionary is keyed by config id, so every configured buff appears once, even
        // without a player entry; Dictionary.Add throws if two configs share an nID.
        Dictionary<int, BuffAdvancedVO> dic = new Dictionary<int, BuffAdvancedVO>();
        foreach (KeyValuePair<int, BuffVO> pair in BuffConfProxy.GetInstance.pDictionary)
        {
            BuffAdvancedVO pBuffAdvancedVO = new BuffAdvancedVO(pair.Value);
            dic.Add(pBuffAdvancedVO.pBuffVO.nID, pBuffAdvancedVO);
        }
        
        List<ItemBuff> pItemBuffList = GetALLItemBuffList();
        foreach (ItemBuff pItemBuff in pItemBuffList)
        {
            // Player buffs whose id is not in the configuration are left out of the result.
            if (dic.ContainsKey(pItemBuff.buff_id))
            {
                dic[pItemBuff.buff_id].pItemBuff = pItemBuff;
            }
        }
        
        // The result follows the dictionary's enumeration order, which is not a guaranteed order.
        return new List<BuffAdvancedVO>(dic.Values);
    }

    /// <summary>
    /// 根据功用道具类型，获取玩家拥有的功用道具列表
    /// </summary>
    /// <returns></returns>
    public List<BuffAdvancedVO> GetBuffAdvancedVOListByType(int nType)
    {
        // Each call builds the full merged list again, then keeps the entries whose config type
        // equals nType.
        List<BuffAdvancedVO> pBuffAdvancedVOList = GetALLBuffAdvancedVO().FindAll(delegate(BuffAdvancedVO pBuffAdvancedVO)
        {
            return pBuffAdvancedVO.pBuffVO.nType == nType;
        });

        return pBuffAdvancedVOList;
    }
    
    /// <summary>
    /// 获取增益信息数据
    /// </summary>
    /// <param name="nID"></param>
    /// <returns></returns>
    public ItemBuff GetBuffInfoByID(int nID)
    {
        // Gives the first stored entry with that buff id, or the default value when none matches.
        return GetALLItemBuffList().Find(delegate(ItemBuff pItemBuff)
        {
            return pItemBuff.buff_id == nID;
        });
    }

    /// <summary>
    /// 根据增益道具ID，获取高级VO信息
    /// </summary>
    /// <param name="nID"></param>
    /// <returns></returns>
    public BuffAdvancedVO GetBuffAdvancedVOByID(int nID)
    {
        // With no stored entry, the VO is built from the id alone.
        ItemBuff pItemBuff = GetBuffInfoByID(nID);
        if (pItemBuff != null)
            return new BuffAdvancedVO(pItemBuff);
        else
            return new BuffAdvancedVO(nID);
    }

    #endregion

    #region 功能方法

    /// <summary>
    /// 使用增益道具
    /// </summary>
    /// <param name="pItemVO"></param>
    public uint UseBuffItem(ItemVO pItemVO)
    {
        // The item's function code selects the buff config, and the request carries both the item
        // id and that buff id.
        BuffVO pBuffVO = BuffConfProxy.GetInstance.GetBuffVOByItemFunc(pItemVO.nItemFunc);

        CsInfo pCsInfo = new CsInfo();
        pCsInfo.ext_info1 = new CsExtInfo1();
        pCsInfo.cmd = CmdID.ReqAddBuff;

        CmdReqAddBuff pCmdReqAddBuff = new CmdReqAddBuff();
        pCmdReqAddBuff.item_id = pItemVO.nID;
        pCmdReqAddBuff.buff_id = pBuffVO.nID;
        pCsInfo.ext_info1.req_add_buff = pCmdReqAddBuff;

        // Returns whatever SendData returns; the stored buffs change only when the response
        // arrives in OnSeverMsg.
        return SocketWrapper.Instance.SendData(pCsInfo);
    }
    
    /// <summary>
    /// 改变增益数据
    /// </summary>
    private void OnBuffChange(ItemBuff pItemBuff)
    {
        if (pItemBuff != null && LoginService.hasInstance && LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.buff_info != null && LoginService.Instance.loginInfo.home_user_data.buff_info.item_buff != null)
        {
            // Removing every entry with the same buff_id before adding leaves at most one entry
            // per id, with the newest at the end.
            LoginService.Instance.loginInfo.home_user_data.buff_info.item_buff.RemoveAll(delegate(ItemBuff pInfo)
            {
                return pInfo.buff_id == pItemBuff.buff_id;
            });

            LoginService.Instance.loginInfo.home_user_data.buff_info.item_buff.Add(pItemBuff);

            DebugUtil.Log("BuffID : " + pItemBuff.buff_id + " EndTime : " + pItemBuff.end_time);
        }

        // The event fires even when nothing was stored, for a null buff or missing login data.
        DispatchEvent(ON_BUFF_CHANGE, pItemBuff);
    }

    /// <summary>
    /// 显示Buff警告
    /// </summary>
    public bool ShowBuffAlert(ItemVO pItemVO, System.Action hCallBack)
    {
        //转换成BuffVO
        BuffVO pBuffVO = BuffConfProxy.GetInstance.GetBuffVOByItemFunc(pItemVO.nItemFunc);
        //得到BuffAdvancedVO
        BuffAdvancedVO pBuffAdvancedVO = GetBuffAdvancedVOByID(pBuffVO.nID);

        #region 出征军队和探索增益不能同时开启判断

        //如果是出征军队增益，就判断正在出征的队伍和侦察队伍
        if (pBuffAdvancedVO.pBuffVO.nID == 1)
        {
            // For buff id 1, armies from both out_army and source_army are checked, and the first
            // one of the five listed types blocks activation.
            List<data.ArmyShowInfo> pArmyShowInfoList = new List<ArmyShowInfo>();
            foreach (data.ArmyInfo pArmyInfo in LoginService.Instance.loginInfo.home_user_data.army_info.out_army)
            {
                pArmyShowInfoList.Add(pArmyInfo.show_info);
            }

            foreach (data.OutArmySourceInfo pOutArmySourceInfo in LoginService.Instance.loginInfo.home_user_data.army_info.source_army)
            {
                pArmyShowInfoList.Add(pOutArmySourceInfo.army_info.show_info);
            }


            foreach (data.ArmyShowInfo pArmyShowInfo in pArmyShowInfoList)
            {
                if (pArmyShowInfo.type == (int)ArmyType.Expedition || pArmyShowInfo.type == (int)ArmyType.Monster || pArmyShowInfo.type == (int)ArmyType.Gather || pArmyShowInfo.type == (int)ArmyType.World || pArmyShowInfo.type == (int)ArmyType.ResourceCount)
                {
                    Alert.Show(null, LM.getText("com@CantEnableBuffByArmy", MartchNameUtil.getName(pArmyShowInfo), pBuffAdvancedVO.pBuffVO.strName), null, "");
                    // This alert carries no callback, so the use is blocked; true tells the caller
                    // an alert has taken over.
                    return true;
                }
            }
        }

        #endregion
        
        #region 冲突警告
        //已激活，直接替换
        if (pBuffAdvancedVO.bIsActive)
        {
            // For an already active buff the callback is only handed to the alert's handler
            // instead of running now.
            Alert.Show(LM.getText("Buff@Replace", pBuffAdvancedVO.pBuffVO.strName), delegate(object pParam)
            {
                if (hCallBack != null)
                    hCallBack();
            }, null, null);

            return true;
        }

        //先检查冲突的增益道具

        //当前开启的冲突的增益道具
        List<BuffAdvancedVO> pConflictBuffList = new List<BuffAdvancedVO>();
        // Only conflicting buffs that are active now count; inactive ones are ignored.
        foreach (int nBuffID in pBuffAdvancedVO.pBuffVO.pConflictIDList)
        {
            BuffAdvancedVO pTempBuffAdvancedVO = TInstanceWithEventDispatcher<BuffService>.GetInstance.GetBuffAdvancedVOByID(nBuffID);
            if (pTempBuffAdvancedVO.bIsActive)
            {
                pConflictBuffList.Add(pTempBuffAdvancedVO);
            }
        }

        //如果冲突，弹出提示
        if (pConflictBuffList.Count > 0)
        {
            string strConflictName = string.Empty;
            foreach (BuffAdvancedVO pConflictBuffAdvancedVO in pConflictBuffList)
            {
                // Example: active conflicts named A and B produce "A B " with a trailing space.
                strConflictName += pConflictBuffAdvancedVO.pBuffVO.strName + " ";
            }

            Alert.Show(LM.getText("Buff@Conflict", pBuffAdvancedVO.pBuffVO.strName, strConflictName), delegate(object pParam)
            {
                if (hCallBack != null)
                    hCallBack();

            }, null, null);

            return true;
        }
        #endregion

        // false means no alert was shown, and the caller may use the item right away.
        return false;
    }
    #endregion



    /// <summary>
    /// 强制刷新
    /// </summary>
    public void ForceUpdate()
    {
        DebugUtil.Log("BuffService - ForceUpdate");
        // ON_BUFF_CHANGE is dispatched without any buff data.
        DispatchEvent(ON_BUFF_CHANGE);
    }
}
