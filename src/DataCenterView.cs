/*
 * Shows the data center building's description, its army-count and march-speed bonuses, and a
 * one-day countdown of the prison buff. Setting data passes it to the BuildingHeadView child and
 * schedules refreshView 0.015 s later, cancelling any pending call, so several sets in quick
 * succession trigger only one refresh. Start looks up the text fields and subscribes to
 * ON_BUILD_UPDATE, which reloads data when this building changes; OnDestroy removes that listener.
 * While the buff is active, a coroutine updates the slider and remaining time once per second.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using data;

public class DataCenterView : MonoBehaviour
{
	private Text detailTxt;
	private Text commandTxt;
	private Text marchSpeedTxt;
	private Text activeTxt;
	private Text timeTxt;
	private Slider timeSlider;
	/// <summary>
	/// Server-time second at which the prison buff ends; progress assumes the buff started 86400 s
	/// earlier.
	/// </summary>
	private int endTime;
	private Coroutine _cor;
	private BuildingVO _data;

	public static DataCenterView create ()
	{
		var tmp = Resources.Load<GameObject> ("ui/building/DataCenterView"); 
		var item = Instantiate (tmp) as GameObject;
		return item.GetComponent<DataCenterView> ();
	}

	void Start ()
	{
		BuildingService.instance.addEventListener ("ON_BUILD_UPDATE", onBuildUpdate);
		detailTxt = transform.Find ("Panel/Panel_1/Text").GetComponent<Text> ();
		commandTxt = transform.Find ("Panel/Panel_2/Panel/Panel_1/Panel_1/Text_2").GetComponent<Text> ();
		marchSpeedTxt = transform.Find ("Panel/Panel_2/Panel/Panel_1/Panel_2/Text_2").GetComponent<Text> ();
		activeTxt = transform.Find ("Panel/Panel_2/Text_active").GetComponent<Text> ();
		timeTxt = transform.Find ("Panel/Panel_2/Slider/Text_time").GetComponent<Text> ();
		timeSlider = transform.Find ("Panel/Panel_2/Slider").GetComponent<Slider> ();
		LM.setText (transform.Find ("ViewTopUI/nameTxt").GetComponent<Text> (), "com@DataCenter");
	}

	private void onBuildUpdate (TEvent e)
	{
		var p = e.data as BuildingBaseInfo; 
		// Both pos and inst must match, so updates for any other building are ignored.
		if (p != null && p.pos == data.baseInfo.pos && p.inst == data.baseInfo.inst) {
			data = BuildingService.instance.getBuildingVOByPos (p.pos);
		}		
	}

	public BuildingVO data {
		get { 
			return _data;
		}
		set { 
			_data = value;
			transform.Find ("BuildingHeadView").GetComponent<BuildingHeadView> ().data = value;
			CancelInvoke ("refreshView");
			Invoke ("refreshView", 0.015f);
		}
	}

	private void refreshView ()
	{
		detailTxt.text = BuildingDescProxy.instance.getBuildingDescVOByID (data.advancedVO.id).functips;
		commandTxt.text = "+" + DataCenterProxy.instance.getDataCenterVOByBuildid (data.advancedVO.id).addArmyNum.ToString ();
		// Dividing marchSpeedAdd by 100 gives the percentage shown, e.g. 1500 becomes "+15%".
		marchSpeedTxt.text = "+" + (DataCenterProxy.instance.getDataCenterVOByBuildid (data.advancedVO.id).marchSpeedAdd / 100) + "%";
		// The buff counts as active only while its end time is strictly after server time; any
		// running coroutine is stopped first so repeated refreshes never leave two ticking.
		if (LoginService.Instance.loginInfo.home_user_data.prision.buff_end_time - LoginService.Instance.serverTime > 0) {
			endTime = (int)LoginService.Instance.loginInfo.home_user_data.prision.buff_end_time;
			if (_cor != null)
				StopCoroutine (_cor);
			_cor = StartCoroutine (updateProgress ());
			LM.setText (activeTxt, "com@Active");
		} else {
			timeSlider.value = 1;
			timeTxt.text = "00:00:00";
			LM.setText (activeTxt, "com@notActive");
		}
	}

	IEnumerator updateProgress ()
	{
		while (true) {
			progress ();
			yield return new WaitForSeconds (1.0f);
		}
	}

	private void progress ()
	{
		// With endTime 100000 the start is 13600; at server time 56800 the slider shows 43200 /
		// 86400 = 0.5 and 43200 s remain.
		var startTime = endTime - 86400;
		var time = endTime - LoginService.Instance.serverTime;
		// Once the end time is reached, the coroutine is stopped so no further ticks are
		// scheduled.
		if (time <= 0) {
			if (_cor != null)
				StopCoroutine (_cor);
			timeSlider.value = 1;
			timeTxt.text = "00:00:00";
		}
		float temp = (float)LoginService.Instance.serverTime - startTime;
		float p = temp / 86400f;
		timeSlider.value = p;
		timeTxt.text = DateUtil.getTimeStr (time);
	}

	public void moreInfomation ()
	{
		DataCenterInfoView.create ().initView (data, null);
	}

	private void OnDestroy ()
	{
		BuildingService.instance.removeEventListener ("ON_BUILD_UPDATE", onBuildUpdate);
	}
}
