/*
 * Presents the three selectable heroes, ids 1 to 3, with profile text filled once in Start from
 * the hero data proxy, plus a detail popup for the hero that was tapped. clickHeroRender sets
 * touchPos, whose setter redraws the popup head, name and description, and then shows the popup.
 * closeAlertBtn hides and blanks the popup. okBtn sends the buy request for the tapped hero, with
 * repeat taps throttled by server time, and the view destroys itself when the create-success event
 * arrives. Start also shows a button only to players whose base level is 10 or more.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseHeroView : MonoBehaviour {

	/// <summary>
	/// Popup root, shown by clickHeroRender and hidden by closeAlertBtn.
	/// </summary>
	private GameObject alertGO;

	private Image headImg;
	private Text nameTxt;
	private Text detailTxt_1;

	private Text hero_1_nametxt;
	private Text hero_1_txt_1;
	private Text hero_1_txt_2;
	private Text hero_1_txt_3;
	private Text hero_1_txt_4;
	private Text hero_1_txt_5;
	private Text hero_1_skilltxt;

	private Text hero_2_nametxt;
	private Text hero_2_txt_1;
	private Text hero_2_txt_2;
	private Text hero_2_txt_3;
	private Text hero_2_txt_4;
	private Text hero_2_txt_5;
	private Text hero_2_skilltxt;

	private Text hero_3_nametxt;
	private Text hero_3_txt_1;
	private Text hero_3_txt_2;
	private Text hero_3_txt_3;
	private Text hero_3_txt_4;
	private Text hero_3_txt_5;
	private Text hero_3_skilltxt;

	private string chooseHeroSkillDetail_txt;

	/// <summary>
	/// Sprite put back on the popup head image by closeAlertBtn.
	/// </summary>
	public Sprite kongSprite;
	/// <summary>
	/// Stays 0 until a hero is tapped, and refreshView draws nothing while it is 0.
	/// </summary>
	private int _touchPos; //点击的位置

	public static ChooseHeroView create() {
		GameObject g = Resources.Load<GameObject>("ui/heroAndEquipment/ChooseHeroView");
		GameObject ui = Instantiate(g) as GameObject;
		return ui.GetComponent<ChooseHeroView>();
    }

	/// <summary>
	/// Caches each text and image by its path in the prefab; a path that is not found makes
	/// GetComponent throw here.
	/// </summary>
	private void Start() {
		alertGO = transform.Find ("alert").gameObject;
		headImg = transform.Find ("alert/Panel/headImg").GetComponent<Image> ();
		nameTxt = transform.Find ("alert/Panel/namePanel/Text").GetComponent<Text> ();
		detailTxt_1 = transform.Find ("alert/Panel/detailTxt_1").GetComponent<Text> ();

		hero_1_nametxt = transform.Find ("Panel/Panel_1/namePanel/Text").GetComponent<Text> ();
		hero_1_txt_1 = transform.Find ("Panel/Panel_1/Panel_1/Panel_1/Text_2").GetComponent<Text> ();
		hero_1_txt_2 = transform.Find ("Panel/Panel_1/Panel_1/Panel_2/Text_2").GetComponent<Text> ();
		hero_1_txt_3 = transform.Find ("Panel/Panel_1/Panel_1/Panel_3/Text_2").GetComponent<Text> ();
		hero_1_txt_4 = transform.Find ("Panel/Panel_1/Panel_1/Panel_4/Text_2").GetComponent<Text> ();
		hero_1_txt_5 = transform.Find ("Panel/Panel_1/Panel_1/Panel_5/Text_2").GetComponent<Text> ();
		hero_1_skilltxt = transform.Find ("Panel/Panel_1/Panel_2/Text").GetComponent<Text> ();
		
		hero_2_nametxt = transform.Find ("Panel/Panel_2/namePanel/Text").GetComponent<Text> ();
		hero_2_txt_1 = transform.Find ("Panel/Panel_2/Panel_1/Panel_1/Text_2").GetComponent<Text> ();
		hero_2_txt_2 = transform.Find ("Panel/Panel_2/Panel_1/Panel_2/Text_2").GetComponent<Text> ();
		hero_2_txt_3 = transform.Find ("Panel/Panel_2/Panel_1/Panel_3/Text_2").GetComponent<Text> ();
		hero_2_txt_4 = transform.Find ("Panel/Panel_2/Panel_1/Panel_4/Text_2").GetComponent<Text> ();
		hero_2_txt_5 = transform.Find ("Panel/Panel_2/Panel_1/Panel_5/Text_2").GetComponent<Text> ();
		hero_2_skilltxt = transform.Find ("Panel/Panel_2/Panel_2/Text").GetComponent<Text> ();
		
		hero_3_nametxt = transform.Find ("Panel/Panel_3/namePanel/Text").GetComponent<Text> ();
		hero_3_txt_1 = transform.Find ("Panel/Panel_3/Panel_1/Panel_1/Text_2").GetComponent<Text> ();
		hero_3_txt_2 = transform.Find ("Panel/Panel_3/Panel_1/Panel_2/Text_2").GetComponent<Text> ();
		hero_3_txt_3 = transform.Find ("Panel/Panel_3/Panel_1/Panel_3/Text_2").GetComponent<Text> ();
		hero_3_txt_4 = transform.Find ("Panel/Panel_3/Panel_1/Panel_4/Text_2").GetComponent<Text> ();
		hero_3_txt_5 = transform.Find ("Panel/Panel_3/Panel_1/Panel_5/Text_2").GetComponent<Text> ();
		hero_3_skilltxt = transform.Find ("Panel/Panel_3/Panel_2/Text").GetComponent<Text> ();

		// Ids 1, 2 and 3 fill Panel_1, Panel_2 and Panel_3 in that order, and each id must exist
		// in the config.
		HeroVO hv_1 = HeroDataProxy.instance.getHeroVOByid(1);
		HeroVO hv_2 = HeroDataProxy.instance.getHeroVOByid(2);
		HeroVO hv_3 = HeroDataProxy.instance.getHeroVOByid(3);

		hero_1_nametxt.text = hv_1.name;
		hero_1_txt_1.text = hv_1.militaryRank;
		hero_1_txt_2.text = hv_1.nickName;
		hero_1_txt_3.text = hv_1.age;
		hero_1_txt_4.text = hv_1.hight;
		hero_1_txt_5.text = hv_1.weight;
		hero_1_skilltxt.text = hv_1.skillNameAndValue;

		hero_2_nametxt.text = hv_2.name;
		hero_2_txt_1.text = hv_2.militaryRank;
		hero_2_txt_2.text = hv_2.nickName;
		hero_2_txt_3.text = hv_2.age;
		hero_2_txt_4.text = hv_2.hight;
		hero_2_txt_5.text = hv_2.weight;
		hero_2_skilltxt.text = hv_2.skillNameAndValue;

		hero_3_nametxt.text = hv_3.name;
		hero_3_txt_1.text = hv_3.militaryRank;
		hero_3_txt_2.text = hv_3.nickName;
		hero_3_txt_3.text = hv_3.age;
		hero_3_txt_4.text = hv_3.hight;
		hero_3_txt_5.text = hv_3.weight;
		hero_3_skilltxt.text = hv_3.skillNameAndValue;

		chooseHeroSkillDetail_txt = LM.getText ("com@chooseHeroSkillDetail");

		// The button is shown only when base_info is present and its level is at least 10; a null
		// base_info hides the button.
		if (LoginService.Instance.loginInfo.home_user_data.base_info != null && LoginService.Instance.loginInfo.home_user_data.base_info.level >= 10) {
			transform.Find ("Panel/Button").gameObject.SetActive (true);
		}else{
			transform.Find ("Panel/Button").gameObject.SetActive (false);
		}
    }

	/// <summary>
	/// Setting this redraws the popup at once, so it must be assigned after Start has cached the
	/// popup references.
	/// </summary>
	public int touchPos {
		get { return _touchPos; }
		set { 
			_touchPos = value;
			refreshView();
		}
	}

	private void refreshView(){
		// Positions are hero ids, and the head icon path is built from the id; for example,
		// touchPos 2 loads icon/hero/head/2.
		if (touchPos > 0) {
			HeroVO vo = HeroDataProxy.instance.getHeroVOByid (touchPos);
			headImg.sprite = TResources.loadSprite ("icon/hero/head/" + touchPos, "png");
			nameTxt.text = vo.name;
			detailTxt_1.text = LM.Replace(vo.desc);
		}
	}

	/// <summary>
	/// Shows the same skill-detail text, read once in Start, whichever button is pressed.
	/// </summary>
	public void skillBtn(int btnID) {
		Alert.Show(null, chooseHeroSkillDetail_txt, null, string.Empty);
	}

	public void okBtn() {
		// Ignores a tap that comes within 2 seconds of server time after the last accepted tap;
		// preTime 0 means there has been no tap yet. For example, a tap at 1000 blocks further
		// taps until serverTime reaches 1002.
		if(preTime != 0 && LoginService.Instance.serverTime-preTime < 2) {
			return;
		}

		preTime = LoginService.Instance.serverTime;

		HeroVO hv = HeroDataProxy.instance.getHeroVOByid (touchPos);
		// The listener is registered before the request is sent so the success event is caught;
		// OnDestroy removes it.
		HeroService.GetInstance.AddEventListener ("CREAT_HERO_SUCCESS", creatHeroSuccess);
		uint touch = HeroService.GetInstance.reqBuyHero(touchPos, hv.name);
		// Ties the popup's confirm button to the request id that reqBuyHero returns.
		ButtonLoading.show (touch, transform.Find("alert/Panel/BtnPanel/Button_1").GetComponent<Button>(), null);
	}

	private void creatHeroSuccess(TEvent e){
		Destroy (gameObject);
	}

	public void clickHeroRender(int i){
		touchPos = i;
		alertGO.SetActive (true);
    }

	/// <summary>
	/// Blanks the popup fields, found again by path, so the next opening starts empty until
	/// touchPos redraws them.
	/// </summary>
	public void closeAlertBtn(){
		alertGO.SetActive (false);
		transform.Find ("alert/Panel/detailTxt_1").GetComponent<Text> ().text = string.Empty;
		transform.Find ("alert/Panel/namePanel/Text").GetComponent<Text> ().text = string.Empty;
		transform.Find ("alert/Panel/headImg").GetComponent<Image> ().sprite = kongSprite;
	}

	public void closeBtn(){
		Destroy (gameObject);
    }

    private void OnDestroy() {
        HeroService.GetInstance.RemoveEventListener ("CREAT_HERO_SUCCESS", creatHeroSuccess);
    }

    /// <summary>
    /// Server time of the last accepted okBtn tap, or 0 before the first tap.
    /// </summary>
    private int preTime = 0;
}
