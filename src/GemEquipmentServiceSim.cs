/*
 * Simulated server that answers an equip request with a RspEquit. The response echoes the
 * requested slot and article instance as the equipped entry, with equit_time 0, an empty hero
 * change info and an empty take_off_article. Other commands leave rspInfo untouched. getDelay
 * reports 0.5 seconds.
 */
using System;
using data;

class GemEquipmentServiceSim : ServiceSim
{
    public GemEquipmentServiceSim(Action<CsInfo> callBack, CsInfo info)
        : base(callBack, info)
	{
	}
    protected override float getDelay()
    {
        return 0.5f;
    }
	protected override void getRspInfo(CsInfo reqInfo, CsInfo rspInfo)
	{
		switch(reqInfo.cmd)
		{
			case CmdID.ReqEquit:
				//处理拓展信息
				{
					rspInfo.cmd = CmdID.RspEquit;
					rspInfo.ext_info = new CsExtInfo();
					rspInfo.ext_info.rsp_equit = new CmdRspEquit();
					rspInfo.ext_info.rsp_equit.equit_info = new DBHeroEquipItem();
					// The requested article_inst becomes art_tab, which is the key the client uses
					// to find hero equip entries.
					rspInfo.ext_info.rsp_equit.equit_info.art_tab = reqInfo.ext_info.req_equit.article_inst;
					
					rspInfo.ext_info.rsp_equit.equit_info.pos = reqInfo.ext_info.req_equit.pos;
					rspInfo.ext_info.rsp_equit.equit_info.equit_time = 0;
					
					//处理HeroChangeInfo
					rspInfo.ext_info.rsp_equit.hero_change_info = new HeroChangeInfo();
					
					rspInfo.ext_info.rsp_equit.take_off_article = new ArticleInfo();
				}
				break;
			default:
			//因为是模拟就随意填写了
			break;
		}
	}
}
