/*
 * Requests one user's simple info and passes it to a callback when the matching reply event
 * arrives, then removes its listener and drops the callback. Replies are matched by the
 * transaction index the request returned, so events for other requests are ignored.
 */
using UnityEngine;
using System.Collections.Generic;
using data;
using System;

/// <summary>
/// 方便获取玩家简易信息
/// </summary>
class ReqUserSimpleInfoKit {
	private int _id ;
	private uint _transDex;
	private Action<UserSimpleInfo> _callBack;

	public ReqUserSimpleInfoKit(Action<UserSimpleInfo> callBack, int id, bool onlyListen = false)
	{
		this._callBack = callBack;
		this._id = id;

		// With onlyListen true no listener is added, so the request is still sent but
		// onGetUserSimpleInfo never runs for this kit.
		if(onlyListen == false)
			AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO", onGetUserSimpleInfo);

		_transDex = AllianceCreateAndJoinService.instance.reqUserSimpleInfo(new List<int>(){id});
		
	}

	void onGetUserSimpleInfo(TEvent e)
	{

		if(_transDex != e.transDex) return;
		
		List<UserSimpleInfo> list = e.data as List<UserSimpleInfo>;
		
		UserSimpleInfo info = list.Find((p) => {return p.uin == _id;});
		
		if(info != null)
		{
			_callBack(list[0]);
			Destroy();
		}
	}

	public void Destroy()
	{
		if(AllianceCreateAndJoinService.hasIntance())
			AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", onGetUserSimpleInfo);
		_callBack = null;
	}
}
