/*
 * Client-side research service, reached through a lazily created singleton that listens to server
 * messages from construction on. Finished research is stored in the login data as one record per
 * class type holding the latest tech id. allFinishedTecs expands those records into every implied
 * tech id and caches the result until a login, a research-info response or updateFinishedTec
 * clears it. Request methods send commands and return the socket's sequence id. OnSeverMsg applies
 * the matching responses to progress, resources, heroes and the stored records, then dispatches
 * the change events.
 */
using data;
using System.Collections.Generic;

class AcademyService: TEventDispatcher
{
	public const string ON_TEC_CHANGE = "ON_TEC_CHANGE";
	public const string ON_RSP_RESEARCH = "ON_RSP_RESEARCH";
	public const string ON_NEW_TEC = "ON_NEW_TEC";
	public const string ON_CANCEL_TEC = "ON_CANCEL_TEC";

	private static AcademyService _instance;
	/// <summary>
	/// Cache for allFinishedTecs; null means it is rebuilt from the stored records on next access.
	/// </summary>
	private List<int> _allFinishedTecs;

	public AcademyService() {
		SocketWrapper.Instance.OnSeverMsg += new SocketWrapper.SeverMsgDelegate (OnSeverMsg);
	}

	public static AcademyService instance {
		get {
			if(_instance == null) {
				_instance = new AcademyService();
			}
			return _instance;
		}
	}

	public static bool hasInsatnce() {
		return _instance != null;
	}

	/// <summary>
	/// Tests membership in the expanded set, so lower levels and prerequisites of a stored tech
	/// also count as finished.
	/// </summary>
	public bool getTecFinished(int id) {
		if(allFinishedTecs.IndexOf(id) != -1) {
			return true;
		}
		return false;
	}
		
	/// <summary>
	/// Returns a fresh empty list when the login data has no research info; otherwise it returns
	/// the live stored list itself.
	/// </summary>
	public List<ReaeachClassInfo> finishedTecs {
		get {
			if(LoginService.Instance.loginInfo.home_user_data.building_info.reseach_info == null) {
				return new List<data.ReaeachClassInfo>();
			}
			return LoginService.Instance.loginInfo.home_user_data.building_info.reseach_info.id_list;
		}
	}

	/// <summary>
	/// Picks the tech to show for a class type. With a stored record at level 2, it returns level 3
	/// when a next level exists, else level 2 itself. With no record, it returns the first
	/// configured entry of level 1 or below.
	/// </summary>
	public TecAdvancedVO getTopTecOfType(int type) {
		data.ReaeachClassInfo info = finishedTecs.Find(p => p.class_type == type);
		if(info != null) {
			TecVO tec = new TecVO( TecConfProxy.instance.getTecAdvancedVOByID(info.id));
			if(tec.nexLevelTecAdvancedVO != null) {
				return tec.nexLevelTecAdvancedVO;
			}
			return TecConfProxy.instance.getTecAdvancedVOByID(info.id);
		}
		return TecConfProxy.instance.getTecAdvacedVOListByType(type).Find(p => p.level <= 1);
	}

	/// <summary>
	/// Builds the cache from each record's own id, every lower level of the same type, and its
	/// prerequisite chain; IndexOf checks keep each id once. Example: a record at level 3 adds
	/// levels 1, 2 and 3 of that type.
	/// </summary>
	public List<int> allFinishedTecs {
		get {
			if(_allFinishedTecs != null) {
				return _allFinishedTecs;
			}

			_allFinishedTecs = new List<int> ();
			List<ReaeachClassInfo> list = finishedTecs;
			for(int i = 0, iLen = list.Count; i < iLen; i++) {

				if(_allFinishedTecs.IndexOf(list[i].id) == -1) {
					_allFinishedTecs.Add(list[i].id);
				}

				TecAdvancedVO vo = TecConfProxy.instance.getTecAdvancedVOByID(list[i].id);
				List<TecAdvancedVO> TecAdvancedVOs = TecConfProxy.instance.getTecAdvacedVOListByType(vo.type);
				TecAdvancedVOs.FindAll(p => p.level < vo.level)
					.ForEach(p => { if(_allFinishedTecs.IndexOf(p.id) == -1) {
							_allFinishedTecs.Add(p.id);
						}});
				getPreTecs(TecConfProxy.instance.getTecAdvancedVOByID(list[i].id));
			}

			return _allFinishedTecs;
		}
	}

	public List<TecAdvancedVO> allFinishedTecVOS {
		get {
			List<TecAdvancedVO> res = new List<TecAdvancedVO>();
			allFinishedTecs.ForEach(p => {
				res.Add(TecConfProxy.instance.getTecAdvancedVOByID(p)); });
			return res;
		}
	}

	/// <summary>
	/// Walks prerequisites depth first, adding ids not yet present. It recurses into an id's
	/// prerequisites even when that id was already there, and stops at a null lookup.
	/// </summary>
	private void getPreTecs(TecAdvancedVO vo) {
		if(vo == null) {
			return;
		}
		for(int iLen = vo.preTech.Count, i = 0; i < iLen; i++) {
			if(_allFinishedTecs.IndexOf(vo.preTech[i]) == -1) {
				_allFinishedTecs.Add(vo.preTech[i]);
			}
			getPreTecs(TecConfProxy.instance.getTecAdvancedVOByID(vo.preTech[i]));
		}
	}

	/// <summary>
	/// Tags the request with the current tutorial step, starts a simulated response routed to
	/// OnSeverMsg, then sends the request over the socket.
	/// </summary>
	public uint reqResearch(int id, int time, int cash) {
		CmdReqReseach cmdReq = new CmdReqReseach();
		cmdReq.id = id;
		cmdReq.cash = cash;
		cmdReq.use_time = time;
		cmdReq.step = TutoManager.currentTutoID;

		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqReseach;
		info.req_reseach = cmdReq;
		new AcademyServiceSim(OnSeverMsg, info);
		return SocketWrapper.Instance.SendData(info);
	}

	public uint reqFinishedTecList() {
		CmdReqReseachInfo cmdReq = new CmdReqReseachInfo();
		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqReseachInfo;
		info.req_reseach_info = cmdReq;
		return SocketWrapper.Instance.SendData(info);
	}

	public uint reqCancelResearch(int progressInst) {
		CmdReqProgressStop cmdReq = new CmdReqProgressStop();
		cmdReq.progress_inst_id = progressInst;

		CsInfo info = new CsInfo();
		info.cmd = CmdID.ReqProgressStop;
		info.ext_info1 = new CsExtInfo1 ();
		info.ext_info1.req_progress_stop = cmdReq;
		return SocketWrapper.Instance.SendData(info);
	}

	private void OnSeverMsg(CsInfo info) {
		CmdID cmd = info.cmd;
		switch(cmd) {
			case CmdID.RspReseach:
			if(info.result == 0) {
				ProgressService.instance.updateProgressInfo(info.rsp_reseach.progress_info, true);

				new HandleSourceChangeInfoCommand().excute(info.rsp_reseach.source_change_info);
				// A response without progress info is treated as research that finished at once:
				// the tech is announced, recorded, and the cash updated.
				if(info.rsp_reseach.progress_info == null) {
					dispatchEvent(ON_NEW_TEC, info.rsp_reseach.id);
					updateFinishedTec (info.rsp_reseach.id);
					LoginService.Instance.updateCash(info.rsp_reseach.cash);
				}
				if(info.rsp_reseach.hero_change_info != null) {
					HeroService.GetInstance.updateHeroChangeInfo (info.rsp_reseach.hero_change_info);
				}
				if(info.rsp_reseach.source_change_info != null) {
					LoginService.Instance.updateSource(info.rsp_reseach.source_change_info);
				}

				dispatchEvent(ON_RSP_RESEARCH);
			}
			break;
			case CmdID.RspLogin:
			case CmdID.RspNewLogin:
				if(info.result == 0) {
					// A new login brings new research data, so the expanded cache is dropped.
					_allFinishedTecs = null;
		}
			break;
			case CmdID.RspReseachInfo:
			if(info.result == 0) {
				// The last incoming id is taken as the newest tech. It is checked against the
				// stored records before the assignment below replaces them; afterwards the lookup
				// would always succeed and ON_NEW_TEC would never fire.
				if(info.rsp_reseach_info.reseach_info.id_list.Count > 0) {
					int newID = info.rsp_reseach_info.reseach_info.id_list[info.rsp_reseach_info.reseach_info.id_list.Count - 1].id;
					if(finishedTecs.Find(p => p.id == newID) == null) {
						dispatchEvent(ON_NEW_TEC, newID);
					}
				}
				LoginService.Instance.loginInfo.home_user_data.building_info.reseach_info = info.rsp_reseach_info.reseach_info;
				_allFinishedTecs = null;
				if(info.rsp_reseach_info.reseach_info.id_list.Count > 0) {
					dispatchEvent(ON_TEC_CHANGE, info.rsp_reseach_info.reseach_info.id_list[info.rsp_reseach_info.reseach_info.id_list.Count - 1].id);
				}
				if(info.rsp_reseach_info.hero_change_info != null) {
					HeroService.GetInstance.updateHeroChangeInfo (info.rsp_reseach_info.hero_change_info);
				}
				LoginService.Instance.updateSource(info.rsp_reseach_info.source_change_info);
			}
			break;
			case CmdID.RspProgressStop:
			// Only a stopped research progress is handled here; other progress types are ignored.
			if(info.result == 0
				&& info.ext_info1.rsp_progress_stop.del_progress.type == data.ProgressType.ReseacheProgress) {
				new HandleSourceChangeInfoCommand().excute(info.ext_info1.rsp_progress_stop.source_change_info);
				ProgressService.instance.updateProgressInfo(info.ext_info1.rsp_progress_stop.del_progress, true);
				dispatchEvent(ON_CANCEL_TEC);
			}
			break;
		}
	}

	/// <summary>
	/// Keeps one record per class type: a record of the same type gets the new id, otherwise one is
	/// appended, creating the research info if it is missing. The cache is then cleared and
	/// ON_TEC_CHANGE is fired with the id.
	/// </summary>
	public void updateFinishedTec(int id) {
		int type = TecConfProxy.instance.getTecAdvancedVOByID (id).type;
		if (LoginService.Instance.loginInfo.home_user_data.building_info.reseach_info == null) {
			LoginService.Instance.loginInfo.home_user_data.building_info.reseach_info = new ReseachInfo ();
		}
		List<ReaeachClassInfo> list = LoginService.Instance.loginInfo.home_user_data.building_info.reseach_info.id_list;
		int index = list.FindIndex (p => p.class_type == type);
		if (index >= 0) {
			list [index].id = id;
		} else {
			ReaeachClassInfo info = new ReaeachClassInfo ();
			TecAdvancedVO tecVO = TecConfProxy.instance.getTecAdvancedVOByID (id);
			info.id = id;
			info.class_type = tecVO.type;
			list.Add (info);
		}
		_allFinishedTecs = null;
		dispatchEvent (ON_TEC_CHANGE, id);
	}
}
