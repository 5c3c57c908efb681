/*
 * Keeps the client's copy of the forge inventory in step with the server and builds the forge
 * requests the client sends. The inventory is the forge_info object inside LoginService's login
 * data: unlocked and locked lists of cores and parts, plus gem and material lists. Public request
 * methods fill a CsInfo and pass it to SocketWrapper.SendData, returning what that call returns.
 * Replies come back through OnSeverMsg, which the constructor registers. On a reply with result 0,
 * OnSeverMsg writes the new counts or objects into forge_info and raises the matching change
 * event. SetItem caps unlocked cores and parts at 50, puts the rest in the locked lists, and moves
 * the locked entry with the earliest production date back in once there is room again.
 */
using System;
using System.Collections.Generic;
using data;
/// <summary>
/// Derives from TEventDispatcher, so dispatchEvent broadcasts the string constants below to
/// whatever listeners the UI has registered.
/// </summary>
public class ForgeService : TEventDispatcher
{
	/// <summary>
	/// SetItem raises the core, part, jewel and material events after it touches the matching list,
	/// and the swap reply raises the core or part event too. Each constant's value is its own name.
	/// </summary>
	public const string ON_FORGE_CORE_CHANGE		= "ON_FORGE_CORE_CHANGE";			//核心锻造图纸更新
	public const string ON_FORGE_PART_CHANGE		= "ON_FORGE_PART_CHANGE";			//部件锻造图纸更新
	public const string ON_FORGE_JEWEL_CHANGE		= "ON_FORGE_JEWEL_CHANGE";			//宝石锻造材料更新
	public const string ON_FORGE_MATERIAL_CHANGE	= "ON_FORGE_MATERIAL_CHANGE";		//材料锻造材料更新
	public const string ON_FORGE_PACK_CHANGE		= "ON_FORGE_PACK_CHANGE";			//背包信息更新
    /// <summary>
    /// Raised when the whole forge_info is replaced from a ReqGetForgeInfo reply, or when a forging
    /// progress has been stopped.
    /// </summary>
    public const string ON_GET_FORGE_INFO = "ON_GET_FORGE_INFO";

	//单例
	private static ForgeService m_pInstance;

	/// <summary>
	/// Each ForgeService that is built subscribes OnSeverMsg to the socket, and the finalizer
	/// removes that handler again.
	/// </summary>
	public ForgeService()
	{
		SocketWrapper.Instance.OnSeverMsg += OnSeverMsg;
	}

	/// <summary>
	/// The instance is created lazily on first access. Only then is the socket handler registered,
	/// so forge replies are only handled once something has touched GetInstance.
	/// </summary>
	public static ForgeService GetInstance
	{
		get
		{
			if(m_pInstance == null)
			{
				m_pInstance = new ForgeService();
			}
			return m_pInstance;
		}
	}

	/// <summary>
	/// Lets callers test whether the singleton exists without creating it, since creating it also
	/// subscribes to the socket.
	/// </summary>
	public static bool HasInstance
	{
		get{return m_pInstance != null;}
	}

	/// <summary>
	/// Removes the handler that the constructor added to SocketWrapper.Instance.OnSeverMsg.
	/// </summary>
	~ForgeService()
	{
		SocketWrapper.Instance.OnSeverMsg -= OnSeverMsg;
	}

	//接收协议方法
	private void OnSeverMsg(CsInfo pCsInfo)
	{
		// Branches on the reply's cmd. Every branch acts only when result is 0; a reply with any
		// other result changes nothing and raises no event.
		if(pCsInfo.cmd == CmdID.RspForgeInfo) //收到锻造反馈
		{
			if(pCsInfo.result == 0)
			{
				// Each item_num is an absolute count, not a difference: SetItem overwrites the
				// stored count, removes the entry at 0 and raises that kind's change event.
				foreach(ForgeItemInfo tForgeItemInfo in pCsInfo.ext_info.rsp_forge_info.item_info)
				{
					SetItem(tForgeItemInfo);
				}

				LoginService.Instance.updateCash(pCsInfo.ext_info.rsp_forge_info.cash);		//设定元宝数量

				new HandleSourceChangeInfoCommand().excute(pCsInfo.ext_info.rsp_forge_info.sc_info);		//处理资源的变化

				// A non-null pro_info means the forge is timed. The article being forged is
				// recorded and the progress is handed to ProgressService; otherwise the equipment
				// is finished and is handed over at once.
				if(pCsInfo.ext_info.rsp_forge_info.pro_info != null) //有进度增加
				{
					LoginService.Instance.loginInfo.home_user_data.forge_info.forging_art = pCsInfo.ext_info.rsp_forge_info.forging_art;
					ProgressService.instance.updateProgressInfo(pCsInfo.ext_info.rsp_forge_info.pro_info);
				}
				else //锻造成功,装备到背包
				{
					// The VO built from forging_art is used only for the hint's name and icon. The
					// article itself goes to GemEquipmentService.
					EquipmentAdvancedVO tEquipmentAdvancedVO = new EquipmentAdvancedVO(pCsInfo.ext_info.rsp_forge_info.forging_art);
					GameHint.show(LM.getText("com@GetEquipmentSuccess") + tEquipmentAdvancedVO.pEquipmentVO.strName, TResources.loadSprite(tEquipmentAdvancedVO.pEquipmentVO.strIcon,"png"));
					GemEquipmentService.instance.addEquipment(pCsInfo.ext_info.rsp_forge_info.forging_art);
				}
				// After every successful forge a full forge-info request follows. Its reply
				// replaces forge_info as a whole, so the server's state overrides the local edits
				// made above.
				UpdateForgeInfo();
			}
		}
		else if(pCsInfo.cmd == CmdID.RspInventoryUnlockInfo) //收到解锁背包位置信息
		{
			if(pCsInfo.result == 0)
			{
				LoginService.Instance.updateCash(pCsInfo.ext_info.rsp_inventory_unlock_info.cash);
				// art_tabs_info carries inventory_level, which GetUnLockPackPrice reads. Replacing
				// it therefore also raises the next unlock price.
				LoginService.Instance.loginInfo.home_user_data.forge_info.art_tabs_info = pCsInfo.ext_info.rsp_inventory_unlock_info.art_tabs_info;
				dispatchEvent(ON_FORGE_PACK_CHANGE);
			}
		}
		else if(pCsInfo.cmd == CmdID.RspCombineInfo) //收到合成反馈
		{
			if(pCsInfo.result == 0)
			{
				// src_item_info has no item type, so the source entry takes the destination's
				// type. Compose only pairs a source and target of the same kind. The item_num from
				// src_item_info is the source's new count.
				ForgeItemInfo tSourceForgeItemInfo = new ForgeItemInfo();
				tSourceForgeItemInfo.item_info = new DBItemInfo();
				ForgeItemInfo tTargetForgeItemInfo = new ForgeItemInfo();
				tSourceForgeItemInfo.item_type = tTargetForgeItemInfo.item_type = pCsInfo.ext_info.rsp_combine_info.dst_item_info.item_type;
				tSourceForgeItemInfo.item_info.item_id = pCsInfo.ext_info.rsp_combine_info.src_item_info.item_id;
				tSourceForgeItemInfo.item_info.item_num = pCsInfo.ext_info.rsp_combine_info.src_item_info.item_num;
				tTargetForgeItemInfo = pCsInfo.ext_info.rsp_combine_info.dst_item_info;

				// The source is applied before the target, and each SetItem call raises its own
				// change event. A source that has fallen to 0 is removed from whichever list held
				// it.
				SetItem(tSourceForgeItemInfo);		//设定源装备
				SetItem(tTargetForgeItemInfo);		//添加目标装备
				ForgeAlert.Show().InitView(tTargetForgeItemInfo);					//显示提示
			}
		}
		else if(pCsInfo.cmd == CmdID.RspSwapInfo) //收到交换反馈
		{
			if(pCsInfo.result == 0)
			{
				LoginService.Instance.updateCash(pCsInfo.ext_info.rsp_swap_info.cash);		//设定元宝数量

				// item_type 1 swaps cores; any other value is treated as parts. dst_item_id is
				// looked up in the locked list and src_item_id in the unlocked list, and the two
				// entries trade places. The unlocked count therefore stays the same and the cap of
				// 50 still holds.
				if(pCsInfo.ext_info.rsp_swap_info.item_type == 1)		//核心部分交换
				{
					CorePartsInfo tCorePartsInfo = LoginService.Instance.loginInfo.home_user_data.forge_info.core_part_lock.Find(delegate(CorePartsInfo pInfo){
						return pInfo.cp_uid == pCsInfo.ext_info.rsp_swap_info.dst_item_id;});
					CorePartsInfo tTempCorePartsInfo = LoginService.Instance.loginInfo.home_user_data.forge_info.core_part.Find(delegate(CorePartsInfo pInfo){
						return pInfo.cp_uid == pCsInfo.ext_info.rsp_swap_info.src_item_id;});
					LoginService.Instance.loginInfo.home_user_data.forge_info.core_part_lock.Remove(tCorePartsInfo);
					LoginService.Instance.loginInfo.home_user_data.forge_info.core_part.Add(tCorePartsInfo);
					LoginService.Instance.loginInfo.home_user_data.forge_info.core_part_lock.Add(tTempCorePartsInfo);
					LoginService.Instance.loginInfo.home_user_data.forge_info.core_part.Remove(tTempCorePartsInfo);
					// The alert shows the core that has just moved into the unlocked list, with
					// its count.
					ForgeAlert.Show().InitView(new ForgeCoreAdvancedVO(tCorePartsInfo),tCorePartsInfo.cp_num);
					dispatchEvent(ON_FORGE_CORE_CHANGE);
				}
				else //部件部分交换
				{
					// Mirrors the core swap on the spare_part and spare_part_lock lists, using
					// sp_uid as the key.
					SparePartsInfo tSparePartsInfo =  LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part_lock.Find(delegate(SparePartsInfo pInfo){
						return pInfo.sp_uid == pCsInfo.ext_info.rsp_swap_info.dst_item_id;});
					SparePartsInfo tTempSparePartsInfo = LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part.Find(delegate(SparePartsInfo pInfo){
						return pInfo.sp_uid == pCsInfo.ext_info.rsp_swap_info.src_item_id;});
					LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part_lock.Remove(tSparePartsInfo);
					LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part.Add(tSparePartsInfo);
					LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part_lock.Add(tTempSparePartsInfo);
					LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part.Remove(tTempSparePartsInfo);
					ForgeAlert.Show().InitView(new ForgePartAdvancedVO(tSparePartsInfo),tSparePartsInfo.sp_num);
					dispatchEvent(ON_FORGE_PART_CHANGE);
				}
			}
		}
		else if(pCsInfo.cmd == CmdID.RspDiscardInfo) //丢弃物品反馈
		{
			if(pCsInfo.result == 0)
			{
				// The discard reply carries the item's remaining count, so SetItem sets that count
				// or removes the entry when it reaches 0.
				ForgeItemInfo tForgeItemInfo = new ForgeItemInfo();
				tForgeItemInfo.item_type = pCsInfo.ext_info.rsp_discard_info.item_type;
				tForgeItemInfo.item_info = pCsInfo.ext_info.rsp_discard_info.item_info;

				SetItem(tForgeItemInfo);
			}
		}
        else if (pCsInfo.cmd == CmdID.RspGetForgeInfo)
        {
            if (pCsInfo.result == 0)
            {
                // Replaces the whole forge_info object rather than merging into it, so every list
                // is rebuilt from the server's copy.
                LoginService.Instance.loginInfo.home_user_data.forge_info = pCsInfo.ext_info.rsp_get_forge_info.forge_info;

                dispatchEvent(ON_GET_FORGE_INFO);
            }
        }
        else if (pCsInfo.cmd == CmdID.RspProgressStop) //停止进度
        {
            if (pCsInfo.result == 0)
            {
                // Stops of other progress types are left to other handlers; only a stopped forging
                // progress updates the forge state here.
                if (pCsInfo.ext_info1.rsp_progress_stop.del_progress.type == ProgressType.ForgingProgress) //只有取消锻造的时候才需要协议广播
                {
                    new HandleSourceChangeInfoCommand().excute(pCsInfo.ext_info1.rsp_progress_stop.source_change_info);		//处理资源的变化
                    ProgressService.instance.updateProgressInfo(pCsInfo.ext_info1.rsp_progress_stop.del_progress);

                    // Clears forging_art to an empty ArticleInfo so that no article still appears
                    // as being forged. The check guards against LoginService or forge_info not
                    // existing yet.
                    if (LoginService.hasInstance && LoginService.Instance.loginInfo.home_user_data.forge_info != null)
                    {
                        LoginService.Instance.loginInfo.home_user_data.forge_info.forging_art = new ArticleInfo();
                    }
                    dispatchEvent(ON_GET_FORGE_INFO);
                }
            }
        }
	}

	/// <summary>
	/// Returns the first progress in ProgressService's list whose type is ForgingProgress, or null
	/// when none is running.
	/// </summary>
	public ProgressInfo GetProgressInfo()
	{
	    return ProgressService.instance.getProgressList().Find(delegate(ProgressInfo pProgressInfo){
	        return pProgressInfo.type == ProgressType.ForgingProgress;});
	}

	public uint CancelProgress(ProgressInfo pProgressInfo)
	{
        // The progress is identified by its progress_inst. The request travels in ext_info1, not
        // ext_info, and its reply is handled by the RspProgressStop branch.
        CmdReqProgressStop tCmdReqProgressStop = new CmdReqProgressStop();
        tCmdReqProgressStop.progress_inst_id = pProgressInfo.progress_inst;
        CsInfo tCsInfo = new CsInfo();
        tCsInfo.cmd = CmdID.ReqProgressStop;
        tCsInfo.ext_info1 = new CsExtInfo1();
        tCsInfo.ext_info1.req_progress_stop = tCmdReqProgressStop;
        return SocketWrapper.Instance.SendData(tCsInfo);
	}
	//取得当前核心总数量
	public int GetCoreTotalNum()
	{
	    // Counts only the unlocked core list. It returns 0 when the login data or forge_info is
	    // missing, and SetItem uses it for the limit of 50.
	    int nCoreTotalNum = 0;
	    if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.forge_info != null)
	    {
	        nCoreTotalNum = LoginService.Instance.loginInfo.home_user_data.forge_info.core_part.Count;
	    }
	    return nCoreTotalNum;
	}

	//取得当前锁定核心总数量
	public int GetLockCoreTotalNum()
	{
	    // Counts the core_part_lock list; it returns 0 when forge_info is missing. SetItem uses it
	    // to decide whether a locked core can be promoted.
	    int nLockCoreTotalNum = 0;
		if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.forge_info != null)
	    {
	        nLockCoreTotalNum = LoginService.Instance.loginInfo.home_user_data.forge_info.core_part_lock.Count;
	    }
	    return nLockCoreTotalNum;
	}

	//取得核心物品列表
	public List<ForgeCoreAdvancedVO> GetForgeCoreAdvancedVOList()
	{
	    // Wraps each unlocked core in a new VO and marks it unlocked. The list is then ordered by
	    // the VO type's default comparer, and the result is empty when forge_info is missing.
	    List<ForgeCoreAdvancedVO> tForgeCoreAdvancedVOList = new List<ForgeCoreAdvancedVO>();
	    if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.forge_info != null)
	    {
	        foreach (CorePartsInfo tCorePartsInfo in LoginService.Instance.loginInfo.home_user_data.forge_info.core_part)
	        {
	            ForgeCoreAdvancedVO tTempForgeCoreAdvancedVO = new ForgeCoreAdvancedVO(tCorePartsInfo);
	            tTempForgeCoreAdvancedVO.pForgeCoreVO.bIsLocked = false;
	            tForgeCoreAdvancedVOList.Add(tTempForgeCoreAdvancedVO);
	        }
	    }
	    tForgeCoreAdvancedVOList.Sort();
	    return tForgeCoreAdvancedVOList;
	}

	//取得被锁住的核心物品列表
	public List<ForgeCoreAdvancedVO> GetLockedForgeCoreAdvancedVOList()
	{
	    // Same as the unlocked core list, but built from core_part_lock, with bIsLocked set to
	    // true on each VO.
	    List<ForgeCoreAdvancedVO> tForgeCoreAdvancedVOList = new List<ForgeCoreAdvancedVO>();
	    if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.forge_info != null)
	    {
	        foreach (CorePartsInfo tCorePartsInfo in LoginService.Instance.loginInfo.home_user_data.forge_info.core_part_lock)
	        {
	            ForgeCoreAdvancedVO tTempForgeCoreAdvancedVO = new ForgeCoreAdvancedVO(tCorePartsInfo);
	            tTempForgeCoreAdvancedVO.pForgeCoreVO.bIsLocked = true;
	            tForgeCoreAdvancedVOList.Add(tTempForgeCoreAdvancedVO);
	        }
	    }
	    tForgeCoreAdvancedVOList.Sort();
	    return tForgeCoreAdvancedVOList;
	}


	//取得当前部件总数量
	public int GetPartTotalNum()
	{
	    // Counts only the unlocked parts list, returning 0 without forge_info. SetItem uses it for
	    // the 50 limit on parts.
	    int nPartTotalNum = 0;
	    if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.forge_info != null)
	    {
	        nPartTotalNum = LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part.Count;
	    }
	    return nPartTotalNum;
	}

	//取得当前锁定部件总数量
	public int GetLockPartTotalNum()
	{
	    // Counts spare_part_lock; SetItem checks it before promoting a locked part.
	    int nLockPartTotalNum = 0;
	    if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.forge_info != null)
	    {
	        nLockPartTotalNum = LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part_lock.Count;
	    }
	    return nLockPartTotalNum;
	}

	//取得部件物品列表
	public List<ForgePartAdvancedVO> GetForgePartAdvancedVOList()
	{
	    // New VOs for the unlocked parts, each flagged unlocked and sorted with the VO's default
	    // comparer.
	    List<ForgePartAdvancedVO> tForgePartAdvancedVOList = new List<ForgePartAdvancedVO>();
	    if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.forge_info != null)
	    {
	        foreach (SparePartsInfo tSparePartsInfo in LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part)
	        {
	            ForgePartAdvancedVO tTempForgePartAdvancedVO = new ForgePartAdvancedVO(tSparePartsInfo);
	            tTempForgePartAdvancedVO.pForgePartVO.bIsLocked = false;
	            tForgePartAdvancedVOList.Add(tTempForgePartAdvancedVO);
	        }
	    }
	    tForgePartAdvancedVOList.Sort();
	    return tForgePartAdvancedVOList;
	}

	//取得被锁住部件物品列表
	public List<ForgePartAdvancedVO> GetLockedForgePartAdvancedVOList()
	{
	    // Locked counterpart of the parts list, with bIsLocked set to true.
	    List<ForgePartAdvancedVO> tForgePartAdvancedVOList = new List<ForgePartAdvancedVO>();
	    if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.forge_info != null)
	    {
	        foreach (SparePartsInfo tSparePartsInfo in LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part_lock)
	        {
	            ForgePartAdvancedVO tTempForgePartAdvancedVO = new ForgePartAdvancedVO(tSparePartsInfo);
	            tTempForgePartAdvancedVO.pForgePartVO.bIsLocked = true;
	            tForgePartAdvancedVOList.Add(tTempForgePartAdvancedVO);
	        }
	    }
	    tForgePartAdvancedVOList.Sort();
	    return tForgePartAdvancedVOList;
	}

	//取得宝石物品列表
	public List<ForgeJewelAdvancedVO> GetForgeJewelAdvancedVOList()
	{
	    // Gems have no locked list or cap, so every entry of forge_info.gem is wrapped and sorted.
	    List<ForgeJewelAdvancedVO> tForgeJewelAdvancedVOList = new List<ForgeJewelAdvancedVO>();
	    if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.forge_info != null)
	    {
	        foreach (GemOrMaterialInfo tGemOrMaterialInfo in LoginService.Instance.loginInfo.home_user_data.forge_info.gem)
	        {
	            tForgeJewelAdvancedVOList.Add(new ForgeJewelAdvancedVO(tGemOrMaterialInfo));
	        }
	    }
	    tForgeJewelAdvancedVOList.Sort();
	    return tForgeJewelAdvancedVOList;
	}

	//取得材料物品列表
	public List<ForgeMaterialAdvancedVO> GetForgeMaterialAdvancedVOList()
	{
	    // Materials, like gems, come from a single list with no locked part.
	    List<ForgeMaterialAdvancedVO> tForgeMaterialAdvancedVOList = new List<ForgeMaterialAdvancedVO>();
	    if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.forge_info != null)
	    {
	        foreach (GemOrMaterialInfo tGemOrMaterialInfo in LoginService.Instance.loginInfo.home_user_data.forge_info.material)
	        {
	            tForgeMaterialAdvancedVOList.Add(new ForgeMaterialAdvancedVO(tGemOrMaterialInfo));
	        }
	    }
	    tForgeMaterialAdvancedVOList.Sort();
	    return tForgeMaterialAdvancedVOList;
	}

	//根据核心唯一id取得核心数量(只取未锁定的核心数据)
	public int GetCoreNumByID(int nID)
	{
	    // Looks up by cp_uid in the unlocked cores only; a core held only in the locked list
	    // yields 0, as does an unknown id.
	    int nNum = 0;
	    if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.forge_info != null)
	    {
	        CorePartsInfo tCorePartsInfo = LoginService.Instance.loginInfo.home_user_data.forge_info.core_part.Find(delegate(CorePartsInfo pInfo)
	        {
	            return pInfo.cp_uid == nID;
	        });
	        if (tCorePartsInfo != null)
	        {
	            nNum = tCorePartsInfo.cp_num;
	        }
	    }
	    return nNum;
	}

	//根据部件唯一id取得部件数量(只取未锁定的部件数据)
	public int GetPartNumByID(int nID)
	{
	    // Looks up by sp_uid in the unlocked parts only; an id missing there yields 0.
	    int nNum = 0;
	    if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.forge_info != null)
	    {
	        SparePartsInfo tSparePartsInfo = LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part.Find(delegate(SparePartsInfo pInfo)
	        {
	            return pInfo.sp_uid == nID;
	        });
	        if (tSparePartsInfo != null)
	        {
	            nNum = tSparePartsInfo.sp_num;
	        }
	    }
	    return nNum;
	}

	//根据宝石id取得宝石数量
	public int GetJewelNumByID(int nID)
	{
	    // Looks up by gm_uid in the gem list; 0 when absent or when forge_info is missing.
	    int nNum = 0;
	    if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.forge_info != null)
	    {
	        GemOrMaterialInfo tGemOrMaterialInfo = LoginService.Instance.loginInfo.home_user_data.forge_info.gem.Find(delegate(GemOrMaterialInfo pInfo)
	        {
	            return pInfo.gm_uid == nID;
	        });
	        if (tGemOrMaterialInfo != null)
	        {
	            nNum = tGemOrMaterialInfo.gm_num;
	        }
	    }
	    return nNum;
	}

	//根据材料id取得材料数量
	public int GetMaterialNumByID(int nID)
	{
	    // Same lookup against the material list.
	    int nNum = 0;
	    if (LoginService.Instance.loginInfo != null && LoginService.Instance.loginInfo.home_user_data.forge_info != null)
	    {
	        GemOrMaterialInfo tGemOrMaterialInfo = LoginService.Instance.loginInfo.home_user_data.forge_info.material.Find(delegate(GemOrMaterialInfo pInfo)
	        {
	            return pInfo.gm_uid == nID;
	        });
	        if (tGemOrMaterialInfo != null)
	        {
	            nNum = tGemOrMaterialInfo.gm_num;
	        }
	    }
	    return nNum;
	}
	//手动合成装备
	public uint ForgeCoreEquip(ForgeCoreVO pForgeCoreVO, List<ForgePartVO> pForgePartVOList, bool bIsInstant, int nCash, int nResource,int nBuildTime)
	{
		// Builds a forge request from one core and a list of parts. forge_id is 1 here and 2 in
		// ForgeEquip, and forge_type is 1 when bIsInstant is true, otherwise 2.
		CsInfo tCsInfo = new CsInfo();
		tCsInfo.ext_info = new CsExtInfo();
		tCsInfo.cmd = CmdID.ReqForgeInfo;
		CmdReqForgeInfo tCmdReqForgeInfo = new CmdReqForgeInfo();
		tCmdReqForgeInfo.forge_id = 1;
		tCmdReqForgeInfo.forge_type = bIsInstant ? 1 : 2;
		//核心数据
		ForgeItemInfo tTempForgeItemInfo = new ForgeItemInfo();
		// Item types follow the mapping SetItem uses: 1 core, 2 part, 3 gem, 4 material. The core
		// is always sent as a single unit.
		tTempForgeItemInfo.item_type = 1;
		tTempForgeItemInfo.item_info = new DBItemInfo();
		tTempForgeItemInfo.item_info.item_id = pForgeCoreVO.nID;
		tTempForgeItemInfo.item_info.item_num = 1;
		tCmdReqForgeInfo.item_info.Add(tTempForgeItemInfo);
		//部件数据
		foreach(ForgePartVO tForgePartVO in pForgePartVOList)
		{
			// Each list element becomes its own entry with count 1. Core 7 with parts [3, 3] sends
			// (1,7,1), (2,3,1), (2,3,1); repeated parts are not merged.
			tTempForgeItemInfo = new ForgeItemInfo();
			tTempForgeItemInfo.item_type = 2;
			tTempForgeItemInfo.item_info = new DBItemInfo();
			tTempForgeItemInfo.item_info.item_id = tForgePartVO.nID;
			tTempForgeItemInfo.item_info.item_num = 1;
			tCmdReqForgeInfo.item_info.Add(tTempForgeItemInfo);
		}
		tCmdReqForgeInfo.cash = nCash;
		tCmdReqForgeInfo.sliver_coin = nResource;
		// Always 0 for core forging. ForgeEquip sends the target equipment's nType here instead.
		tCmdReqForgeInfo.forged_item_type = 0;
		tCmdReqForgeInfo.forge_time = nBuildTime;
		tCsInfo.ext_info.req_forge_info = tCmdReqForgeInfo;
		return SocketWrapper.Instance.SendData(tCsInfo);
	}

	//手动合成装备
	public uint ForgeEquip(EquipmentVO pEquipmentVO, List<ForgeMaterialVO> pForgeMaterialVOList, bool bIsInstant, int nCash, int nResource,int nBuildTime)
	{
		CsInfo tCsInfo = new CsInfo();
		tCsInfo.ext_info = new CsExtInfo();
		tCsInfo.cmd = CmdID.ReqForgeInfo;
		CmdReqForgeInfo tCmdReqForgeInfo = new CmdReqForgeInfo();
		tCmdReqForgeInfo.forge_id = 2;
		tCmdReqForgeInfo.forge_type = bIsInstant ? 1 : 2;
		//材料数据
		foreach(ForgeMaterialVO tForgeMaterialVO in pForgeMaterialVOList)
		{
			// Each material in the list becomes one type-4 entry with count 1; no core or part
			// entries are sent on this path.
			ForgeItemInfo tTempForgeItemInfo = new ForgeItemInfo();
			tTempForgeItemInfo.item_type = 4;
			tTempForgeItemInfo.item_info = new DBItemInfo();
			tTempForgeItemInfo.item_info.item_id = tForgeMaterialVO.nID;
			tTempForgeItemInfo.item_info.item_num = 1;
			tCmdReqForgeInfo.item_info.Add(tTempForgeItemInfo);
		}
		tCmdReqForgeInfo.cash = nCash;
		tCmdReqForgeInfo.sliver_coin = nResource;
		tCmdReqForgeInfo.forged_item_type = pEquipmentVO.nType;
		tCmdReqForgeInfo.forge_time = nBuildTime;
		tCsInfo.ext_info.req_forge_info = tCmdReqForgeInfo;
		return SocketWrapper.Instance.SendData(tCsInfo);
	}

	//丢弃物品
	public uint DiscardItem(object pItem, int nNum)
	{
		CsInfo tCsInfo = new CsInfo();
		tCsInfo.ext_info = new CsExtInfo();
		tCsInfo.cmd = CmdID.ReqDiscardInfo;
		CmdReqDiscardInfo tCmdReqDiscardInfo = new CmdReqDiscardInfo();

		// Only core and part VOs can be discarded. Any other object throws before anything is
		// sent, and nNum is sent as the item count.
		if(pItem is ForgeCoreAdvancedVO)
		{
			tCmdReqDiscardInfo.item_type = 1;
			DBItemInfo tDBItemInfo = new DBItemInfo();
			tDBItemInfo.item_id = (pItem as ForgeCoreAdvancedVO).pForgeCoreVO.nID;
			tDBItemInfo.item_num = nNum;
			tCmdReqDiscardInfo.item_info = tDBItemInfo;
		}
		else if(pItem is ForgePartAdvancedVO)
		{
			tCmdReqDiscardInfo.item_type = 2;
			DBItemInfo tDBItemInfo = new DBItemInfo();
			tDBItemInfo.item_id = (pItem as ForgePartAdvancedVO).pForgePartVO.nID;
			tDBItemInfo.item_num = nNum;
			tCmdReqDiscardInfo.item_info = tDBItemInfo;
		}		
		else
		{
			throw new Exception("交换信息错误!");
		}
		tCsInfo.ext_info.req_discard_info = tCmdReqDiscardInfo;
		return SocketWrapper.Instance.SendData(tCsInfo);
	}

	//交换物品
	public uint ExchangeItem(object pSourceItem, object pTargetItem)
	{
		CsInfo tCsInfo = new CsInfo();
		tCsInfo.ext_info = new CsExtInfo();
		tCsInfo.cmd = CmdID.ReqSwapInfo;
		CmdReqSwapInfo tCmdReqSwapInfo = new CmdReqSwapInfo();
		// Both arguments must be of the same kind, or an exception is thrown. The target's id goes
		// into src_item_id and the source's into dst_item_id. The reply looks dst up in the locked
		// list and src in the unlocked list, so pSourceItem is expected to be a locked item and
		// pTargetItem an unlocked one.
		if(pSourceItem is ForgeCoreAdvancedVO && pTargetItem is ForgeCoreAdvancedVO)
		{
			tCmdReqSwapInfo.item_type = 1;
			tCmdReqSwapInfo.src_item_id = (pTargetItem as ForgeCoreAdvancedVO).pForgeCoreVO.nID;
			tCmdReqSwapInfo.dst_item_id = (pSourceItem as ForgeCoreAdvancedVO).pForgeCoreVO.nID;
		}
		else if(pSourceItem is ForgePartAdvancedVO && pTargetItem is ForgePartAdvancedVO)
		{
			tCmdReqSwapInfo.item_type = 2;
			tCmdReqSwapInfo.src_item_id = (pTargetItem as ForgePartAdvancedVO).pForgePartVO.nID;
			tCmdReqSwapInfo.dst_item_id = (pSourceItem as ForgePartAdvancedVO).pForgePartVO.nID;
		}		
		else
		{
			throw new Exception("交换信息错误!");
		}
		tCsInfo.ext_info.req_swap_info = tCmdReqSwapInfo;
		return SocketWrapper.Instance.SendData(tCsInfo);
	}

	//解锁背包
	public uint UnLockPack()
	{
		CsInfo tCsInfo = new CsInfo();
		tCsInfo.ext_info = new CsExtInfo();
		tCsInfo.cmd = CmdID.ReqInventoryUnlockInfo;
		CmdReqInventoryUnlockInfo tCmdReqDiscardInfo = new CmdReqInventoryUnlockInfo();
		// The client computes the price and sends it along with the request; the reply returns the
		// new cash and art_tabs_info.
		tCmdReqDiscardInfo.cash = GetUnLockPackPrice();
		tCsInfo.ext_info.req_inventory_unlock_info = tCmdReqDiscardInfo;
		return SocketWrapper.Instance.SendData(tCsInfo);
	}

	public int GetUnLockPackPrice()
	{
		// int.Parse throws if the parameter is missing or not a number. Unlike the getters above,
		// nothing here guards against a null forge_info.
		int nCash = int.Parse(ParamConfProxy.instance.getParam("inventory_unlock_cash"));
		// Price is base × (inventory_level + 1). With a base of 100 and level 2, that is 100 + 100
		// × 2 = 300.
		nCash = nCash + nCash * LoginService.Instance.loginInfo.home_user_data.forge_info.art_tabs_info.inventory_level;
		return nCash;
	}

	//合成物品
	public uint Compose(object pSourceItem, object pTargetItem, int nComposeNum = 1)
	{
		CsInfo tCsInfo = new CsInfo();
		tCsInfo.ext_info = new CsExtInfo();
		tCsInfo.cmd = CmdID.ReqCombineInfo;
		CmdReqCombineInfo tCmdReqCombineInfo = new CmdReqCombineInfo();
		DBItemInfo tDBItemInfo = new DBItemInfo();
		ForgeItemInfo tForgeItemInfo = new ForgeItemInfo();
		tForgeItemInfo.item_info = new DBItemInfo();
		// The source must be an owned item wrapper (the Advanced VO) and the target a plain VO of
		// the same kind; the branch decides item_type 1 to 4. Any other pairing throws.
		if(pSourceItem is ForgeCoreAdvancedVO && pTargetItem is ForgeCoreVO)
		{
			ForgeCoreAdvancedVO tSourceForgeCoreVO = pSourceItem as ForgeCoreAdvancedVO;
			ForgeCoreVO tTargetForgeCoreVO = pTargetItem as ForgeCoreVO;
			tDBItemInfo.item_id = tSourceForgeCoreVO.pForgeCoreVO.nID;
			tForgeItemInfo.item_type = 1;
			tForgeItemInfo.item_info.item_id = tTargetForgeCoreVO.nID;
		}
		else if(pSourceItem is ForgePartAdvancedVO && pTargetItem is ForgePartVO)
		{
			ForgePartAdvancedVO tSourceForgePartVO = pSourceItem as ForgePartAdvancedVO;
			ForgePartVO tTargetForgePartVO = pTargetItem as ForgePartVO;
			tDBItemInfo.item_id = tSourceForgePartVO.pForgePartVO.nID;
			tForgeItemInfo.item_type = 2;
			tForgeItemInfo.item_info.item_id = tTargetForgePartVO.nID;
		}
		else if(pSourceItem is ForgeJewelAdvancedVO && pTargetItem is ForgeJewelVO)
		{
			ForgeJewelAdvancedVO tSourceForgeJewelVO = pSourceItem as ForgeJewelAdvancedVO;
			ForgeJewelVO tTargetForgeJewelVO = pTargetItem as ForgeJewelVO;
			tDBItemInfo.item_id = tSourceForgeJewelVO.pForgeJewelVO.nID;
			tForgeItemInfo.item_type = 3;
			tForgeItemInfo.item_info.item_id = tTargetForgeJewelVO.nID;
		}
		else if(pSourceItem is ForgeMaterialAdvancedVO && pTargetItem is ForgeMaterialVO)
		{
			ForgeMaterialAdvancedVO tSourceForgeMaterialVO = pSourceItem as ForgeMaterialAdvancedVO;
			ForgeMaterialVO tTargetForgeMaterialVO = pTargetItem as ForgeMaterialVO;
			tDBItemInfo.item_id = tSourceForgeMaterialVO.pForgeMaterialVO.nID;
			tForgeItemInfo.item_type = 4;
			tForgeItemInfo.item_info.item_id = tTargetForgeMaterialVO.nID;
		}		
		else
		{
			throw new Exception("组合信息错误!");
		}
		// With nComposeNum 3, the request asks to use 12 of the source item and create 3 of the
		// target. The default of 1 means 4 used and 1 created.
		tDBItemInfo.item_num = nComposeNum * 4;		//(需原始物品数量x4由服务器计算是否足够)
		tForgeItemInfo.item_info.item_num = nComposeNum;		//(组合新物品数量)
		tCmdReqCombineInfo.src_item_info = tDBItemInfo;
		tCmdReqCombineInfo.com_dst_info = tForgeItemInfo;
		tCsInfo.ext_info.req_combine_info = tCmdReqCombineInfo;
		return SocketWrapper.Instance.SendData(tCsInfo);
	}

    public uint UpdateForgeInfo()
    {
        // Sends an empty request. The reply replaces forge_info wholesale and raises
        // ON_GET_FORGE_INFO.
        CsInfo tCsInfo = new CsInfo();
        tCsInfo.ext_info = new CsExtInfo();
        tCsInfo.cmd = CmdID.ReqGetForgeInfo;
        CmdReqGetForgeInfo tCmdReqGetForgeInfo = new CmdReqGetForgeInfo();
        tCsInfo.ext_info.req_get_forge_info = tCmdReqGetForgeInfo;
        return SocketWrapper.Instance.SendData(tCsInfo);
    }

	//设定物品在列表中的数量(如value = 0 则物品应从列表中移除)
	//pObject： ForgeItemInfo,CorePartsInfo,SparePartsInfo,GemOrMaterialInfo
	public void SetItem(object pObject, bool bIsJewel = true)
	{
		// Counts passed in are absolute. A ForgeItemInfo is turned into the matching list entry
		// and passed back into SetItem. An item_type outside 1 to 4 matches no case and is
		// silently ignored.
		if(pObject is ForgeItemInfo) //ForgeItemInfo
		{
			ForgeItemInfo tForgeItemInfo = pObject as ForgeItemInfo;
			switch(tForgeItemInfo.item_type)
			{
			case 1:
			{
				CorePartsInfo pForgeCoreVO = new CorePartsInfo();
				pForgeCoreVO.cp_uid = tForgeItemInfo.item_info.item_id;
				pForgeCoreVO.cp_num = tForgeItemInfo.item_info.item_num;
				SetItem(pForgeCoreVO);
				break;
			}
			case 2:
			{
				SparePartsInfo pForgePartVO = new SparePartsInfo();
				pForgePartVO.sp_uid = tForgeItemInfo.item_info.item_id;
				pForgePartVO.sp_num = tForgeItemInfo.item_info.item_num;
				SetItem(pForgePartVO);
				break;
			}
			case 3:
			{
				GemOrMaterialInfo pForgeJewelVO = new GemOrMaterialInfo();
				pForgeJewelVO.gm_uid = tForgeItemInfo.item_info.item_id;
				pForgeJewelVO.gm_num = tForgeItemInfo.item_info.item_num;
				SetItem(pForgeJewelVO); 
				break;
			}
			case 4:
			{
				GemOrMaterialInfo pForgeMaterialVO = new GemOrMaterialInfo();
				pForgeMaterialVO.gm_uid = tForgeItemInfo.item_info.item_id;
				pForgeMaterialVO.gm_num = tForgeItemInfo.item_info.item_num;
				// Type 4 passes false so the entry goes to the material list; type 3 relies on the
				// default true and goes to the gem list.
				SetItem(pForgeMaterialVO,false); 
				break;
			}
			}
		}
		else if(pObject is CorePartsInfo) //CorePartsInfo
		{
			CorePartsInfo pData = pObject as CorePartsInfo;
			// The unlocked list is searched first, then the locked one. A found entry is removed
			// at 0 or otherwise takes the new count. The object passed in is stored itself, not
			// copied, when it is new.
			CorePartsInfo tCorePartsInfo = LoginService.Instance.loginInfo.home_user_data.forge_info.core_part.Find(delegate(CorePartsInfo pInfo){
				return pInfo.cp_uid == pData.cp_uid;});
			if(tCorePartsInfo != null)
			{
				if(pData.cp_num == 0)
				{
					LoginService.Instance.loginInfo.home_user_data.forge_info.core_part.Remove(tCorePartsInfo);
				}
				else
				{
					tCorePartsInfo.cp_num = pData.cp_num;
				}
			}
			else
			{
				tCorePartsInfo = LoginService.Instance.loginInfo.home_user_data.forge_info.core_part_lock.Find(delegate(CorePartsInfo pInfo){
					return pInfo.cp_uid == pData.cp_uid;});
				if(tCorePartsInfo != null)
				{
					if(pData.cp_num == 0)
					{
						LoginService.Instance.loginInfo.home_user_data.forge_info.core_part_lock.Remove(tCorePartsInfo);
					}
					else
					{
						tCorePartsInfo.cp_num = pData.cp_num;
					}
				}
				else if(pData.cp_num != 0)
				{
					if(GetCoreTotalNum() < 50) //还有空间存放物品
					{
						LoginService.Instance.loginInfo.home_user_data.forge_info.core_part.Add(pData);
					}
					else //存放到将解锁物品列表中
					{
						LoginService.Instance.loginInfo.home_user_data.forge_info.core_part_lock.Add(pData);
					}
				}
			}
			// At most one locked core is promoted per call. The locked list is sorted by
			// cp_pro_date ascending (this reorders it permanently), and the earliest entry moves
			// across. With 50 unlocked and 2 locked, removing one unlocked core leaves 49, the
			// oldest locked core moves in, and the counts become 50 and 1.
			if(GetCoreTotalNum() < 50 && GetLockCoreTotalNum() > 0) //没有锁定的自动解锁
			{
				LoginService.Instance.loginInfo.home_user_data.forge_info.core_part_lock.Sort(
					delegate(CorePartsInfo p1,CorePartsInfo p2){return p1.cp_pro_date.CompareTo(p2.cp_pro_date);});
				tCorePartsInfo = LoginService.Instance.loginInfo.home_user_data.forge_info.core_part_lock[0];
				LoginService.Instance.loginInfo.home_user_data.forge_info.core_part.Add(tCorePartsInfo);
				LoginService.Instance.loginInfo.home_user_data.forge_info.core_part_lock.Remove(tCorePartsInfo);
			}
			// Raised even when nothing changed, for example when a new core arrives with a count
			// of 0.
			dispatchEvent(ON_FORGE_CORE_CHANGE);
		}
		else if(pObject is SparePartsInfo) //SparePartsInfo
		{
			// The parts path follows the core logic exactly, keyed on sp_uid, with the same cap of
			// 50 and the same promotion by sp_pro_date.
			SparePartsInfo pData = pObject as SparePartsInfo;
			SparePartsInfo tSparePartsInfo = LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part.Find(delegate(SparePartsInfo pInfo){
				return pInfo.sp_uid == pData.sp_uid;});
			if(tSparePartsInfo != null)
			{
				if(pData.sp_num == 0)
				{
					LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part.Remove(tSparePartsInfo);
				}
				else
				{
					tSparePartsInfo.sp_num = pData.sp_num;
				}
			}
			else
			{
				tSparePartsInfo = LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part_lock.Find(
					delegate(SparePartsInfo pInfo){
					return pInfo.sp_uid == pData.sp_uid;});
				if(tSparePartsInfo != null)
				{
					if(pData.sp_num == 0)
					{
						LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part_lock.Remove(tSparePartsInfo);
					}
					else
					{
						tSparePartsInfo.sp_num = pData.sp_num;
					}
				}
				else if(pData.sp_num != 0)
				{
					// A new part goes to the unlocked list while it holds fewer than 50, otherwise
					// to the locked list until a slot frees up.
					if(GetPartTotalNum() < 50) //还有空间存放物品
					{
						LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part.Add(pData);
					}
					else //存放到将解锁物品列表中
					{
						LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part_lock.Add(pData);
					}
				}
			}
			// Promotes the part with the earliest sp_pro_date, one per call, after sorting
			// spare_part_lock in place.
			if(GetPartTotalNum() < 50 && GetLockPartTotalNum() > 0) //没有锁定的自动解锁
			{
				LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part_lock.Sort(
					delegate(SparePartsInfo p1,SparePartsInfo p2){return p1.sp_pro_date.CompareTo(p2.sp_pro_date);});
				tSparePartsInfo = LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part_lock[0];
				LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part.Add(tSparePartsInfo);
				LoginService.Instance.loginInfo.home_user_data.forge_info.spare_part_lock.Remove(tSparePartsInfo);
			}
			dispatchEvent(ON_FORGE_PART_CHANGE);
		}
		else if(pObject is GemOrMaterialInfo) //GemOrMaterialInfo
		{
			// Gems and materials have no cap and no locked list. bIsJewel chooses the gem or
			// material list and also the event that is raised at the end.
			GemOrMaterialInfo pData = pObject as GemOrMaterialInfo;
			GemOrMaterialInfo tGemOrMaterialInfo = null;
			if(bIsJewel)
			{
				tGemOrMaterialInfo = LoginService.Instance.loginInfo.home_user_data.forge_info.gem.Find(delegate(GemOrMaterialInfo pInfo){
					return pInfo.gm_uid == pData.gm_uid;});	
			}
			else
			{
				tGemOrMaterialInfo = LoginService.Instance.loginInfo.home_user_data.forge_info.material.Find(delegate(GemOrMaterialInfo pInfo){
					return pInfo.gm_uid == pData.gm_uid;});	
			}
			if(tGemOrMaterialInfo != null)
			{
				if(pData.gm_num == 0)
				{
					if(bIsJewel)
					{
						LoginService.Instance.loginInfo.home_user_data.forge_info.gem.Remove(tGemOrMaterialInfo);
					}
					else
					{
						LoginService.Instance.loginInfo.home_user_data.forge_info.material.Remove(tGemOrMaterialInfo);
					}
				}
				else
				{
					tGemOrMaterialInfo.gm_num = pData.gm_num;
				}
			}
			else if(pData.gm_num != 0)
			{
				if(bIsJewel)
				{
					LoginService.Instance.loginInfo.home_user_data.forge_info.gem.Add(pData);
				}
				else
				{
					LoginService.Instance.loginInfo.home_user_data.forge_info.material.Add(pData);
				}
			}
			if(bIsJewel)
			{
				dispatchEvent(ON_FORGE_JEWEL_CHANGE);
			}
			else
			{
				dispatchEvent(ON_FORGE_MATERIAL_CHANGE);
			}
		}
		else
		{
			// Any other object type is rejected with an exception, since only the four record
			// types listed above are handled.
			throw new Exception("设定物品数量,传入类型错误!");
		}
	}
}
