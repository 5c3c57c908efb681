/*
 * Lazily created singleton that sends forge and equipment requests through SocketWrapper and
 * applies the server's answers to LoginService's cached login data. Its constructor subscribes to
 * server messages. onSeverMsg passes each successful (result 0) embed, gem-removal, equip or break
 * response to a handler. The handler updates the article list, hero equip list, item and gem
 * counts, cash, resource rates and hero data, then dispatches a specific event followed by
 * EQUIPMENT_CHANGE. Several handlers also read or set GemEquipmentSession state, whose setters
 * fire their own events.
 */
using System.Collections.Generic;
using data;
using UnityEngine;

public class GemEquipmentService : TEventDispatcher
{
    public const string RSP_EMBED_SUCCESS = "RSP_EMBED_SUCCESS";
    public const string RSP_REMOVE_GEM_SUCCESS = "RSP_REMOVE_GEM_SUCCESS";
    public const string EQUIPMENT_CHANGE = "EQUIPMENT_CHANGE";
    public const string EQUIP_CHANGE_SUCCESS = "EQUIP_CHANGE_SUCCESS";
    public const string RSP_RESOLVE_EQUIPMENT_SUCCESS = "RSP_RESOLVE_EQUIPMENT_SUCCESS";

    private static GemEquipmentService _instance;
    private List<EquipmentAdvancedVO> _ownEquipmentAdvancedVOList;

    /// <summary>
    /// Subscribes to server messages once per instance. Creating it through instance keeps that to
    /// a single subscription.
    /// </summary>
    public GemEquipmentService()
	{
		SocketWrapper.Instance.OnSeverMsg += onSeverMsg;
	}
    
	public static GemEquipmentService instance
	{
		get {
			if(_instance == null)
			{
				_instance = new GemEquipmentService();
			}
			return _instance;
		}
		
	}
	
	/// <summary>
	/// Lets callers test for the singleton without creating it, which would also subscribe it to
	/// the socket.
	/// </summary>
	public static bool hasInstance()
	{
		return (_instance != null);
	}
    public List<EquipmentAdvancedVO> ownEquipmentAdvancedVOList
	{
		get
		{			
			return _ownEquipmentAdvancedVOList;
		}
		set
		{
            _ownEquipmentAdvancedVOList = value;
        }
	}

    /*移除宝石*/
    public uint reqRemoveGem(int equipmentID, int gemID, int posID, int itemID)
    {
        // equipmentID goes in remove_item_id and itemID in gem_saver_id. The gem is identified by
        // both its id and its slot position.
        CsInfo info = new CsInfo();
        info.cmd = CmdID.ReqRemoveGemInfo;
        info.ext_info = new CsExtInfo();
        info.ext_info.req_remove_gem_info = new CmdReqRemoveGemInfo();
        info.ext_info.req_remove_gem_info.remove_item_id = equipmentID;
        info.ext_info.req_remove_gem_info.gem_saver_id = itemID;
        info.ext_info.req_remove_gem_info.embed_gem_info = new EmbedGemInfo();
        info.ext_info.req_remove_gem_info.embed_gem_info.gem_id = gemID;
        info.ext_info.req_remove_gem_info.embed_gem_info.gem_pos = posID;

        return SocketWrapper.Instance.SendData(info);
    }

    /*装备 或 脱装备*/
    public uint reqEquipORTakeDown(int pos, int inst)
    {
        // Equipping and taking off use the same command. The slot and article instance decide
        // which happens on the server.
        CsInfo info = new CsInfo();
        info.cmd = CmdID.ReqEquit;
        info.ext_info = new CsExtInfo();
        info.ext_info.req_equit = new CmdReqEquit();
        info.ext_info.req_equit.pos = pos;
        info.ext_info.req_equit.article_inst = inst;
        return SocketWrapper.Instance.SendData(info);
    }

    /*装配宝石*/
    public uint reqInlayGem(int itemID, int gemID, int pos)
    {
        CsInfo info = new CsInfo();
        info.cmd = CmdID.ReqEmbedInfo;
        info.ext_info = new CsExtInfo();
        info.ext_info.req_embed_info = new CmdReqEmbedInfo();
        info.ext_info.req_embed_info.embed_item_id = itemID;
        // The list is cleared before adding, so the request always carries exactly one gem.
        info.ext_info.req_embed_info.embed_gem_info.Clear();
        EmbedGemInfo et = new EmbedGemInfo();
        et.gem_id = gemID;
        et.gem_pos = pos;
        info.ext_info.req_embed_info.embed_gem_info.Add(et);
       
        return SocketWrapper.Instance.SendData(info);
    }

    /*分解装备*/
    public uint reqResolveEquipment(int tabID)
    {
        CsInfo info = new CsInfo();
        info.cmd = CmdID.ReqBreakItemInfo;
        info.ext_info = new CsExtInfo();
        info.ext_info.req_break_item_info = new CmdReqBreakItemInfo();
        // The response's break_item_id is later matched against art_tab in updateBreakEquipment.
        info.ext_info.req_break_item_info.break_item_id = tabID;

        return SocketWrapper.Instance.SendData(info);
    }

    public List<EquipmentAdvancedVO> GetEquipmentAdvancedVOListByShowType(int nShowType)
    {
        // Filters a freshly built list, so nothing cached is changed.
        return GetEquipmentAdvancedVOList().FindAll(pEquipmentAdvancedVO => pEquipmentAdvancedVO.pEquipmentVO.showType == nShowType);
    }

    public List<EquipmentAdvancedVO> GetEquipmentAdvancedVOList()
    {
        List<EquipmentAdvancedVO> plEquipmentAdvancedVO = new List<EquipmentAdvancedVO>();

        // Returns an empty list when there is no login info or no article list, so callers never
        // get null.
        if (LoginService.Instance.loginInfo == null || LoginService.Instance.loginInfo.home_user_data.forge_info.article == null)
        {
            return plEquipmentAdvancedVO;
        }

        foreach (ArticleInfo pArticleInfo in LoginService.Instance.loginInfo.home_user_data.forge_info.article)
        {
            // Each call wraps every cached article in a new VO.
            plEquipmentAdvancedVO.Add(new EquipmentAdvancedVO(pArticleInfo));
        }

        return plEquipmentAdvancedVO;
    }
    public string getCoreNameByart_uid(int art_uid)
    {
        string value = string.Empty;

        return value;
    }

    public void updateEquipedList(CmdRspEquit equit)
    {
        // The matching article's valid time is only ever lowered. With a local value of 3600, a
        // response of 3000 sets it to 3000, while 4000 leaves it at 3600.
        if (equit.take_off_article != null)
        {
            var art = LoginService.Instance.loginInfo.home_user_data.forge_info.article.Find(p => p.art_tab == equit.take_off_article.art_tab);
            if(art.art_valid_time > equit.take_off_article.art_valid_time)
            {
                art.art_valid_time = equit.take_off_article.art_valid_time;
            }
        }

        // Listeners receive the whole equip response as the event payload.
        dispatchEvent(GemEquipmentService.EQUIP_CHANGE_SUCCESS , equit );
    }
    /*镶嵌成功配置*/
    public void inlaySuccess(ArticleInfo atInfo)
    {
        // Replaces the article whose tab matches with the server's version, then re-sorts the list
        // by art_tab. The break is required because the loop's own list was just changed. Setting
        // inlaySuccessNewVO fires INLAY_SUCCESS.
        foreach(var item in LoginService.Instance.loginInfo.home_user_data.forge_info.article)
        {
            if (item.art_tab == atInfo.art_tab)
            {
                LoginService.Instance.loginInfo.home_user_data.forge_info.article.Remove(item);
                LoginService.Instance.loginInfo.home_user_data.forge_info.article.Add(atInfo);
                LoginService.Instance.loginInfo.home_user_data.forge_info.article.Sort((p1, p2) => p1.art_tab.CompareTo(p2.art_tab));
                GemEquipmentSession.instance.inlaySuccessNewVO = new EquipmentAdvancedVO(atInfo);
                break;
            }
        }
        // The gem picked in the session is reduced by one and pushed to ForgeService. This needs
        // chooseGemToInlayGem to be set before the response arrives.
        GemEquipmentSession.instance.chooseGemToInlayGem.pGemOrMaterialInfo.gm_num -= 1;
        ForgeService.GetInstance.SetItem(GemEquipmentSession.instance.chooseGemToInlayGem.pGemOrMaterialInfo,true);

        dispatchEvent(GemEquipmentService.RSP_EMBED_SUCCESS, atInfo);
    }

    /*移出宝石成功配置*/
    public void removeGemUpdateEquipment(CmdRspRemovedGemInfo info)
    {
        // Setting the session VO fires INLAY_SUCCESS before counts and gem lists are updated.
        GemEquipmentSession.instance.inlaySuccessNewVO = new EquipmentAdvancedVO(info.articleInfo);

        TInstanceWithEventDispatcher<PackService>.GetInstance.SetUserItemCount(info.gem_saver_info);

        // The returned gem is added back as a forge item of type 3 only when gem_info exists and
        // has a non-zero gm_uid.
        if (info.gem_info != null && info.gem_info.gm_uid != 0)
        {
            ForgeItemInfo item = new ForgeItemInfo();
            item.item_type = 3;
            item.item_info = new DBItemInfo();
            item.item_info.item_id = info.gem_info.gm_uid;
            item.item_info.item_num = info.gem_info.gm_num;

            ForgeService.GetInstance.SetItem(item,true);
        }

        // Cash is updated only when the reported value is lower than the cached one.
        if (info.cash < LoginService.Instance.loginInfo.home_user_data.base_info.cash)
        {
            LoginService.Instance.updateCash(info.cash);
        }

        updateEquipmentBuffAndGemByArticleInfo(info.articleInfo);     
        dispatchEvent(GemEquipmentService.RSP_REMOVE_GEM_SUCCESS);
    }

    /*移除宝石 更新装备*/
    public void updateEquipmentBuffAndGemByArticleInfo(ArticleInfo atInfo)
    {
        // For every proxy VO with the same tab (there is no break), rewrites its gem and buff
        // lists in place from the server's article.
        foreach (EquipmentAdvancedVO vo in EquipmentProxy.GetInstance.getOwnEquipmentAdvancedVOList())
        {
            if (vo.pArticleInfo.art_tab == atInfo.art_tab)
            {
                vo.pArticleInfo.embed_gem_info.Clear();
                foreach (EmbedGemInfo egInfo in atInfo.embed_gem_info)
                {
                    vo.pArticleInfo.embed_gem_info.Add(egInfo);
                }
                vo.pArticleInfo.buf_status_info.Clear();
                foreach (BufStatusInfo bInfo in atInfo.buf_status_info)
                {
                    vo.pArticleInfo.buf_status_info.Add(bInfo);
                }
            }
        }
     }

    /*分解装备*/
    public void updateBreakEquipment(CmdRspBreakItemInfo info)
    {
        // Only the first returned item is stored, so the response must carry at least one entry.
        ForgeItemInfo fforge = info.item_info[0];
        ForgeService.GetInstance.SetItem(fforge, true);

        // Stops at the first VO whose tab matches the broken item and removes that article from
        // the cache.
        foreach (EquipmentAdvancedVO vo in EquipmentProxy.GetInstance.getOwnEquipmentAdvancedVOList())
        {
            if (vo.pArticleInfo.art_tab == info.break_item_id)
            {
                subtractEquipment(vo.pArticleInfo);
                break;
            }
        }

        dispatchEvent(GemEquipmentService.RSP_RESOLVE_EQUIPMENT_SUCCESS, info);
    }

    /*更新装备之后更新资源产量buff和5大资源引擎*/
    public void updateSourceBuffWithEquipment(SourceChangeInfo scinfo)
    {
        // Copies all five resource recovery values, all five speed percentages and upkeep into the
        // cached city counts.
        LoginService.Instance.loginInfo.home_user_data.city_count.source1_recover = scinfo.source1_recover;
        LoginService.Instance.loginInfo.home_user_data.city_count.source2_recover = scinfo.source2_recover;
        LoginService.Instance.loginInfo.home_user_data.city_count.source3_recover = scinfo.source3_recover;
        LoginService.Instance.loginInfo.home_user_data.city_count.source4_recover = scinfo.source4_recover;
        LoginService.Instance.loginInfo.home_user_data.city_count.source5_recover = scinfo.source5_recover;

        LoginService.Instance.loginInfo.home_user_data.city_count.source1_speed_percent = scinfo.source1_speed_percent;
        LoginService.Instance.loginInfo.home_user_data.city_count.source2_speed_percent = scinfo.source2_speed_percent;
        LoginService.Instance.loginInfo.home_user_data.city_count.source3_speed_percent = scinfo.source3_speed_percent;
        LoginService.Instance.loginInfo.home_user_data.city_count.source4_speed_percent = scinfo.source4_speed_percent;
        LoginService.Instance.loginInfo.home_user_data.city_count.source5_speed_percent = scinfo.source5_speed_percent;
        LoginService.Instance.loginInfo.home_user_data.city_count.upkeep = scinfo.upkeep;
    }

    private void onSeverMsg(CsInfo info)
    {
        // Responses with a non-zero result, and any command not listed, are ignored.
        switch (info.cmd)
        {
            case CmdID.RspEmbedInfo:
                if(info.result == 0)
                {
                    inlaySuccess(info.ext_info.rsp_embed_info.articleInfo);
                    TInstanceWithEventDispatcher<HeroService>.GetInstance.updateHeroChangeInfo(info.ext_info.rsp_embed_info.hero_change_info);
                    dispatchEvent(GemEquipmentService.EQUIPMENT_CHANGE);
                }
                break;

            case CmdID.RspRemovedGemInfo:
                if (info.result == 0)
                {
                    removeGemUpdateEquipment(info.ext_info.rsp_remove_gem_info);
                    TInstanceWithEventDispatcher<HeroService>.GetInstance.updateHeroChangeInfo(info.ext_info.rsp_remove_gem_info.hero_change_info);
                    dispatchEvent(GemEquipmentService.EQUIPMENT_CHANGE);
                }
                break;
            case CmdID.RspEquit:
                if (info.result == 0)
                {                    
                    // Hero data and resource rates are updated before updateEquipedList fires
                    // EQUIP_CHANGE_SUCCESS, so its listeners see the new values. EQUIPMENT_CHANGE
                    // comes last.
                    TInstanceWithEventDispatcher<HeroService>.GetInstance.updateHeroChangeInfo(info.ext_info.rsp_equit.hero_change_info);
                    updateSourceBuffWithEquipment(info.ext_info.rsp_equit.source_change_info);
                    updateEquipedList(info.ext_info.rsp_equit);
                    dispatchEvent(GemEquipmentService.EQUIPMENT_CHANGE);
                }
                break;
            case CmdID.RspBreakItemInfo:
                if (info.result == 0)
                {
                    updateBreakEquipment(info.ext_info.rsp_break_item_info);
                    dispatchEvent(GemEquipmentService.EQUIPMENT_CHANGE);
                }
                break;

            default:
                break;
        }
    }
    public void addEquipment(ArticleInfo atInfo)
    {
        // Appends without checking for an existing article with the same tab.
        LoginService.Instance.loginInfo.home_user_data.forge_info.article.Add(atInfo);
        dispatchEvent(GemEquipmentService.EQUIPMENT_CHANGE);
    }

    public void addEquipment()
    {
        // Builds the new piece from forging_art, shows a hint with its name and icon, then appends
        // its article.
        EquipmentAdvancedVO pEquipmentAdvancedVO = new EquipmentAdvancedVO(LoginService.Instance.loginInfo.home_user_data.forge_info.forging_art);
        GameHint.show(LM.getText("com@GetEquipmentSuccess") + pEquipmentAdvancedVO.pEquipmentVO.strName, TResources.loadSprite(pEquipmentAdvancedVO.pEquipmentVO.strIcon, "png"));

        LoginService.Instance.loginInfo.home_user_data.forge_info.article.Add(pEquipmentAdvancedVO.pArticleInfo);
        dispatchEvent(GemEquipmentService.EQUIPMENT_CHANGE);
    }

    public void subtractEquipment(ArticleInfo atInfo)
    {
        // Removes the article and the first hero equip entry with the same tab. The break is
        // required because equip_list_ is changed during its own loop. Listeners receive the
        // remaining article list.
        LoginService.Instance.loginInfo.home_user_data.forge_info.article.Remove(atInfo);
        foreach(DBHeroEquipItem it in LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_)
        {
            if(it.art_tab ==atInfo.art_tab)
            {
                LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_.Remove(it);
                break;
            }
        }
        
        dispatchEvent(GemEquipmentService.EQUIPMENT_CHANGE,LoginService.Instance.loginInfo.home_user_data.forge_info.article);
    }
}
