/*
 * Simulates the server for research requests. For ReqReseach it fills the response with a research
 * progress starting at the current server time, lasting 10, with the requested tech id as its
 * param and instance 2. The response also carries zero cash, all five resources at 999 and the
 * same tech id; any other command leaves the response untouched.
 */
using data;
class AcademyServiceSim: ServiceSim
{
	public AcademyServiceSim(System.Action<CsInfo> callBack, CsInfo info) : base(callBack, info)
	{}
	
	protected override void getRspInfo (CsInfo reqInfo, CsInfo rspInfo) {

		CmdID cmd = reqInfo.cmd;
		switch(cmd) {
		case CmdID.ReqReseach:
				rspInfo.cmd = CmdID.RspReseach;
				rspInfo.rsp_reseach = new CmdRspReseach();
				rspInfo.rsp_reseach.cash = 0;
				rspInfo.rsp_reseach.progress_info = new ProgressInfo();
				rspInfo.rsp_reseach.progress_info.begin = (uint)LoginService.Instance.serverTime;
				rspInfo.rsp_reseach.progress_info.totaltime = 10;
				rspInfo.rsp_reseach.progress_info.type = ProgressType.ReseacheProgress;
				rspInfo.rsp_reseach.progress_info.param = reqInfo.req_reseach.id.ToString();
				rspInfo.rsp_reseach.progress_info.progress_inst = 2;
				rspInfo.rsp_reseach.source_change_info = new SourceChangeInfo();
				rspInfo.rsp_reseach.source_change_info.source1 = 999;
				rspInfo.rsp_reseach.source_change_info.source2 = 999;
				rspInfo.rsp_reseach.source_change_info.source3 = 999;
				rspInfo.rsp_reseach.source_change_info.source4 = 999;
				rspInfo.rsp_reseach.source_change_info.source5 = 999;
				rspInfo.rsp_reseach.source_change_info.source1_charge_time = (uint)LoginService.Instance.serverTime;
				rspInfo.rsp_reseach.id = reqInfo.req_reseach.id;
			break;
		}
	}
}
