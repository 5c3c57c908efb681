/*
 * Talks to the server about the prize box by sending claim and reward-info requests and applying
 * the replies. A lazily created singleton subscribes to socket messages when it is constructed. On
 * a successful reply it replaces the reward info in the login data and dispatches PRIZE_BOX, which
 * PrizeBox listens to. A claim reply also adds the won item to the pack and shows a hint.
 * PrizeBoxServiceSim builds a fake claim reply after a short delay.
 */
using System;
using data;

public class PrizeBoxService : TEventDispatcher
{
    public const string PRIZE_BOX = "PRIZE_BOX";
    private static PrizeBoxService _instance;
    public PrizeBoxService()
    {
        SocketWrapper.Instance.OnSeverMsg += onSeverMsg;    
    }
    public static PrizeBoxService instance
    {
        get
        {
            // Created on first access, and creating it also hooks onSeverMsg into the socket.
            if (_instance == null)
            {
                _instance = new PrizeBoxService();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Lets callers check whether the service exists without the getter's side effect of creating
    /// it.
    /// </summary>
    public static bool hasInstance()
    {
        return !(_instance == null);
    }

    public bool haveGetAllToday
    {
        get
        {
            // Returns true when not logged in, which keeps the box hidden on the main screen;
            // otherwise the daily claim count is compared with 30.
            if (!LoginService.hasInstance || LoginService.Instance.loginInfo == null) //主界面
            {
                return true;
            }
            return LoginService.Instance.loginInfo.home_user_data.reward_info.get_times >= 30;
        }
    }

    //领取奖品
    public uint reqPrizeBox()
    {
        data.CsInfo pData = new data.CsInfo();
        pData.cmd = data.CmdID.ReqGetAward;
        // Returns whatever SendData returns; the reply arrives later through onSeverMsg.
        return SocketWrapper.Instance.SendData(pData);
    }

    public uint reqPrizeOverDay()
    {
        data.CsInfo pData = new data.CsInfo();
        pData.cmd = data.CmdID.ReqGetAwardInfo;
        return SocketWrapper.Instance.SendData(pData);
    }

    private void onSeverMsg(data.CsInfo info)
    {
        switch (info.cmd)
        { 
            case data.CmdID.RspGetAward:
                // A nonzero result is ignored, so the stored reward info and the box stay as they
                // were.
                if (info.result == 0)
                {
                    LoginService.Instance.loginInfo.home_user_data.reward_info = info.rsp_get_award.reward_info as data.DBReward;
                    this.dispatchEvent(PRIZE_BOX, info.rsp_get_award.reward_info);
                    // The pack count for the item id in the reply goes up by one, and that item's
                    // config supplies the icon and name for the hint.
                    PackService.GetInstance.AddUserItem(info.rsp_get_award.item_info.item_id, 1);
                    ItemVO itemVoInsType = ItemConfProxy.GetInstance.GetItemVOByID(info.rsp_get_award.item_info.item_id);
                    var sp = TResources.loadSprite(itemVoInsType.strIcon,"png") as UnityEngine.Sprite;
                    GameHint.show(LM.getText("com@GetUnionGiftSuccess") + itemVoInsType.strName, sp);
                }
                break;
            case data.CmdID.RspGetAwardInfo:
                if (info.result == 0)
                {
                    // For this reply the reward info arrives under ext_info1, and it replaces the
                    // stored copy.
                    LoginService.Instance.loginInfo.home_user_data.reward_info = info.ext_info1.rsp_get_award_info.reward_info as data.DBReward;
                    this.dispatchEvent(PRIZE_BOX, info.ext_info1.rsp_get_award_info.reward_info);
                }
                break;
        }
    }
}

class PrizeBoxServiceSim : ServiceSim
{
    public PrizeBoxServiceSim(Action<data.CsInfo> callBack, data.CsInfo info)
        : base(callBack, info)
    { 
    
    }

    /// <summary>
    /// Simulated replies are delivered after half a second.
    /// </summary>
    protected override float getDelay()
    {
        return 0.5f;
    }

    protected override void getRspInfo(CsInfo reqInfo, CsInfo rspInfo)
    {
        // Only ReqGetAward gets a reply body: a reward that begins and was last claimed now, with
        // a 60-second wait and one claim. Other commands leave rspInfo as it was passed in.
        int t = LoginService.Instance.serverTime;
        switch (reqInfo.cmd)
        {
            case data.CmdID.ReqGetAward:
                rspInfo.cmd = data.CmdID.RspGetAward;
                rspInfo.rsp_get_award = new data.CmdRspGetAward();
                rspInfo.rsp_get_award.reward_info = new data.DBReward();
                rspInfo.rsp_get_award.reward_info.begin_time = (uint)t;
                rspInfo.rsp_get_award.reward_info.cost_time = 60;
                rspInfo.rsp_get_award.reward_info.get_times = 1;
                rspInfo.rsp_get_award.reward_info.last_get_time = (uint)t;
                rspInfo.rsp_get_award.reward_info.gift_id = 4;
                break;
        }
    }
}
