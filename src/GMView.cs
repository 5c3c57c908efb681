/*
 * Persistent GM button. The first instance is kept across scene loads unless GameConfig.diableGM
 * is set; any other copy destroys itself in Start. onClick requires a logged-in account, registers
 * for the list result and requests it. On success, it opens GMAlertView with this object as its
 * previous view.
 */
using UnityEngine;

public class GMView : MonoBehaviour {
	private static GMView _instance;
	
	// Use this for initialization
	void Start () {
		if (_instance != null) {
			Destroy(gameObject);	
		} else {
			if(!GameConfig.diableGM){
				_instance = this;	
				DontDestroyOnLoad(gameObject);	
			}else{
				Destroy(gameObject);	
			}
		}
	}
	
	void OnLevelWasLoaded(int level) {
		if (UICamera.hasInstnace()) {
			// Each new scene may bring a new UI camera, so the canvas is rebound to it when one
			// exists.
			GetComponent<Canvas>().worldCamera = UICamera.Instance.camera;
		}
	}
	
	public void onClick() {
		if (LoginService.Instance.loginInfo == null) {
			Alert.Show(null,"账号都没有点什么点啊");
			return;
		}
		GMService.instance.addEventListener(GMService.GET_GM_INFO_SUCCESS,getListSuccess);
		GMService.instance.addEventListener(GMService.GET_GM_INFO_FAIL,getListFail);
		GMService.instance.reqGMList();
	}

	void getListSuccess(TEvent e) {
		GMService.instance.removeEventListener(GMService.GET_GM_INFO_SUCCESS,getListSuccess);
		var info = e.data as data.CmdRspGetGmInfo;
		GMAlertView.create().initView(info,gameObject);
	}
	
	void getListFail(TEvent e) {
		GMService.instance.removeEventListener(GMService.GET_GM_INFO_FAIL,getListFail);
		Alert.Show(null,"获取GM列表失败");
	}
}
