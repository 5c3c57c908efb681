/*
 * Header panel for a selected building. It shows the icon, level, upgrade/deconstruct/move buttons
 * and a progress bar. Assigning data only marks the view dirty; the next Update calls refreshView.
 * refreshView redraws, records the building in BuildingSession, and restarts a coroutine that
 * updates the progress once a second. BuildingService update and complete events replace data when
 * they concern the same building instance. They close the whole root object when the building's
 * position is empty or now holds another instance. The button handlers open confirm, detail or
 * accelerate flows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;

public class BuildingHeadView : MonoBehaviour
{
	private Slider _slider;
	private Text _proText;
	/// <summary>
	/// Handle of the running updateProgress loop, kept so refreshView can stop it before starting a
	/// new one.
	/// </summary>
	private Coroutine _cor;
	/// <summary>
	/// Set in OnDestroy so a destroy already scheduled with Invoke does not run a second time.
	/// </summary>
	private bool _destroyed = false;
	BuildingVO _data;
	/// <summary>
	/// Dirty flag. It is set by the data setter and by Start, and cleared by refreshView once data
	/// is non-null.
	/// </summary>
	bool _invalidate;

	void Start()
	{
		_slider = transform.Find("ProBar").GetComponent<Slider>();
		_proText = transform.Find("ProBar/Text").GetComponent<Text>();
		BuildingService.instance.addEventListener("ON_BUILD_UPDATE", onBuildUpdate);
		BuildingService.instance.addEventListener("ON_BUILD_COMPLETE", onBuildUpdate);
		// Ensures the first Update draws even if data was assigned before Start ran.
		_invalidate = true;

		if (data != null)
		{
			// If the progress has already run out when the panel opens, data is re-read from
			// BuildingService after 0.5 s to pick up the finished state.
			int leftTime = ProgressUpdateManager.getLeftTime(data.progressInfo);
			if (leftTime <= 0)
			{
				Invoke("setValueAgain", 0.5f);
			}
		}
	}

	void setValueAgain()
	{
		// Looks up the current info by the building's position. If nothing is there, data is kept
		// unchanged.
		BuildingBaseInfo bInfo = BuildingService.instance.getBuildingBaseInfoByPos(data.baseInfo.pos);
		if (bInfo != null)
		{
			data = new BuildingVO(bInfo, BuildConfProxy.instance.getBuildAdvancedVOByID(bInfo.type));
		}
	}

	void OnDestroy()
	{
		BuildingService.instance.removeEventListener("ON_BUILD_UPDATE", onBuildUpdate);
		BuildingService.instance.removeEventListener("ON_BUILD_COMPLETE", onBuildUpdate);
		_destroyed = true;
	}

	void onBuildUpdate(TEvent e)
	{
		// Events that arrive before data is assigned are ignored.
		if (data == null)
		{
			return;
		}

		BuildingBaseInfo p = e.data as BuildingBaseInfo;

		// Same building instance: rebuild the VO from the event's info. The setter marks the view
		// dirty, so the next frame redraws.
		if (p != null && p.inst == data.baseInfo.inst)
		{
			data = new BuildingVO(p, BuildConfProxy.instance.getBuildAdvancedVOByID(p.type));
		}

		// Whether the position is empty is checked against the service, not the event. So even
		// unrelated events close the panel once the building is gone.
		if (BuildingService.instance.getBuildingBaseInfoByPos(data.baseInfo.pos) == null)
		{
			Invoke("destroyBuildingView", 0.015f);
		}
		else if (p != null && p.inst != data.baseInfo.inst && p.pos == data.baseInfo.pos)
		{
			// A different instance at the same position means this building was replaced, so the
			// panel closes too.
			Invoke("destroyBuildingView", 0.015f);
		}
	}

	void destroyBuildingView()
	{
		// Destroys the root object, not just this component, so the whole building panel goes
		// away.
		if (!_destroyed)
		{
			Destroy(transform.root.gameObject);
		}
	}

	public BuildingVO data
	{
		get
		{
			return _data;
		}

		set
		{
			_data = value;
			_invalidate = true;
		}
	}

	// Update is called once per frame
	void Update()
	{
		// Redraws at most once per frame, and only when dirty.
		if (_invalidate)
		{
			refreshView();
		}
	}

	/// <summary>
	/// Runs until StopCoroutine is called, ticking every second. When data or its progressInfo is
	/// null, the tick does nothing but wait. Otherwise it clamps progress to 1, shows the remaining
	/// time, and sets the upgrade button label: free if a free speedup applies, else needHelp until
	/// help was sent, else acc.
	/// </summary>
	IEnumerator updateProgress()
	{
		float progress;
		int leftTime;

		while (true)
		{
			if (_data != null && _data.progressInfo != null)
			{
				progress = ProgressUpdateManager.getProgress(data.progressInfo);
				leftTime = ProgressUpdateManager.getLeftTime(data.progressInfo);

				if (progress > 1)
				{
					progress = 1;
				}

				_slider.value = progress;
				_proText.text = DateUtil.getTimeStr(leftTime);

				bool isFreeAcc = getIsFreeAcc();

				if (isFreeAcc)
				{
					LM.setText(transform.Find("HeadPortrait/UpgradeBtn/Text").GetComponent<Text>(), "com@free");
				}
				else
				{
					bool sentHelp = _data.haveSendHelp;

					if (!sentHelp)
					{
						LM.setText(transform.Find("HeadPortrait/UpgradeBtn/Text").GetComponent<Text>(), "com@needHelp");
					}
					else
					{
						LM.setText(transform.Find("HeadPortrait/UpgradeBtn/Text").GetComponent<Text>(), "com@acc");
					}
				}

				// The slider is hidden once one second or less is left. It stays hidden until
				// refreshView turns the ProBar on again.
				if (leftTime <= 1)
				{
					_slider.gameObject.SetActive(false);
				}
			}

			yield return new WaitForSeconds(1);
		}
	}

	void refreshView()
	{
		// m is always true, so the comparisons below equal reading isMaxLevel and canMove
		// directly.
		bool m = true;

		if (data == null)
		{
			return;
		}

		// The flag is cleared only after the null check, so a view with no data retries every
		// frame.
		_invalidate = false;

		transform.Find("HeadPtr/HeadImg").GetComponent<Image>().sprite = TResources.loadSprite(data.advancedVO.icon);
		LM.setText(transform.Find("HeadPtr/lvTxt").GetComponent<Text>(), "com@buildLv", data.advancedVO.level);
		Button deconstructBtn = transform.Find("HeadPortrait/DeconstructBtn").GetComponent<Button>();
		Button upgradeBtn = transform.Find("HeadPortrait/UpgradeBtn").GetComponent<Button>();
		Button moveBtn = transform.Find("HeadPortrait/MoveBtn").GetComponent<Button>();

		// Releases any DisableButton that onUpgradeBuild attached to the buttons on an earlier
		// click.
		if (upgradeBtn.GetComponent<DisableButton>() != null)
		{
			upgradeBtn.GetComponent<DisableButton>().forceClose();
		}

		if (deconstructBtn.GetComponent<DisableButton>() != null)
		{
			deconstructBtn.GetComponent<DisableButton>().forceClose();
		}

		// Button text colour in 0–255 terms: (171, 128, 86).
		upgradeBtn.transform.Find("Text").GetComponent<Text>().color = new Color(171.0f / 255, 128.0f / 255, 86.0f / 255);
		int state = _data.baseInfo.status;

		// Deconstruct is switched off only at status 0 when the config forbids destruction.
		if (_data.baseInfo.status == 0)
		{
			if (!_data.advancedVO.canDestruct)
			{
				deconstructBtn.interactable = false;
			}
		}

		// Upgrade is disabled only at status 0 and max level. Move is enabled only at status 0
		// when the config allows moving.
		upgradeBtn.interactable = !(state == 0 && data.advancedVO.isMaxLevel == m);
		moveBtn.interactable = state == 0 && data.advancedVO.canMove == m;

		// Statuses 1, 2 and 3 turn the buttons into cancel and accelerate. Any other status shows
		// deconstruct and upgrade.
		if (state == 1 || state == 2 || state == 3)
		{
			LM.setText(transform.Find("HeadPortrait/DeconstructBtn/Text").GetComponent<Text>(), "com@cancelLabel");
			LM.setText(transform.Find("HeadPortrait/UpgradeBtn/Text").GetComponent<Text>(), "com@acc");
		}
		else
		{
			LM.setText(transform.Find("HeadPortrait/DeconstructBtn/Text").GetComponent<Text>(), "ConfrimDestructView@decontructLabel");
			LM.setText(transform.Find("HeadPortrait/UpgradeBtn/Text").GetComponent<Text>(), "com@upgrade");
		}

		// The progress bar is shown only for a non-zero status that has a progressInfo.
		transform.Find("ProBar").gameObject.SetActive((state != 0 && data.progressInfo != null));
		LM.setText(transform.Find("HeadPortrait/MoveBtn/Text").GetComponent<Text>(), "com@move");

		// Publishes this building as the current selection. ShowSpecifiedBuildingViewCommand and
		// the move commands read it from there.
		BuildingSession.instance.selectedBuildingVO = data;

		if (_cor != null)
		{
			// Stops the previous loop so that only one updateProgress runs at a time.
			StopCoroutine(_cor);
		}

		_cor = StartCoroutine(updateProgress());
	}

	bool getIsFreeAcc()
	{
		return ProgressUpdateManager.getIsFree(data.progressInfo);
	}

	/// <summary>
	/// At status 0, opens the deconstruct confirmation and closes this panel. Otherwise it asks the
	/// player to confirm cancelling, with confirmCancel as the callback.
	/// </summary>
	public void onCancelBuild()
	{
		if (data.baseInfo.status == 0)
		{
			ConfirmDestructView.create().data = data;
			Destroy(transform.root.gameObject);
		}
		else
		{
			Alert.Show(LM.getText("com@sureToCancel"), confirmCancel);
		}
	}

	void confirmCancel(object p)
	{
		// data may have changed while the alert was open, so the status is checked again before
		// sending the stop request.
		if (_data == null)
		{
			return;
		}

		if (_data.baseInfo.status == 0)
		{
			return;
		}

		//设置按钮等待服务器返回
		ButtonLoading.show(BuildingService.instance.reqStopBuilidng(data.baseInfo.pos), transform.Find("HeadPortrait/DeconstructBtn").GetComponent<Button>());
	}

	/// <summary>
	/// Sets the session's moving flag and then closes the panel.
	/// </summary>
	public void onMoveBuild()
	{
		BuildingSession.instance.isMovingBuilding = true;
		Destroy(transform.root.gameObject);
	}

	/// <summary>
	/// At status 0, opens the detail view for the next level's config, if there is one. The detail
	/// view gets a VO with no base info and this root as its PreView. At any other status, it runs
	/// the accelerate command on the current progress. In both cases a DisableButton is then added
	/// to the upgrade button.
	/// </summary>
	public void onUpgradeBuild()
	{
		BuildingDetailView buildingDetailView;

		if (data.baseInfo.status == 0)
		{
			//建筑详细界面
			if (data.advancedVO.nextLevelBuildingID != 0)
			{
				buildingDetailView = BuildingDetailView.create();
				buildingDetailView.data = new BuildingVO(null, BuildConfProxy.instance.getBuildAdvancedVOByID(data.advancedVO.nextLevelBuildingID));
				buildingDetailView.GetComponent<PreView>().preView = transform.root.gameObject;
			}
		}
		else
		{
			new HandleBuildOrTecAccCommand().excute(_data.progressInfo);
		}

		Button b = transform.Find("HeadPortrait/UpgradeBtn").GetComponent<Button>();
		b.gameObject.AddComponent<DisableButton>();
	}
}
