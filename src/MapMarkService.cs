/*
 * Sends map mark requests to the server and applies the replies to the bookmark list kept in
 * LoginService's login data, which the views read directly. A single lazily created instance
 * subscribes to socket messages in its constructor. The req methods return SendData's value. On a
 * zero result, onSeverMsg updates the list or the capacity and then dispatches one of the four
 * event names. Replies with any other result change nothing and dispatch no event.
 */
using UnityEngine;
using data;
using System.Collections.Generic;

public class MapMarkService : TEventDispatcher {
	public const string ADD_MAPMARK_MAX_SUCCESS = "ADD_MAPMARK_MAX_SUCCESS";//增加地图标记上限成功
	public const string ADD_MAPMARK_SUCCESS = "ADD_MAPMARK_SUCCESS";//增加地图标记成功
	public const string CHANGE_MAPMARK_SUCCESS = "CHANGE_MAPMARK_SUCCESS";//更改地图标记成功
	public const string DELETE_MAPMARK_SUCCESS = "DELETE_MAPMARK_SUCCESS";//删除地图标记成功
	
	private static MapMarkService _instance;
	
	
	public MapMarkService() {
		// Because the subscription happens here, the first access to instance starts listening for
		// replies; hasInstance checks without creating one.
		SocketWrapper.Instance.OnSeverMsg += onSeverMsg;
	}
	public static MapMarkService instance {
		get {
			if (_instance == null) {
				_instance = new MapMarkService();
			}
			return _instance;
		}
	}
	
	public static bool hasInstance(){
		return _instance == null ? false : true;
	}


	/// <summary>
	/// request to raise the map mark cap with an item.
	/// param(id)
	/// </summary>
	public uint reqBuyMapMarkMax(int id) {
		// Each req method has the same shape: it sets cmd, creates ext_info1 and fills only that
		// command's payload.
		CsInfo ci = new CsInfo ();
		ci.cmd = CmdID.ReqAddBookmarkCap;
		ci.ext_info1 = new CsExtInfo1 ();
		ci.ext_info1.req_add_bookmark_cap = new CmdReqAddBookmarkCap ();
		ci.ext_info1.req_add_bookmark_cap.item_id = id;
		return SocketWrapper.Instance.SendData (ci);
	}

	/// <summary>
	/// 添加新的地图标记  
	/// RspAddBookmark
	/// </summary>
	public uint reqAddMapMark(MapMarkVO vo) {
		CsInfo ci = new CsInfo();
		ci.cmd = CmdID.ReqAddBookmark;
		ci.ext_info1 = new CsExtInfo1();
		ci.ext_info1.req_add_bookmark = new CmdReqAddBookmark();
		ci.ext_info1.req_add_bookmark.bookmark_info = new BookmarkInfo();
		ci.ext_info1.req_add_bookmark.bookmark_info.intst_id = vo.id;
		ci.ext_info1.req_add_bookmark.bookmark_info.title = vo.title;
		ci.ext_info1.req_add_bookmark.bookmark_info.type = vo.type;
		// The position is copied field by field into a new Position rather than assigning vo.pos.
		ci.ext_info1.req_add_bookmark.bookmark_info.position = new Position();
		ci.ext_info1.req_add_bookmark.bookmark_info.position.k = vo.pos.k;
		ci.ext_info1.req_add_bookmark.bookmark_info.position.x = vo.pos.x;
		ci.ext_info1.req_add_bookmark.bookmark_info.position.y = vo.pos.y;
		return SocketWrapper.Instance.SendData(ci); 
	}

	
	/// <summary>
	/// 更改坐标图标
	/// RspChangeBookmark
	/// </summary>
	public uint reqChangeMapMark(MapMarkVO vo) {
		CsInfo ci = new CsInfo();
		ci.cmd = CmdID.ReqChangeBookmark;
		ci.ext_info1 = new CsExtInfo1();
		ci.ext_info1.req_change_bookmark = new CmdReqChangeBookmark();
		// Only the id, title and type are sent, because the change request has no position.
		ci.ext_info1.req_change_bookmark.inst_id = vo.id;
		ci.ext_info1.req_change_bookmark.title = vo.title;
		ci.ext_info1.req_change_bookmark.type = vo.type;
		return SocketWrapper.Instance.SendData(ci); 
	}

	
	/// <summary>
	/// 删除某个地图标记
	/// RspDeleteBookmark
	/// </summary>
	public uint reqDelMapMark(int mmid) {
		CsInfo ci = new CsInfo();
		ci.cmd = CmdID.ReqDeleteBookmark;
		ci.ext_info1 = new CsExtInfo1();
		ci.ext_info1.req_delete_bookmark = new CmdReqDeleteBookmark();
		ci.ext_info1.req_delete_bookmark.inst_id = mmid;
		return SocketWrapper.Instance.SendData(ci); 
	}

	public uint addMapMark(MapMarkVO vo) {
		//自己本地判断优先 有同样坐标的情况下,不得向后端发送请求
		if (LoginService.Instance.loginInfo.home_user_data.bookmark_info.bookmark_info_list.Find (p => p.position.k == vo.pos.k && p.position.x == vo.pos.x && p.position.y == vo.pos.y) == null) {
			return reqAddMapMark(vo);
		}else{
			Alert.Show(null,LM.getText("com@mapMarkHave"));
			return 0;
		}


	}




	public MapMarkVO getVOByInfo(BookmarkInfo info) {
		MapMarkVO vo = new MapMarkVO();
		vo.id = info.intst_id;
		vo.pos = info.position;
		vo.title = info.title;
		vo.type = info.type;
		return vo;
	}

	public List<MapMarkVO> getAllMapMarkVO() {
		List<MapMarkVO> list = new List<MapMarkVO>();
		// New VO objects are built on each call, so the returned list is never null, though it may
		// be empty.
		foreach (BookmarkInfo item in LoginService.Instance.loginInfo.home_user_data.bookmark_info.bookmark_info_list) {
			MapMarkVO mmVO = new MapMarkVO();
			mmVO.id = item.intst_id;
			mmVO.title = item.title;
			mmVO.type = item.type;
			mmVO.pos = item.position;
			list.Add(mmVO);
		}
		return list;
	}

	private void onSeverMsg(CsInfo info) {
		switch (info.cmd) {
		case CmdID.RspAddBookmarkCap:
			// Cash, the item count and max_num are updated before ADD_MAPMARK_MAX_SUCCESS is
			// dispatched, so listeners read the new cap.
			if (info.result == 0) {
				LoginService.Instance.updateCash(info.ext_info1.rsp_add_bookmark_cap.cash);
				TInstanceWithEventDispatcher<PackService>.GetInstance.SetUserItemCount(info.ext_info1.rsp_add_bookmark_cap.item_info);
				LoginService.Instance.loginInfo.home_user_data.bookmark_info.max_num = info.ext_info1.rsp_add_bookmark_cap.bookmark_cap;
				dispatchEvent(MapMarkService.ADD_MAPMARK_MAX_SUCCESS);
				Alert.Show (null,LM.getText("com@MapMarkAlertView_addS"),null,string.Empty);
			}
			break;
		case CmdID.RspAddBookmark:
			if (info.result == 0) {
				// Appending the server's BookmarkInfo raises the count that okBtn's capacity check
				// reads before ADD_MAPMARK_SUCCESS fires.
				LoginService.Instance.loginInfo.home_user_data.bookmark_info.bookmark_info_list.Add( info.ext_info1.rsp_add_bookmark.bookmark_info);
				dispatchEvent(MapMarkService.ADD_MAPMARK_SUCCESS);
			}
			break;
		case CmdID.RspChangeBookmark:
			if (info.result == 0) {
				// The entry with the same id is removed and the reply's copy appended, so an
				// edited mark moves to the end of the list; if no id matches, Remove gets null and
				// removes nothing.
				LoginService.Instance.loginInfo.home_user_data.bookmark_info.bookmark_info_list.Remove( LoginService.Instance.loginInfo.home_user_data.bookmark_info.bookmark_info_list.Find(p=>p.intst_id == info.ext_info1.rsp_change_bookmark.bookmark_info.intst_id));
				LoginService.Instance.loginInfo.home_user_data.bookmark_info.bookmark_info_list.Add( info.ext_info1.rsp_change_bookmark.bookmark_info);
				dispatchEvent(MapMarkService.CHANGE_MAPMARK_SUCCESS, info.ext_info1.rsp_change_bookmark.bookmark_info,0);
			}
			break;
		case CmdID.RspDeleteBookmark:
			if (info.result == 0) {
				// The entry is removed by id and the deleted id is sent as event data, which
				// MapMarkRender compares with its own mark.
				LoginService.Instance.loginInfo.home_user_data.bookmark_info.bookmark_info_list.Remove(LoginService.Instance.loginInfo.home_user_data.bookmark_info.bookmark_info_list.Find(p=>p.intst_id == info.ext_info1.rsp_delete_bookmark.inst_id));
				dispatchEvent(MapMarkService.DELETE_MAPMARK_SUCCESS, info.ext_info1.rsp_delete_bookmark.inst_id,0);
			}
			break;
		}
	}
}
