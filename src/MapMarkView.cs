/*
 * Lists the player's map marks in four lists: all marks, and one list each for types 1, 2 and 3.
 * Start copies the marks from MapMarkService once, splits them by type and defers refreshView.
 * refreshView binds each list to a SimpleVList and shows the used count over capacity. Later
 * delete and capacity events only refresh that count, and each row destroys itself on its own
 * delete. clickTypeOnly and clickType rebind a single SimpleVList through the shared vList buffer.
 */
using data;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapMarkView : MonoBehaviour {
	private Toggle toggleAll;
	private Toggle toggleType_1;
	private Toggle toggleType_2;
	private Toggle toggleType_3;
	
	private SimpleVList simpleVlist;
	
	void Awake(){
	}
	/// <summary>
	/// 上层调用 .
	/// </summary>
	public static MapMarkView create() {
		GameObject go = Resources.Load<GameObject>("ui/mapmark/MapMarkView");
		GameObject obj = Instantiate(go) as GameObject;
		return obj.GetComponent<MapMarkView>();
	}
	
	public void initView(GameObject preView = null) {
		// Expects a PreView component on this object; preView may be null.
		this.GetComponent<PreView>().preView = preView;
	}

	/// <summary>
	/// These are filled once in Start from the service, and the event handlers here do not rebuild
	/// them.
	/// </summary>
	List<MapMarkVO> allList = new List<MapMarkVO>();
	List<MapMarkVO> type_1_List = new List<MapMarkVO>();
	List<MapMarkVO> type_2_List = new List<MapMarkVO>();
	List<MapMarkVO> type_3_List = new List<MapMarkVO>();

	void Start () {
		LM.setText(this.GetTText("ViewTopUI/nameTxt"),LM.getText("com@mapmark"));

		allList.Clear();
		type_1_List.Clear();
		type_2_List.Clear();
		type_3_List.Clear();
		if (MapMarkService.instance.getAllMapMarkVO() != null) {
			allList = MapMarkService.instance.getAllMapMarkVO();
		}
		// Marks with any type other than 1, 2 or 3 appear only in allList.
		type_1_List = allList.FindAll(p=>p.type == 1);
		type_2_List = allList.FindAll(p=>p.type == 2);
		type_3_List = allList.FindAll(p=>p.type == 3);
		// Both events share one handler, and OnDestroy removes the pair.
		MapMarkService.instance.addEventListener(MapMarkService.ADD_MAPMARK_MAX_SUCCESS,addMaxAndDeleteToRefreshMaxTxt);
		MapMarkService.instance.addEventListener(MapMarkService.DELETE_MAPMARK_SUCCESS,addMaxAndDeleteToRefreshMaxTxt);

		//图钉
		CancelInvoke("refreshView");
		Invoke("refreshView",0.015f);
	}
	
	
	private void addMaxAndDeleteToRefreshMaxTxt(TEvent obj){
		// Shows the count over max_num, e.g. 7 / 10; by the time a delete event arrives, the
		// service has already removed the entry, so the count is current.
		transform.Find ("Panel/tab/Button_1/maxTxt").GetComponent<Text>().text = LoginService.Instance.loginInfo.home_user_data.bookmark_info.bookmark_info_list.Count + " / " + LoginService.Instance.loginInfo.home_user_data.bookmark_info.max_num;
	}
	
	private List<MapMarkVO> vList = new List<MapMarkVO> ();
	private void refreshView(){
		foreach (MapMarkVO item in allList) {
			vList.Add(item);
		}
		transform.Find ("Panel/tab/Button_1/maxTxt").GetComponent<Text>().text = LoginService.Instance.loginInfo.home_user_data.bookmark_info.bookmark_info_list.Count + " / " + LoginService.Instance.loginInfo.home_user_data.bookmark_info.max_num;
		// mask0 holds all marks, and mask1 to mask3 hold types 1 to 3.
		SimpleVList simpleVlist = transform.Find ("Panel/mask0/list").GetComponent<SimpleVList> ();
		simpleVlist.dataProvider = DataProviderUtil.getDataProvier (allList);
		SimpleVList simple1 = transform.Find ("Panel/mask1/list").GetComponent<SimpleVList> ();
		simple1.dataProvider = DataProviderUtil.getDataProvier (type_1_List);
		SimpleVList simple2 = transform.Find ("Panel/mask2/list").GetComponent<SimpleVList> ();
		simple2.dataProvider = DataProviderUtil.getDataProvier (type_2_List);
		SimpleVList simple3 = transform.Find ("Panel/mask3/list").GetComponent<SimpleVList> ();
		simple3.dataProvider = DataProviderUtil.getDataProvier (type_3_List);

	}

	//不用这个
	public void clickType(){
		// Only six combinations with the all toggle off are handled. A single type shows that
		// type's list. Two types show getList of the remaining one, e.g. types 1 and 3 call
		// getList(2), which yields types 1 and 3. Any other combination leaves the list as it is.
		if (!toggleAll.isOn && toggleType_1.isOn && !toggleType_2.isOn && !toggleType_3.isOn) {
			simpleVlist.dataProvider.Clear();
			foreach (MapMarkVO item in type_1_List) {
				vList.Add(item);
			}
			simpleVlist.dataProvider = DataProviderUtil.getDataProvier(type_1_List);
		}else if(!toggleAll.isOn && !toggleType_1.isOn && toggleType_2.isOn && !toggleType_3.isOn){
			simpleVlist.dataProvider.Clear();
			simpleVlist.dataProvider = DataProviderUtil.getDataProvier(type_2_List);

		}else if(!toggleAll.isOn && !toggleType_1.isOn && !toggleType_2.isOn && toggleType_3.isOn){
			simpleVlist.dataProvider.Clear();
			simpleVlist.dataProvider = DataProviderUtil.getDataProvier(type_3_List);

		}else if(!toggleAll.isOn && toggleType_1.isOn && toggleType_2.isOn && !toggleType_3.isOn){
			simpleVlist.dataProvider.Clear();
			simpleVlist.dataProvider = DataProviderUtil.getDataProvier(getList(3));

		}else if(!toggleAll.isOn && toggleType_1.isOn && !toggleType_2.isOn && toggleType_3.isOn){
			simpleVlist.dataProvider.Clear();
			simpleVlist.dataProvider = DataProviderUtil.getDataProvier(getList(2));
		}else if(!toggleAll.isOn && !toggleType_1.isOn && toggleType_2.isOn && toggleType_3.isOn){
			simpleVlist.dataProvider.Clear();
			simpleVlist.dataProvider = DataProviderUtil.getDataProvier(getList(1));
		}
	}


	/// <summary>
	/// The index is offset by one from the type: 1 shows all marks, 2 type 1, 3 type 2, 4 type 3.
	/// Only the matching toggle is left on, and any other index binds an empty list.
	/// </summary>
	public void clickTypeOnly(int i){
		simpleVlist.dataProvider.Clear ();
		vList.Clear ();
		switch (i) {
		case 1:
			toggleAll.isOn = true;
			toggleType_1.isOn = false;
			toggleType_2.isOn = false;
			toggleType_3.isOn = false;
			foreach (MapMarkVO item in allList) {
				vList.Add(item);
			}
			break;
		case 2:
			toggleAll.isOn = false;
			toggleType_1.isOn = true;
			toggleType_2.isOn = false;
			toggleType_3.isOn = false;
			foreach (MapMarkVO item in type_1_List) {
				vList.Add(item);
			}
			break;
		case 3:
			toggleAll.isOn = false;
			toggleType_1.isOn = false;
			toggleType_2.isOn = true;
			toggleType_3.isOn = false;
			foreach (MapMarkVO item in type_2_List) {
				vList.Add(item);
			}
			break;
		case 4:
			toggleAll.isOn = false;
			toggleType_1.isOn = false;
			toggleType_2.isOn = false;
			toggleType_3.isOn = true;
			foreach (MapMarkVO item in type_3_List) {
				vList.Add(item);
			}
			break;
		}
		simpleVlist.dataProvider = DataProviderUtil.getDataProvier(vList);
	}

	private List<MapMarkVO> getList(int i){
		// Fills and returns the shared vList itself, so the next getList or clickTypeOnly call
		// overwrites the result. The argument names the type left out, e.g. 3 gives type 1
		// followed by type 2.
		vList.Clear ();
		switch (i) {
		case 1:
			foreach (MapMarkVO item in type_2_List) {
				vList.Add(item);
			}
			foreach (MapMarkVO item in type_3_List) {
				vList.Add(item);
			}
			break;
		case 2:
			foreach (MapMarkVO item in type_1_List) {
				vList.Add(item);
			}
			foreach (MapMarkVO item in type_3_List) {
				vList.Add(item);
			}
			break;
		case 3:
			foreach (MapMarkVO item in type_1_List) {
				vList.Add(item);
			}
			foreach (MapMarkVO item in type_2_List) {
				vList.Add(item);
			}
			break;
		}

		return vList;
	}
	
	private void OnDestroy(){
		MapMarkService.instance.removeEventListener(MapMarkService.DELETE_MAPMARK_SUCCESS,addMaxAndDeleteToRefreshMaxTxt);
		MapMarkService.instance.removeEventListener(MapMarkService.ADD_MAPMARK_MAX_SUCCESS,addMaxAndDeleteToRefreshMaxTxt);
	}
}
