/*
 * Shows the hack base building's first panel: a list of held heroes from the login data's prison
 * record and, while a buff is active, a 24-hour progress bar with a countdown. Setting data
 * updates the head view and schedules refreshView, and a PRISON_CHANGE event from HackBaseService
 * (subscribed in Start, removed in OnDestroy) schedules it again. refreshView starts or stops a
 * once-a-second coroutine that moves the slider toward buff_end_time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;

public class HackBaseFirstView : MonoBehaviour
{
	public static HackBaseFirstView create()
	{
		GameObject resource = Resources.Load<GameObject>("ui/building/HackBaseFirstView");
		GameObject go = (GameObject)Instantiate(resource);
		return go.GetComponent<HackBaseFirstView>();
	}	
	
	private Coroutine coroutine;
	private int endTime;
	private Text timeTxt;
	private BuildingVO _data;
	
	void Awake()
	{
		// Hidden until refreshView finds an active buff.
		transform.Find ("mask/list/progress").gameObject.SetActive(false);
	}
	
	public BuildingVO data
	{
		get{return _data;}
		set
		{
			_data = value;
			transform.Find ("BuildingHeadView").GetComponent<BuildingHeadView>().data = value;
			// Cancel-then-Invoke merges repeated assignments into one refresh a moment later.
			CancelInvoke ("refreshView");
			Invoke ("refreshView", 0.015f);		
		}
	}

	void Start()
	{
		LM.setText(this.GetTText("ViewTopUI/nameTxt"), this.data.advancedVO.name);
		TInstanceWithEventDispatcher<HackBaseService>.GetInstance.AddEventListener("PRISON_CHANGE", prisonChange);		
		timeTxt = transform.Find("mask/list/progress/Slider/timeTxt").GetComponent<Text>();
	}

	void refreshView()
	{
		// With no prison record, neither the progress bar nor the list is updated.
		if(LoginService.Instance.loginInfo.home_user_data.prision == null)
			return;
		if(LoginService.Instance.loginInfo.home_user_data.prision.buff_end_time > LoginService.Instance.serverTime)
		{
			endTime = (int)LoginService.Instance.loginInfo.home_user_data.prision.buff_end_time;
			if(coroutine != null)
			{
				StopCoroutine(coroutine);
			}
			coroutine = StartCoroutine(updateProgress());
			transform.Find ("mask/list/progress").gameObject.SetActive(true);
		}
		else
		{
			if(coroutine != null)
			{
				StopCoroutine(coroutine);
			}
			transform.Find ("mask/list/progress").gameObject.SetActive(false);
		}
		if(LoginService.Instance.loginInfo.home_user_data.prision.hero_list_.Count < 0)
		{
			throw new System.Exception("Count : " + LoginService.Instance.loginInfo.home_user_data.prision.hero_list_.Count);
		}
		SimpleVList hackList = transform.Find ("mask/list").GetComponent<SimpleVList>();
		List<DBPrisonInfo> tempList = LoginService.Instance.loginInfo.home_user_data.prision.hero_list_;
		hackList.dataProvider = DataProviderUtil.getDataProvier (tempList);
	}

	IEnumerator updateProgress()
	{
		while(true)
		{
			progress ();
			yield return new WaitForSeconds(1);
		}
	}
	
	/// <summary>
	/// Treats the buff as lasting 86400 seconds and ending at endTime. For example, with 43200
	/// seconds left, progress is (86400 - 43200) / 86400 = 0.5, and the text shows the remaining
	/// time.
	/// </summary>
	void progress()
	{
		int startTime = endTime - 86400;
		int remainTime = endTime - LoginService.Instance.serverTime;
		if(remainTime <= 0)
		{
			endTime += 30;
		}
		uint time = (uint)(LoginService.Instance.serverTime - startTime);
		float progress = time/(float)86400;
		transform.Find ("mask/list/progress/Slider").GetComponent<Slider>().value = progress;
		timeTxt.text = DateUtil.getTimeStr(remainTime);
	}

	void prisonChange(TEvent e)
	{
		CancelInvoke ("refreshView");
		Invoke ("refreshView", 0.015f);
	}

	public void moreInformationBtn()
	{
		HackBaseInfoView.create().initView(this.data);
	}
	
	void OnDestroy()
	{
		TInstanceWithEventDispatcher<HackBaseService>.GetInstance.RemoveEventListener("PRISON_CHANGE", prisonChange);
	}
}
