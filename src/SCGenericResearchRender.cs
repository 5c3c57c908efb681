/*
 * Progress-list row for research. The progress entry's param is parsed as a tech id to supply the
 * icon and name, and the accelerate label switches between needHelp and acc.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class SCGenericResearchRender : SCGenericRender {
	private TecVO _tecVO;

	private TecAdvancedVO tecVO {
		get {
			data.ProgressInfo info = data as data.ProgressInfo;
			if(info == null) {
				return null;
			}
			TecAdvancedVO vo = TecConfProxy.instance.getTecAdvancedVOByID(int.Parse(info.param));
			return vo;
		}
	}

	override protected Sprite getIconSprite() {
		return proIcons.researchIcon;
	}

	override protected string getIcon() {
		if(tecVO == null) {
			return string.Empty;
		}
		return tecVO.icon;
	}

	override protected string getName() {
		if(tecVO == null) {
			return string.Empty;
		}
		return tecVO.name;
	}

	override protected string getProcessName() {
		return LM.getText("com@research");
	}

	override protected void refreshView() {
		// The TecVO is rebuilt before the base refresh, so later updateProgress calls read the
		// help state of the current entry.
		_tecVO = new TecVO(tecVO);
		base.refreshView();
	}

	bool _isSentHelp = false;
	bool _isFirstUpdate = true;
	override protected void updateProgress() {
		base.updateProgress();
		bool sentHelp = false;
		if(_tecVO != null) {
			sentHelp = _tecVO.haveSendHelp;
		}
		// The label is rewritten only on the first call or when the help-sent state changes. It
		// reads acc once help is sent or progress reaches 1, else needHelp.
		if(_isFirstUpdate == false && sentHelp == _isSentHelp) {
			return;
		}
		if(sentHelp || getProgress() >= 1) {
			LM.setText(transform.Find("accBtn/Text").GetComponent<Text>(), "com@acc");
		} else {
			LM.setText(transform.Find("accBtn/Text").GetComponent<Text>(), "com@needHelp");
		}
		_isSentHelp = sentHelp;
		_isFirstUpdate = false;
	}

	override public void acc () {
		ProgressInfo info = data as ProgressInfo;
		new HandleBuildOrTecAccCommand().excute(info);
		transform.Find("accBtn").gameObject.AddComponent<DisableButton>();
	}
}
