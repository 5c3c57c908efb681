/*
 * Base for simulated service replies: onRsp builds a fresh CsInfo, lets getRspInfo fill it from
 * the request, passes it to any callback, then calls SocketWrapper.restTrans.
 */
using UnityEngine;


class ServiceSim
{
	public static bool enableSim = false;
	private System.Action<data.CsInfo> _callBack;

	public ServiceSim(System.Action<data.CsInfo> callBack, data.CsInfo info)
	{

	}

	/// <summary>
	/// Overridable delay in seconds; the base returns 0.5.
	/// </summary>
	protected virtual float getDelay()
	{
		return 0.5f;
	}

    protected virtual void onRsp(object p)
    {
        data.CsInfo reqInfo = p as data.CsInfo;
		data.CsInfo rspInfo = new data.CsInfo();
		
		getRspInfo(reqInfo, rspInfo);

		// 发送通知
		if(_callBack != null)
		{
			_callBack(rspInfo);
		}
		// 检查是否要重置当前传输对象
		SocketWrapper.restTrans();
    }

	protected virtual void getRspInfo(data.CsInfo reqInfo, data.CsInfo rspInfo)
	{

    }
}
