/*
 * Sends cash-fund deposit and withdrawal requests over the socket and turns the server replies
 * into events. The lazily created singleton subscribes to server messages in its constructor, so
 * replies are handled only once instance has been accessed. A successful reply writes the returned
 * bank record into the login data and updates cash before dispatching the success event, so
 * listeners read the new state. A failed reply shows an alert and dispatches the matching fail
 * event.
 */
using System.Xml.Serialization;
using XmlParser;
using data;

public class FundService : TEventDispatcher
{
	
	public const string  REQ_CASH_STORE_SUCCESS = "REQ_CASH_STORE_SUCCESS";   //请求存入现金成功
	public const string  REQ_CASH_STORE_FAIL = "REQ_CASH_STORE_FAIL";		   //请求存入现金失败
	 
	public const string  REQ_BANK_INFO_SUCCESS = "REQ_BANK_INFO_SUCCESS";   //请求提取现金成功
	public const string  REQ_BANK_INFO_FAIL = "REQ_BANK_INFO_FAIL";		   //请求提现金失败
	
	private static FundService _instance;
	
	
	public FundService ()
	{
		SocketWrapper.Instance.OnSeverMsg += onSeverMsg;
	}
	
	public static FundService instance
	{
		get{ 
				if(_instance == null)
					_instance = new FundService();
				return _instance;
			}
	}
	
	public static bool hasInstance()
	{
		return _instance != null;
	}
	
	
	/// <summary>
	/// Deposits saveNum into fund id and returns SendData's result without waiting; the reply
	/// arrives later through onSeverMsg.
	/// </summary>
	public uint reqSaveCash(int id,int saveNum)
	{
		CsInfo sinfo = new CsInfo();
		sinfo.cmd = CmdID.ReqCashStore;
		sinfo.ext_info1 = new CsExtInfo1();
		sinfo.ext_info1.req_cash_store = new CmdReqCashStore();
		sinfo.ext_info1.req_cash_store.bank_id = id;
		sinfo.ext_info1.req_cash_store.capital = saveNum;
		return SocketWrapper.Instance.SendData(sinfo);	
	}
	
	public uint reqGetBankInfo(int id)
	{
		CsInfo sinfo = new CsInfo();
		sinfo.cmd = CmdID.ReqGetBankInfo;
		sinfo.ext_info1 = new CsExtInfo1();
		sinfo.ext_info1.req_get_bank_info = new CmdReqGetBankInfo();
		sinfo.ext_info1.req_get_bank_info.bank_id = id;
		return SocketWrapper.Instance.SendData(sinfo);	
	}
	
	/// <summary>
	/// i is 1 for a deposit reply and 2 for a withdrawal reply, and any other value does nothing.
	/// Only the withdrawal path shows a success alert here.
	/// </summary>
	public void upDateBankInfo(int i,BankInfo bkInfo)
	{
		if(i == 1){
			LoginService.Instance.loginInfo.home_user_data.bank_info = bkInfo;
			LoginService.Instance.updateCash(bkInfo.cash);
			dispatchEvent(REQ_CASH_STORE_SUCCESS,bkInfo);
		}else if( i == 2){
			LoginService.Instance.loginInfo.home_user_data.bank_info = bkInfo;
			LoginService.Instance.updateCash(bkInfo.cash);
			dispatchEvent(REQ_BANK_INFO_SUCCESS,bkInfo);
			Alert.Show(null,LM.getText("com@ReceiveSuccess"));
		}
	}
	
	
	/// <summary>
	/// A result of 0 means success; commands other than the two fund replies are ignored.
	/// </summary>
	private void onSeverMsg(CsInfo info)
	{
		switch (info.cmd) {

            case CmdID.RspCashStore:
			{
                if (info.result == 0)	//存入现金成功	
				{
                   FundService.instance.upDateBankInfo(1,info.ext_info1.rsp_cash_store.bank_info);
                }
                else	//存入现金失败
				{ 
					Alert.Show(null,LM.getText("com@savedFail"));
                    dispatchEvent(REQ_CASH_STORE_FAIL);
                }
             }
            break;
			case CmdID.RspGetBankInfo:
			{
				if (info.result == 0)	//提取现金成功	
				{
					FundService.instance.upDateBankInfo(2,info.ext_info1.rsp_get_bank_info.bank_info);
                }
                else	//提取现金失败
				{ 
					
					Alert.Show(null,LM.getText("com@reciveFail"));
                    dispatchEvent(REQ_BANK_INFO_FAIL);
                }
			}
			break;

                
        }
	}
}
