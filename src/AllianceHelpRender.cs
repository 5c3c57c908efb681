/*
 * Renders one alliance help request row: the requester's name, the helper count against the cap, a
 * progress slider, a description chosen by help type, and a help button that is hidden on the
 * player's own request. When the service reports changed user simple info that includes this row's
 * requester, the row does not redraw at once; it only sets _needRefreshView, a flag from ARender.
 * Pressing help sends one speed-up entry for this request and adds DisableButton to the help
 * button.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class AllianceHelpRender : ARender {
	public AllianceHelpRender () {
	}

	private void Start () {
		refreshView();
		// Cleared after the direct draw here. Only onSimpleInfoChange sets it again.
		_needRefreshView = false;
		AllianceCreateAndJoinService.instance.addEventListener("ON_ALLIANCE_USER_SIMPLE_INFO_CHANGE", onSimpleInfoChange);
	}

	private void OnDestroy() {
		AllianceCreateAndJoinService.instance.removeEventListener("ON_ALLIANCE_USER_SIMPLE_INFO_CHANGE", onSimpleInfoChange);
	}

	private void onSimpleInfoChange(TEvent e) {
		data.UnionHelpInfo helpInfo = this.data as data.UnionHelpInfo;
		List<int> ids = e.data as List<int>;
		// The event data is read as a list of user ids. The row is marked only when its
		// requester's uin is in that list.
		if (helpInfo != null && ids.IndexOf(helpInfo.uin) != -1) {
			_needRefreshView = true;
		}
	}

	protected override void refreshView() {
		data.UnionHelpInfo helpInfo = this.data as data.UnionHelpInfo;

		data.UserSimpleInfo s = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(helpInfo.uin, true);
		// The lookup can return null, and then the name field is left empty.
		transform.Find("nameTxt").GetComponent<Text>().text = s == null ? string.Empty : s.name;
		transform.Find("numTxt").GetComponent<Text>().text = helpInfo.uin_list.Count + "/" + helpInfo.max_num;
		// Multiplying by 1f forces float division, so 5 helpers with max_num 20 gives a slider
		// value of 0.25.
		transform.Find("Slider").GetComponent<Slider>().value = helpInfo.uin_list.Count * 1f / helpInfo.max_num;

		// Building-based types look up the building config by id. If the lookup finds nothing,
		// descTxt keeps its previous text. Help types not listed here also leave descTxt
		// unchanged.
		if (helpInfo.type == (int)global::data.HelpType.hFirstBuild) {//首次建造建筑
			BuildAdvancedVO buildVO = BuildConfProxy.instance.getBuildAdvancedVOByID(helpInfo.id);
			if (buildVO != null) {
				this.GetTText("descTxt").text = LM.getText("com@helpMeBuild", buildVO.name);
			}
		} else if (helpInfo.type == (int)global::data.HelpType.hFirstResearch) {//首次研究
			TecAdvancedVO tecVO = TecConfProxy.instance.getTecAdvancedVOByID(helpInfo.id);
			if (tecVO != null) {
				this.GetTText("descTxt").text = LM.getText("com@helpMeResearch", tecVO.name);
			}
		} else if (helpInfo.type == (int)global::data.HelpType.hBuildUpgrade) {//建筑升级
			BuildAdvancedVO buildVO = BuildConfProxy.instance.getBuildAdvancedVOByID(helpInfo.id);
			if (buildVO != null) {
				this.GetTText("descTxt").text = LM.getText("com@helpMeUpgrade", buildVO.name);
			}
		} else if (helpInfo.type == (int)global::data.HelpType.hBuildDestroy) {//建筑拆除
			BuildAdvancedVO buildVO = BuildConfProxy.instance.getBuildAdvancedVOByID(helpInfo.id);
			if (buildVO != null) {
				this.GetTText("descTxt").text = LM.getText("com@helpMeDestruct", buildVO.name);
			}
		} else if (helpInfo.type == (int)global::data.HelpType.hTreatment) {//治疗兵种
			this.GetTText("descTxt").text = LM.getText("com@helpMeFixTroop");
		} else if (helpInfo.type == (int)global::data.HelpType.hRepairDef) {//修复防御
			this.GetTText("descTxt").text = LM.getText("com@helpMeFixDefence");
		}


		this.GetTButton("helpBtn").gameObject.SetActive(helpInfo.uin != LoginService.Instance.userID);
	}

	public void help() {
		data.UnionHelpInfo helpInfo = this.data as data.UnionHelpInfo;
		data.CSUnionSpeedInfo unionSpeedInfo = new data.CSUnionSpeedInfo();
		unionSpeedInfo.uin = helpInfo.uin;
		unionSpeedInfo.help_inst = helpInfo.inst;
		// Sends a one-entry list, which passes reqHelpAlliance's check that the list is not empty.
		AllianceHelpService.instance.reqHelpAlliance(new List<data.CSUnionSpeedInfo>() { unionSpeedInfo }); 
		this.GetTButton("helpBtn").gameObject.AddComponent<DisableButton>();
	}
}
