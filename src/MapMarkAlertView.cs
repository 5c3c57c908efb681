/*
 * Shows a dialog that either creates a map mark at a position or edits an existing mark, depending
 * on which initView overload the caller uses after create. Awake caches the child widgets and
 * subscribes to MapMarkService events. Start selects type 2 and defers refreshView, which fills
 * the title, position and count text. okBtn sends a change or add request, or offers a capacity
 * purchase when the list is full, and the service's success events close the dialog or refresh the
 * count.
 */
using UnityEngine;
using data;
using UnityEngine.UI;

public class MapMarkAlertView : MonoBehaviour {
	private int typeID;//我们增加和修改的类型
	private int choosedType = 2;//选择的类型
	private Position position;
	private MapMarkVO mmVO;
	private Text titleTxt;
	private Text posTxt;
	private InputField inputField;
	private GameObject imgChoosedGO_1;
	private GameObject imgChoosedGO_2;
	private GameObject imgChoosedGO_3;
	
	private Button okButton;
	/// <summary>
	/// Set only by the editing overload of initView; while it is false, the other overload must
	/// have set position before refreshView runs.
	/// </summary>
	private bool isChange;//是修改还是增加

	/// <summary>
	/// 上层调用 增加。
	/// </summary>
	public static MapMarkAlertView create() {
		GameObject prefab = Resources.Load<GameObject>("ui/mapmark/MapMarkAlertView");
		// Awake runs during Instantiate, so the listeners exist before initView; Start and
		// refreshView run later and see the fields initView sets.
		GameObject obj = Instantiate(prefab) as GameObject;
		return obj.GetComponent<MapMarkAlertView>();
	}
	//增加用
	public void initView(Position pos, GameObject preView = null) {
		this.GetComponent<PreView>().preView = preView;
		this.position = pos;
	}
	//修改用
	public void initView(MapMarkVO vo, GameObject preView = null) {
		this.GetComponent<PreView>().preView = preView;
		// The caller's object itself is kept, so okBtn's edits to title and type change the same
		// instance the list row holds.
		this.mmVO = vo;
		this.isChange = true;
	}

	private void Awake() {
		titleTxt = transform.Find("Panel/title/Text").GetComponent<Text>();
		posTxt = transform.Find("Panel/pos/Text").GetComponent<Text>();
		inputField = transform.Find("Panel/inputTitle/InputField").GetComponent<InputField>();
		imgChoosedGO_1 = transform.Find("Panel/Panel_1/choosedImg").gameObject;
		imgChoosedGO_2 = transform.Find("Panel/Panel_2/choosedImg").gameObject;
		imgChoosedGO_3 = transform.Find("Panel/Panel_3/choosedImg").gameObject;
		okButton = transform.Find("Panel/Button").GetComponent<Button>();
		MapMarkService.instance.addEventListener(MapMarkService.ADD_MAPMARK_SUCCESS, addSuccess);
		MapMarkService.instance.addEventListener(MapMarkService.CHANGE_MAPMARK_SUCCESS, changeSuccess);
		MapMarkService.instance.addEventListener(MapMarkService.ADD_MAPMARK_MAX_SUCCESS,addMaxSuccess);
	}

	private void Start() {
		imgChoosedGO_1.SetActive(false);
		imgChoosedGO_2.SetActive(true);
		imgChoosedGO_3.SetActive(false);
		inputField.text = LM.getText("com@MapMarkAlertView_type2");
		// CancelInvoke leaves at most one refreshView pending, and that call runs after a 0.015
		// second delay rather than inside Start.
		CancelInvoke("refreshView");
		Invoke("refreshView",0.015f);
	}

	private void refreshView() {
		if (isChange) {//修改界面
			LM.setText(titleTxt, "com@MapMarkAlertView_change");
			LM.setText(posTxt, "com@MapMarkAlertView_position", mmVO.posStr);
			// clickToChooseType resets the input to the type's default text, so the stored title
			// has to be assigned after it.
			clickToChooseType(mmVO.type);
			inputField.text = mmVO.title;
		}
		else {//增加界面
			LM.setText(titleTxt, "com@MapMarkAlertView_creat");
			string posStr = "<K:" + position.k + " X:" + position.x + " Y:" + position.y + ">";
			LM.setText(posTxt, "com@MapMarkAlertView_position", posStr);
			transform.Find("Panel/title/maxTxt").GetComponent<Text>().text = LoginService.Instance.loginInfo.home_user_data.bookmark_info.bookmark_info_list.Count + " / " + LoginService.Instance.loginInfo.home_user_data.bookmark_info.max_num;
		}
	}

	//选择类型
	public void clickToChooseType(int tid) {
		// Any other tid changes nothing; each valid case shows one check image and replaces
		// whatever title was typed with that type's default text.
		switch (tid) {
		case 1:
			imgChoosedGO_1.SetActive(true);
			imgChoosedGO_2.SetActive(false);
			imgChoosedGO_3.SetActive(false);
			choosedType = 1;
			inputField.text = LM.getText("com@MapMarkAlertView_type1");
			break;
		case 2:
			imgChoosedGO_1.SetActive(false);
			imgChoosedGO_2.SetActive(true);
			imgChoosedGO_3.SetActive(false);
			choosedType = 2;
			inputField.text = LM.getText("com@MapMarkAlertView_type2");
			break;
		case 3:
			imgChoosedGO_1.SetActive(false);
			imgChoosedGO_2.SetActive(false);
			imgChoosedGO_3.SetActive(true);
			choosedType = 3;
			inputField.text = LM.getText("com@MapMarkAlertView_type3");
			break;
		}
	}

	/**
	 * 两个类型 修改 和 增加
	 */
	public void okBtn() {
		if (isChange) {
			// A request is sent only when the title or type differs, and both are written into
			// mmVO before any reply.
			if (mmVO.title!= inputField.text || mmVO.type != choosedType) {
				mmVO.title = inputField.text;
				mmVO.type = choosedType;
				ButtonLoading.show(MapMarkService.instance.reqChangeMapMark(mmVO), okButton);//改
			}else{
				Alert.Show(null,LM.getText("com@MapMarkAlertView_nochange"));
			}
		}
		else {//增加的时候,从后端获取数据  根据下边的判断 选择是否接受回包
			// The list is full once the count reaches max_num: 10 of 10 opens the item 42 view
			// with confirm as its callback, while 9 of 10 goes to reqAdd.
			if(LoginService.Instance.loginInfo.home_user_data.bookmark_info.bookmark_info_list.Count >= LoginService.Instance.loginInfo.home_user_data.bookmark_info.max_num){
				UseSingleItemView.show(42,LM.getText("com@addMapMarkMax"),confirm);
			}
			else{
				reqAdd();
			}
		}
	}


	//直接会开商店 
	void confirm(){
		// A successful cap purchase only triggers addMaxSuccess to update the count, so okBtn must
		// be pressed again to add the mark.
		if (!HandleOpenShopCommand.CheckCashAndGoShop(TInstance<ItemConfProxy>.GetInstance.GetItemVOByID(42).nPrice,gameObject)) {
			return;
		}
		MapMarkService.instance.reqBuyMapMarkMax(42);
	}

	void buyMarkList(object obj){
		if (!HandleOpenShopCommand.CheckCashAndGoShop(TInstance<ItemConfProxy>.GetInstance.GetItemVOByID(42).nPrice,gameObject)) {
			return;
		}
		MapMarkService.instance.reqBuyMapMarkMax(42);
	}

	//判断为添加提交的时候进行
	void reqAdd(){
		// A new mark is sent with id 0; addMapMark returns 0 without sending if a mark already
		// exists at this position.
		MapMarkVO vo = new MapMarkVO();
		vo.id = 0;
		vo.pos = this.position;
		vo.title = inputField.text;
		vo.type = choosedType;
		ButtonLoading.show(MapMarkService.instance.addMapMark(vo), okButton);
	}


	public void cancelBtn() {
		Destroy(this.gameObject);
	}


	private void addSuccess(TEvent e) {
		// The temporary VO only builds the icon path for choosedType, e.g. type 3 gives
		// icon/mapmark/3.
		MapMarkVO vo = new MapMarkVO();
		vo.type = choosedType;
		GameHint.show(LM.getText("com@MapMarkAlertView_addS"),TResources.loadSprite(vo.iconStr),0,true);
		Destroy(this.gameObject);
	}

	private void changeSuccess(TEvent e) {
		MapMarkVO vo = new MapMarkVO();
		vo.type = choosedType;
		GameHint.show(LM.getText("com@changeSuccess"),TResources.loadSprite(vo.iconStr),0,true);
		
		Destroy(this.gameObject);
	}

	private void addMaxSuccess(TEvent e) {
		transform.Find ("Panel/title/maxTxt").GetComponent<Text>().text = LoginService.Instance.loginInfo.home_user_data.bookmark_info.bookmark_info_list.Count + " / " + LoginService.Instance.loginInfo.home_user_data.bookmark_info.max_num;
	}

	private void OnDestroy() {
		MapMarkService.instance.removeEventListener(MapMarkService.ADD_MAPMARK_SUCCESS, addSuccess);
		MapMarkService.instance.removeEventListener(MapMarkService.CHANGE_MAPMARK_SUCCESS, changeSuccess);
		MapMarkService.instance.removeEventListener(MapMarkService.ADD_MAPMARK_MAX_SUCCESS,addMaxSuccess);
	}
}
