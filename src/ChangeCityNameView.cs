/*
 * Rename dialog that renames either the city (item 6) or the hero (item 77). It checks the input
 * when editing ends. On OK it spends an owned rename item, or offers to buy one through
 * UseSingleItemView. Each request id goes to ButtonLoading with the OK button. A rename success
 * event closes the view with a confirmation, and a shop purchase event sends the pending rename.
 * initView must follow create to set the mode; Start adds the listeners and OnDestroy removes
 * them.
 */
using UnityEngine;
using UnityEngine.UI;
using data;

public class ChangeCityNameView : MonoBehaviour {
	

	private Text wordLengthTxt;
	private Text currentNameTxt;
	private InputField inputfield;
	private string heroName = string.Empty;
	private string newName = string.Empty;
	/// <summary>
	/// A value of 6 selects city texts and any other value selects hero texts, but only 6 and 77
	/// send requests.
	/// </summary>
	private int itemID;
	/// <summary>
	/// Id of the most recent rename request, passed to ButtonLoading.
	/// </summary>
	private uint reqCCName;

	/// <summary>
	/// Hero id passed with a hero rename request.
	/// </summary>
	private int userID;

	private Button okBtn;

	private GameObject imgTrue;
	private GameObject imgFalse;
	private Text detailsTxt;

	public static ChangeCityNameView create() {
		GameObject prefab = Resources.Load<GameObject>("ui/useItem/ChangeCityNameView");
		GameObject go = Instantiate(prefab) as GameObject;
		return go.GetComponent<ChangeCityNameView>();
	}

	void Awake() {
		detailsTxt = transform.Find("CCNameInterface/Text").GetComponent<Text>();
		
		inputfield = transform.Find("CCNameInterface/InputAndTxt/InputField").GetComponent<InputField>();
		wordLengthTxt = transform.Find("CCNameInterface/InputAndTxt/Txt_2").GetComponent<Text>();
		currentNameTxt = transform.Find("CCNameInterface/Panel/Text").GetComponent<Text>();
		
		imgTrue = transform.Find("CCNameInterface/InputAndTxt/ImgT").gameObject;
		imgFalse = transform.Find("CCNameInterface/InputAndTxt/ImgF").gameObject;

		okBtn = transform.Find("CCNameInterface/okBtn").GetComponent<Button>();
		// OK stays disabled until inputValueEndEdit accepts a name.
		okBtn.interactable = false;
		imgTrue.SetActive(false);
		imgFalse.SetActive(false);
	}

	public void initView(int t, GameObject preView = null , int uid = 0, string hName = "") {

		GetComponent<PreView>().preView = preView;
		itemID = t;
		userID = uid;
		// An empty hName falls back to the logged-in hero's name.
		heroName = hName == string.Empty ? LoginService.Instance.loginInfo.home_user_data.hero_info.hero_name : hName;
		if (itemID == 6) {
			inputfield.characterLimit = 20;
			
			LM.setText(transform.Find("CCNameInterface/nameTxt").GetComponent<Text>(),"com@changeCityName");
			LM.setText(currentNameTxt, "com@currentName",(string)LoginService.Instance.loginInfo.home_user_data.base_info.city_name);
			LM.setText(detailsTxt, "com@inputNewCityName");
			// The counter starts as limit over limit, e.g. "20 / 20" for a city, meaning every
			// character is still free.
			wordLengthTxt.text = (inputfield.characterLimit)
					+ " / " + (inputfield.characterLimit);

		} else  {
			inputfield.characterLimit = 16;
			LM.setText(transform.Find("CCNameInterface/nameTxt").GetComponent<Text>(),"com@changeHeroName");
			LM.setText(currentNameTxt, "com@currentName",(string)heroName);
			LM.setText(detailsTxt, "com@inputNewName");
			wordLengthTxt.text = (inputfield.characterLimit)
					+ " / " + (inputfield.characterLimit);
		}
	}

	// Use this for initialization
	void Start () {
		
		ChangeNameService.instance.addEventListener("ON_BUY_ITEM_SUCCESS", changeSuccess);

		TInstanceWithEventDispatcher<ShopService>.GetInstance.AddEventListener("ON_BUY_ITEM_SUCCESS", changeNameItemBuySuccess);
		TInstanceWithEventDispatcher<HeroService>.GetInstance.AddEventListener("RSP_CHANGE_HERO_NAME", changeSuccess);

		CancelInvoke("refreshView");
		// refreshView runs again shortly after Start to reapply the mode's texts; CancelInvoke
		// keeps only one call pending.
		Invoke("refreshView", .015f);
	
	}

	private void refreshView(){
		if (itemID == 6) {
			inputfield.characterLimit = 20;
			
			LM.setText(transform.Find("CCNameInterface/nameTxt").GetComponent<Text>(),"com@changeCityName");
			LM.setText(currentNameTxt, "com@currentName",(string)LoginService.Instance.loginInfo.home_user_data.base_info.city_name);
		} else  {
			inputfield.characterLimit = 16;
			LM.setText(transform.Find("CCNameInterface/nameTxt").GetComponent<Text>(),"com@changeHeroName");
			LM.setText(currentNameTxt, "com@currentName",(string)heroName);
		}
	}

	public void okBtnOnClick() {
		newName = inputfield.text;
		// Names under 3 characters are rejected here, while end-edit requires at least 4.
		if(newName.Length < 3){
			Alert.Show(null,LM.getText("com@emptyNameAlert"),null,string.Empty);
			return;
		}

		switch (itemID) {
		
		case 6: // changeCityName
			// With the item owned, the request is sent at once; otherwise the purchase prompt
			// calls confirm.
			if(TInstanceWithEventDispatcher<PackService>.GetInstance.GetUserItemCountByID(6) > 0){
				reqCCName = ChangeNameService.instance.reqChangeCityName(newName);
				ButtonLoading.show(reqCCName,okBtn,null);
			}else{
				UseSingleItemView.show(6,LM.getText("com@changeCityName"),confirm);
			}
			break;
		case 77: //changeHeroName
			if(TInstanceWithEventDispatcher<PackService>.GetInstance.GetUserItemCountByID(77) > 0){
				reqCCName = TInstanceWithEventDispatcher<HeroService>.GetInstance.reqChangeHeroName( userID, newName);
				ButtonLoading.show(reqCCName,okBtn,null);
			}else{
				UseSingleItemView.show(77,LM.getText("com@changeHeroName"),confirm);
			}

			break;
		}

	}

	void confirm()
	{	
		PackService packService = TInstanceWithEventDispatcher<PackService>.GetInstance;
		// confirm checks the count again. If the item is still missing it buys one, and
		// ShopService's ON_BUY_ITEM_SUCCESS then runs changeNameItemBuySuccess, which sends the
		// rename. Otherwise it sends the rename now.
		if(packService.GetUserItemCountByID(itemID)<=0){
			TInstanceWithEventDispatcher<ShopService>.GetInstance.BuyItem(itemID,1, true);
		}else{
			switch (itemID) {
			case 6: // changeCityName
				reqCCName = ChangeNameService.instance.reqChangeCityName(newName);
				break;
			case 77: //changeHeroName
				reqCCName = TInstanceWithEventDispatcher<HeroService>.GetInstance.reqChangeHeroName( userID, newName);
				break;
			}
			ButtonLoading.show(reqCCName,okBtn,null);
		}
	}

	/// <summary>
	/// Runs on every ShopService purchase success while the view exists and sends the rename for
	/// the current mode.
	/// </summary>
	void changeNameItemBuySuccess(TEvent e)
	{	
		switch (itemID) {
			
		case 6: // changeCityName
			reqCCName = ChangeNameService.instance.reqChangeCityName(newName);
			break;
		case 77: //changeHeroName
			reqCCName = TInstanceWithEventDispatcher<HeroService>.GetInstance.reqChangeHeroName(userID, newName);
			break;
		}
		ButtonLoading.show(reqCCName,okBtn,null);
	}

	public void inputValueChange() {
		// Remaining characters are the limit minus the typed length, e.g. limit 16 with 5 typed
		// shows "11 / 16".
		int inputLength = inputfield.characterLimit - transform.Find("CCNameInterface/InputAndTxt/InputField").GetComponent<InputField>().text.Length;
		wordLengthTxt.text = (inputLength) + " / " + inputfield.characterLimit;
	}
	

	void changeSuccess(TEvent e){
		Alert.Show(null,LM.getText("com@changeSuccess"),null,string.Empty);
		Destroy(this.gameObject);
	}

	public void inputValueEndEdit()
	{
		// A name is accepted only if it has 4 or more characters and passes CheckNameValidUtil;
		// the tick and cross images show the result.
		if( inputfield.text.Length < 4 || !CheckNameValidUtil.isValid(inputfield.text))
		{
			if (!CheckNameValidUtil.isValid(name))
			{
				Alert.Show(null,LM.getText("com@nameInvalideHint"),null,string.Empty);
			}
			okBtn.interactable = false;
			imgTrue.SetActive(false);
			imgFalse.SetActive(true);
		} else {
			okBtn.interactable = true;
			imgTrue.SetActive(true);
			imgFalse.SetActive(false);
		}
	}

	public void closeBtn() {
		Destroy(this.gameObject);

	}
	/// <summary>
	/// Removes the three listeners added in Start.
	/// </summary>
	void OnDestroy() {
		TInstanceWithEventDispatcher<ShopService>.GetInstance.RemoveEventListener("ON_BUY_ITEM_SUCCESS", changeNameItemBuySuccess);
		TInstanceWithEventDispatcher<HeroService>.GetInstance.RemoveEventListener("RSP_CHANGE_HERO_NAME", changeSuccess);

		ChangeNameService.instance.removeEventListener("ON_BUY_ITEM_SUCCESS", changeSuccess);
	}
}
