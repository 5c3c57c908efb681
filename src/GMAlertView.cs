/*
 * Popup that lists the available GM commands and sends one typed command line to the server.
 * GMView creates it with create and initView; the data setter then schedules refreshView, which
 * fills the list with each command followed by ":". Clicking a list item reaches renderClick
 * through GMSession's CLICK_RENDER event and copies that text into the input field. reqGM splits
 * the field into tokens for GMService. The listeners added in Start are removed both in closeAlert
 * and in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GMAlertView : MonoBehaviour
{
	public static GMAlertView create() {
		var prefab = Resources.Load<GameObject>("ui/GMAlertView");
		GameObject obj = Instantiate(prefab) as GameObject;
		return obj.GetComponent<GMAlertView>();
	}
	

	public data.CmdRspGetGmInfo data {
		get { 
			return _data; 
		}
		
		set { 
			_data = value;
			// Cancelling the pending call first collapses several quick assignments into a single
			// refresh about 0.015 s later.
			CancelInvoke("refreshView");
			Invoke("refreshView",0.015f);
		}
	}
	
	
	public void initView(data.CmdRspGetGmInfo info,GameObject preView){
		// Hands the opening view to PreView before data is set.
		GetComponent<PreView>().preView = preView;
		data = info;
	}

	InputField inputField;
	void Start() {
		inputField = transform.Find("alert/inputPanel/InputField").GetComponent<InputField>();
		transform.GetComponent<PreView>().isBack = true;
		GMService.instance.addEventListener(GMService.RSP_GM_SUCCESS,getGmSuccess);
		GMSession.instance.addEventListener(GMSession.CLICK_RENDER,renderClick);
	}
	private data.CmdRspGetGmInfo _data;
	void refreshView() {
		var list= transform.Find("alert/mask/list").GetComponent<SimpleVList>();
		var tmpList = new List<string>();
		foreach(string str in data.gm_cmd) {
			tmpList.Add(str + ":");
		}
		list.dataProvider = DataProviderUtil.getDataProvier(tmpList);
	}
	public void closeAlert() {
		GMSession.instance.removeEventListener(GMSession.CLICK_RENDER,renderClick);
		GMService.instance.removeEventListener(GMService.RSP_GM_SUCCESS,getGmSuccess);
		Destroy(gameObject);
	}
	
	public void clearInputField() {
		inputField.text = string.Empty;
	}
	
	public void reqGM() {
		if(inputField.text == string.Empty) {
			Alert.Show(null,"请选择gm命令并输入参数,多个参数' '（空格）分隔");
			return;
		}
		GMService.instance.reqGMContent(getNeedStringList());
	}
	
	List<string> getNeedStringList() {
		var tmpList = new List<string>();
		
		string input = inputField.text;
		char[] charSeparators = new char[] {':',' '};
		// Splits on both ':' and space, so "cmd:1 2" gives ["cmd","1","2"]. Adjacent or trailing
		// separators give empty entries, e.g. "cmd:" gives ["cmd",""].
		string[] result = input.Split(charSeparators);
		for(int i=0;i<result.Length;i++) {
			tmpList.Add(result[i]);
		}
		return tmpList;
	}
	
	void getGmSuccess(TEvent e) {
		Alert.Show(null,"修改成功");
		// After a successful change, the alert is shown and the socket connection is closed.
		SocketWrapper.Instance.Close();
	}
	
	void renderClick(TEvent e) {
		inputField.text = e.data as string;
	}
	
	void OnDestroy() {
		GMSession.instance.removeEventListener(GMSession.CLICK_RENDER,renderClick);
		GMService.instance.removeEventListener(GMService.RSP_GM_SUCCESS,getGmSuccess);
	}
}
