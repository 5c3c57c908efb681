/*
 * Sends city-rename requests over the socket and reacts to successful RspChangeCityName replies.
 * On success it writes the new city name into the login data, updates cash and the item count,
 * then dispatches a success event. The lazily created singleton subscribes to server messages in
 * its constructor, so replies are heard only if SocketWrapper already had an instance when
 * instance was first read.
 */
using UnityEngine;
using data;

public class ChangeNameService : TEventDispatcher {

    public const string CHANGE_CITY_NAME_SUCCESS = "ON_BUY_ITEM_SUCCESS";

    private static ChangeNameService _instance;

	public ChangeNameService () {
        // Subscription happens once, at construction; if the socket did not exist yet, this object
        // never receives replies.
        if (SocketWrapper.hasInstance)
        {
            SocketWrapper.Instance.OnSeverMsg += onSeverMsg;
        }

    }

    public static ChangeNameService instance{
        get
        {
            if (_instance == null)
            {
                _instance = new ChangeNameService();
            }
            return ChangeNameService._instance;
        }
    }

    public static bool hasInstance()
    {
        return _instance == null ? false : true;
    }

    //重命名
    public uint reqChangeCityName(string newName)
    {
        CsInfo pCsInfo = new CsInfo();
        pCsInfo.cmd = CmdID.ReqChangeCityName;
        pCsInfo.req_change_city_name = new CmdReqChangeCityName();
        pCsInfo.req_change_city_name.new_name = newName;
        return SocketWrapper.Instance.SendData(pCsInfo);
    }

    /// <summary>
    /// Name, cash and pack are updated before dispatching, so event listeners already read the new
    /// values.
    /// </summary>
    public void updateCityName(CmdRspChangeCityName crccn)
    {
        LoginService.Instance.loginInfo.home_user_data.base_info.city_name = crccn.new_name;
        LoginService.Instance.updateCash(crccn.cash);
        PackService.GetInstance.SetUserItemCount(crccn.item_info);
        dispatchEvent(ChangeNameService.CHANGE_CITY_NAME_SUCCESS, crccn);

    }

    private void onSeverMsg(CsInfo info)
    {
        switch (info.cmd)
        {
            case CmdID.RspChangeCityName:
                // Only result 0 changes state; any other result is ignored here.
                if (info.result == 0)
                {
                    updateCityName(info.rsp_change_city_name);
                }
                break;
        }
    }


}
