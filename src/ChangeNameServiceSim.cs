/*
 * Builds the reply to a city-rename request: a RspChangeCityName with a new, unfilled body, plus a
 * fixed getDelay value of 0.5. Other commands leave rspInfo unchanged.
 */
using UnityEngine;
using System;
using data;

class ChangeNameServiceSim : ServiceSim
{
    public ChangeNameServiceSim(System.Action<CsInfo> callBack, CsInfo info) :base(callBack, info)
    {
        
    }

    override protected float getDelay()
    {
        return 0.5f;
    }

    override protected void getRspInfo(CsInfo reqInfo, CsInfo rspInfo)
    {
        switch (reqInfo.cmd)
        {
            case CmdID.ReqChangeCityName:
                rspInfo.cmd = CmdID.RspChangeCityName;
                rspInfo.rsp_change_city_name = new CmdRspChangeCityName();
                       break;

        }
    }
  
}
