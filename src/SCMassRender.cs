/*
 * Shows one rally entry held as a UnionAttack: target position, total gathered troops, the
 * leader's hero, and whether it is the player's own union attacking or a rally aimed at it. A
 * one-second coroutine drives the timer. It counts down the gathering time until the main army
 * sets out, then follows march progress. The cancel and attack buttons send MassService requests.
 * Go moves to the target or the marching army, then destroys the whole window.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using data;

public class SCMassRender : ARender
{
	private Coroutine _cor;
	private Text _timeText;
	private Slider _timeProgress;
	private Text _ownerTxt;

	protected override void refreshView()
	{
		UnionAttack massData = data as UnionAttack;
		if (massData == null) return;

		// The position text is kingdom, x and y joined by underscores, e.g. 2_100_200.
		transform.Find("info/txts/posTxt").GetComponent<Text>().text = LM.getText("com@targetpos:", massData.attack_pos.k + "_" + massData.attack_pos.x + "_" + massData.attack_pos.y);
		transform.Find("troopTxt").GetComponent<Text>().text = LM.getText("com@troop:", massedNum);

		UserSimpleInfo user = null;
		// The rally is an attack when its creator is in the player's union member list; otherwise
		// it shows as a defence naming the attacking user.
		if (isAtkMass)
		{
			GetTText("info/txts/massLabel").text = LM.getText("com@warmass");
			user = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(massInfo.create_user, true);
		}
		else
		{
			GetTText("info/txts/massLabel").text = LM.getText("com@warmassdefence");
			user = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(massInfo.attack_user, true);
		}
		Position center = BattleService.Instance.getMapCenterPos();
		// A target at the map centre is named after its kingdom's miracle instead of a player
		// city.
		if (massData.attack_pos.x == center.x && massData.attack_pos.y == center.y)
		{
			_ownerTxt.GetComponent<Text>().text = LM.getText("com@targetWithParam:", KingdomProxy.instance.getKingdomVOByID(massData.attack_pos.k).miracleName);
		}
		else
		{
			_ownerTxt.GetComponent<Text>().text = LM.getText("com@city:", user == null ? string.Empty : user.city_name);
		}

		// Stopping the old coroutine first keeps repeated refreshes to a single timer.
		if (_cor != null) StopCoroutine(_cor);
		_cor = StartCoroutine(tick());

		// Start shows only for the creator of an own-union rally still gathering; after setting
		// out, both creator buttons take the callBack and acc texts.
		transform.Find("btns/atkBtn").gameObject.SetActive(isAtkMass && isCreater && !isSetOut);
		transform.Find("btns/cancelBtn").gameObject.SetActive(isAtkMass && isCreater);
		//show callback and acc buttion instead.
		if (isSetOut && isAtkMass)
		{
			transform.Find("btns/cancelBtn/Text").GetComponent<Text>().text = LM.getText("com@callBack");
			transform.Find("btns/atkBtn/Text").GetComponent<Text>().text = LM.getText("com@acc");
		}
		transform.Find("info/heroIcon").gameObject.SetActive(massData.hero_id != 0);
		if (massData.hero_id != 0)
		{
			transform.Find("info/heroIcon").GetComponent<Image>().sprite = TResources.loadSprite("icon/hero/head/" + massData.hero_id, "png");
			transform.Find("info/heroIcon").GetComponent<Image>().enabled = true;
		}
		GetTImage("info/actIcon").sprite = !isSetOut ? GetComponent<SCProgressIcons>().massCDIcon : GetComponent<SCProgressIcons>().massIcon;
		GetTImage("info/actIcon").enabled = true;
	}

	IEnumerator tick()
	{
		while (true)
		{
			if (isSetOut) updateArmyMarchTime();
			else updateMassTime();
			yield return new WaitForSeconds(1);
		}
	}

	void Start()
	{
		// refreshView reads _ownerTxt, and the timer writes _timeText and _timeProgress, so they
		// are looked up before the direct refreshView call below.
		_ownerTxt = GetTUI<Text>("info/txts/ownerTxt");
		_timeText = GetTUI<Text>("timeTxt");
		_timeProgress = GetTUI<Slider>("TProgressBar");
		transform.Find("info/heroIcon").GetComponent<Image>().enabled = false;
		GetTImage("info/actIcon").enabled = false;
		refreshView();
		_needRefreshView = false;
	}

	void updateMassTime()
	{
		UnionAttack massData = data as UnionAttack;
		// Remaining gathering seconds: with duration 300, start 1000 and server time 1100, 200 are
		// left and the bar reads 1 - 200/300, about 0.33.
		int left_time = massData.duration - (LoginService.Instance.serverTime - (int)massData.start_time);
		// At zero the bar is filled and the coroutine stops, so the over text stays.
		if (left_time <= 0)
		{
			_timeText.text = LM.getText("com@massOver");
			_timeProgress.value = 1;
			if (_cor != null) StopCoroutine(_cor);
		}
		else
		{
			_timeText.text = LM.getText("com@massCDTime:", DateUtil.getTimeStr(left_time));
			_timeProgress.value = 1 - (left_time * 1f) / massData.duration;
		}
		// Attack is clickable only once gathering has ended and only for the creator.
		GetTButton("btns/atkBtn").interactable = left_time <= 0 && massData.create_user == LoginService.Instance.userID;
	}

	void updateArmyMarchTime()
	{
		_timeText.text = LM.getText("com@massMartchTime:", DateUtil.getTimeStr(ProgressUpdateManager.getLeftTime(massInfo.main_army.progress_info)));
		_timeProgress.value = ProgressUpdateManager.getProgress(massInfo.main_army.progress_info);
	}

	private int massedNum
	{
		get
		{
			int massedNum = 0;
			UnionAttack massData = massInfo;
			// Sums soldier_num over every joined army plus the main army; joined armies of 100 and
			// 50 with a main army of 200 give 350.
			foreach (UnionArmy armyData in massData.add_army)
			{
				armyData.army_list.ForEach(p => { massedNum += p.soldier_num; });
			}
			massData.main_army.army_list.ForEach(p => { massedNum += p.soldier_num; });
			return massedNum;
		}
	}

    private bool isAtkMass
    {
        get
        {
			DBUnionUser creatorMember = LoginService.Instance.loginInfo.union_data.user_list.Find(p => { return p.user_id == massInfo.create_user; });
			return creatorMember != null;
        }
    }

    private bool isCreater
    {
        get
        {
            return LoginService.Instance.userID == massInfo.create_user;
        }
    }

    //是否已经出发
    private bool isSetOut
    {
        get
        {
            // A nonzero begin time on the main army's progress marks it as having left.
            return massInfo.main_army.progress_info.begin != 0;
        }
    }

    public UnionAttack massInfo
    {
        get
        {
            return data as UnionAttack;
        }
    }

	public void cancel()
	{
		if (!isSetOut) 
		{
			Alert.Show(LM.getText("com@cancelMassConfirm"), confirmCancel);
		}
        else
        {
			// After setting out, recalling goes through UseSingleItemView with 352, whose callback
			// runs the same cancel request.
			UseSingleItemView.show(352, LM.getText("com@callBack"), delegate()
			{
                confirmCancel(null);
			});
        }
	}

	private void confirmCancel(object d)
	{
		UnionAttack massData = data as UnionAttack;
		// The main army object is keyed as creator id, underscore, army instance id. Its tile is
		// sent when it is on the map, otherwise the player's own position.
		GameObject armyObj = GameObject.FindGameObjectWithTag("GlobalWorld").GetComponent<RefreshArmyObjectManager>().getArmyObjectByDex(massData.create_user + "_" + massData.main_army.army_inst_id);
		if (armyObj != null)
		{
			Position armyPos = GameObject.FindGameObjectWithTag("GlobalWorld").GetComponent<MouseListener>().getPositionByWorldPos(armyObj.transform.position);
			MassService.instance.reqCancelMass(armyPos);
		}
		else
		{
			MassService.instance.reqCancelMass(LoginService.Instance.userPosition);
		}
        transform.Find("btns/cancelBtn").gameObject.AddComponent<DisableButton>();
	}

	public void attack()
	{
		MassService.instance.reqStartFight();
        transform.Find("btns/atkBtn").gameObject.AddComponent<DisableButton>();
	}

	public void go()
	{
		if (!isSetOut)
		{
			new MoveToTileCommand().excute(massInfo.attack_pos);
		}
		else
		{
			// The player's own army is looked up by the progress param. Another player's army is
			// rebuilt from the rally's move and attack positions and its march times.
			if (massInfo.main_army.uin == LoginService.Instance.userID)
			{
                ArmyShowInfo armyInfo = LoginService.Instance.getArmyInfoByIndex(massInfo.main_army.progress_info.param);
				new MoveToArmyCommand().excute(armyInfo);
			}
			else
			{
				ArmyShowInfo armyInfo = new ArmyShowInfo();
				armyInfo.from = massInfo.move_pos;
				armyInfo.target = massInfo.attack_pos;
				armyInfo.begin_time = (int)massInfo.main_army.progress_info.begin;
				armyInfo.total_time = (int)massInfo.main_army.progress_info.totaltime;
				armyInfo.index = massInfo.main_army.progress_info.param;
				new MoveToArmyCommand().excute(armyInfo);
			}
		}
		Destroy(transform.root.gameObject);
	}
}
