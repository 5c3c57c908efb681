/*
 * Shows one missile-fight mail report, with header fields from the MailVO and attacker and
 * defender cards from the MailDesc. Its buttons step through loaded mails, save, delete, open the
 * detail view or jump to a map position. initView takes the mail, its description, the previous
 * view and an object to close. Setting data schedules refreshView after a short delay, and
 * LateUpdate destroys the passed close object a moment later, so a replacing view removes the one
 * it replaces. Moving to another mail goes through CreateMailViewHandle with this object as the
 * one to close, and deletion waits for MailService's success event before destroying the view.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MissileReportView : MonoBehaviour {
	public Sprite CollectImage;
	public Sprite UnCollectImage;
	private Button saveBtn;
	private GameObject closeObj;
	private MailVO _mailVO;
	private data.MailDesc _data;
	
	public static MissileReportView create()
	{
		GameObject prefab=Resources.Load<GameObject>("ui/mail/MissileReportView");
		GameObject obj=(GameObject) GameObject.Instantiate(prefab);
		return obj.GetComponent<MissileReportView>();
	}
	
	/// <summary>
	/// The close object is only stored here; LateUpdate requests its destruction on a later frame,
	/// with a short delay.
	/// </summary>
	public void initView(MailVO mVO,data.MailDesc mdVO,GameObject pre=null,GameObject close=null)
	{
		transform.GetComponent<PreView>().preView=pre;
		this.mailVO=mVO;
		this.data=mdVO;
		closeObj=close;
	}
	
	void LateUpdate() {
		// Clearing the field after scheduling means the destroy is requested only once.
		if (this.closeObj!= null) {
			GameObject.Destroy (this.closeObj,0.085f);
			this.closeObj=null;
		}

	}
	
	private MailVO mailVO
	{
		get{return _mailVO;}
		set{this._mailVO=value;}
	}

	private data.MailDesc data
	{
		get{
			return this._data;
		}
		set{
			this._data=value;
			// Cancelling and rescheduling collapses repeated sets into one refresh, and the delay
			// lets refreshView run after Start has set saveBtn, which it reads.
			this.CancelInvoke("refreshView");
			this.Invoke("refreshView",0.015f);
		}
	}
	// Use this for initialization
	void Start () {
		this.saveBtn = transform.Find ("titlePanel/saveBtn").GetComponent<Button> ();
	}
	
	private void refreshView()
	{
		// An unread mail is marked read locally as soon as it is shown.
		if (!mailVO.bIsReaded)
		{
			TInstanceWithEventDispatcher<MailSession>.GetInstance.ReadMailLocal(mailVO);
		}

		this.GetTUI<Text> ("titlePanel/timeTxt").text = mailVO.strDate;
		
		this.GetTUI<Text> ("titlePanel/Text_1").text = mailVO.strFromName;
		
		this.GetTUI<Text> ("titlePanel/Text_2").text = mailVO.strTitle;

		// result data
		if (this.data.missile_fight_result.attack_result.id == LoginService.Instance.userID) {
			//attacker
			if(mailVO.nMessageID==43)
			{
				// In the attacker branch, message id 43 and 44 each pick a result image; any other
				// id leaves the prefab's image in place.
				transform.Find ("mask/list/title/Panel/resultImg").GetComponent<Image>().sprite =TResources.loadSprite("icon/report/2_1_2","jpg");
			}else if(mailVO.nMessageID==44)
			{
				transform.Find ("mask/list/title/Panel/resultImg").GetComponent<Image>().sprite =TResources.loadSprite("icon/report/2_1_1","jpg");
			}

			// A viewer who is the attacker does not see the defender's army and research-award
			// panels; a defender sees both.
			transform.Find ("mask/list/players/defenceer/army").gameObject.SetActive(false);
			transform.Find ("mask/list/players/defenceer/tecAward").gameObject.SetActive(false);

		} else {
			//defence
			transform.Find ("mask/list/title/Panel/resultImg").GetComponent<Image>().sprite =TResources.loadSprite("icon/report/2_2","jpg");
		}

		// A saved mail shows CollectImage and its button is disabled. Otherwise UnCollectImage is
		// shown and the button's interactable state is left as the prefab has it.
		if (mailVO.bIsSaved) {
						saveBtn.GetComponent<Image>().sprite = CollectImage;
						saveBtn.interactable = false;
				}else
		{
			saveBtn.GetComponent<Image>().sprite = UnCollectImage;
		}

		// nIndex counts from 1 up to MailSession's nLoadCount. Up is enabled above 1 and Down
		// below nLoadCount, so for index 3 of 3 only Up is active and the label reads "3/3".
		if (mailVO.nIndex > 1) {
			this.GetTUI<Button> ("ViewTopUI/Button_Up").interactable=true;
		} else {
			this.GetTUI<Button> ("ViewTopUI/Button_Up").interactable=false;
		}
		
		
		if (mailVO.nIndex < TInstanceWithEventDispatcher<MailSession>.GetInstance.nLoadCount) {
			this.GetTUI<Button> ("ViewTopUI/Button_Down").interactable=true;
		} else {
			this.GetTUI<Button> ("ViewTopUI/Button_Down").interactable=false;
		}
		//index of mail
		this.GetTUI<Text> ("ViewTopUI/nameTxt").text=mailVO.nIndex+"/"+TInstanceWithEventDispatcher<MailSession>.GetInstance.nLoadCount;
		

		//attacker icon
		this.GetTUI<Image> ("mask/list/players/attacker/player/picon").sprite = TResources.loadSprite ("icon/head/" + this.data.missile_fight_result.attack_result.user_pic, "png");
		//attacker info
		transform.Find ("mask/list/players/attacker/player/roleTxt").GetComponent<Text> ().text = LM.getText ("com@attacker");
		transform.Find ("mask/list/players/attacker/player/empireTxt").GetComponent<Text> ().text = this.data.missile_fight_result.attack_result.city_name;
		// A non-empty union_nick is shown in brackets before the name, so nick "U" and name "N"
		// give "(U)N". With no nick only the name appears, and the rank icon is hidden below.
		this.GetTUI<Text> ("mask/list/players/attacker/player/starter/nameTxt").text = (data.missile_fight_result.attack_result.union_nick.Length > 0) ? ("(" + data.missile_fight_result.attack_result.union_nick + ")" + data.missile_fight_result.attack_result.name) : (data.missile_fight_result.attack_result.name);
		if (this.data.missile_fight_result.attack_result.union_nick.Length > 0) {
			this.GetTUI<Image> ("mask/list/players/attacker/player/starter/rankIcon").sprite = TResources.loadSprite ("icon/alliance/slogan/" + this.data.missile_fight_result.attack_result.union_level, "png");
		} else {
			transform.Find ("mask/list/players/attacker/player/starter/rankIcon").gameObject.SetActive (false);
		}
		// A vip_flag above zero picks the icon file named by its value; zero or below hides the
		// icon.
		if (this.data.missile_fight_result.attack_result.vip_flag > 0) {
			this.GetTUI<Image> ("mask/list/players/attacker/player/starter/vipIcon").sprite = TResources.loadSprite ("icon/vip/" + this.data.missile_fight_result.attack_result.vip_flag, "png");
		} else {
			transform.Find ("mask/list/players/attacker/player/starter/vipIcon").gameObject.SetActive (false);
		}
	
		this.GetTUI<Text> ("mask/list/players/attacker/player/empireTxt").text = this.data.missile_fight_result.attack_result.city_name;
		// Coordinates read like "<K: 1 ; X: 20 ; Y: 35>".
		this.GetTUI<Text> ("mask/list/players/attacker/player/posTxt").text = "<K: " + this.data.missile_fight_result.attack_result.pos.k + " ; X: " + this.data.missile_fight_result.attack_result.pos.x + " ; Y: " + this.data.missile_fight_result.attack_result.pos.y+">";
		LM.setText (this.GetTUI<Text> ("mask/list/players/attacker/player/powTxt"), "com@power:", "");
		this.GetTUI<Text> ("mask/list/players/attacker/player/powerTxt").text = "- " + ((uint)this.data.missile_fight_result.attack_result.lose_score).ToString();
		LM.setText (this.GetTUI<Text> ("mask/list/players/attacker/lose/title/Text"), "com@consumptionOfStrategicWeapons");
		this.GetTUI<Text> ("mask/list/players/attacker/lose/loseTxt").text = this.data.missile_fight_result.attack_result.total_army.ToString();
		// research_buf becomes one line per positive buff id through replaceBuffString.
		this.GetTUI<Text> ("mask/list/players/attacker/tecAward/awardTxt").text =this.replaceBuffString(this.data.missile_fight_result.attack_result.research_buf);

		//defenceer icon
		this.GetTUI<Image> ("mask/list/players/defenceer/player/picon").sprite = TResources.loadSprite ("icon/head/" + this.data.missile_fight_result.defence_result.user_pic, "png");
		//defenceer info
		this.GetTUI<Text> ("mask/list/players/defenceer/player/starter/nameTxt").text=(data.missile_fight_result.defence_result.union_nick.Length>0)?("("+data.missile_fight_result.defence_result.union_nick+")"+data.missile_fight_result.defence_result.name):(data.missile_fight_result.defence_result.name);

		transform.Find ("mask/list/players/defenceer/player/roleTxt").GetComponent<Text> ().text = LM.getText ("com@defencer");
		transform.Find ("mask/list/players/defenceer/player/empireTxt").GetComponent<Text> ().text = this.data.missile_fight_result.defence_result.city_name;
		if (this.data.missile_fight_result.defence_result.union_nick.Length > 0) {
			this.GetTUI<Image> ("mask/list/players/defenceer/player/starter/rankIcon").sprite = TResources.loadSprite ("icon/alliance/slogan/" + this.data.missile_fight_result.defence_result.union_level, "png");
		} else {
			transform.Find ("mask/list/players/defenceer/player/starter/rankIcon").gameObject.SetActive (false);
		}
		if (this.data.missile_fight_result.defence_result.vip_flag > 0) {
			this.GetTUI<Image> ("mask/list/players/defenceer/player/starter/vipIcon").sprite = TResources.loadSprite ("icon/vip/" + this.data.missile_fight_result.defence_result.vip_flag, "png");
		} else {
			transform.Find ("mask/list/players/defenceer/player/starter/vipIcon").gameObject.SetActive (false);
		}
		
		this.GetTUI<Text> ("mask/list/players/defenceer/player/empireTxt").text = this.data.missile_fight_result.defence_result.city_name;
		this.GetTUI<Text> ("mask/list/players/defenceer/player/posTxt").text = "<K: " + this.data.missile_fight_result.defence_result.pos.k + " ; X: " + this.data.missile_fight_result.defence_result.pos.x + " ; Y: " + this.data.missile_fight_result.defence_result.pos.y + ">";
		LM.setText (this.GetTUI<Text> ("mask/list/players/defenceer/player/powTxt"), "com@power:", "");
		this.GetTUI<Text> ("mask/list/players/defenceer/player/powerTxt").text = "- " + ((uint)this.data.missile_fight_result.defence_result.lose_score).ToString();
		LM.setText (this.GetTUI<Text> ("mask/list/players/defenceer/lose/title/Text"), "com@consumptionOfCityDefence");
		// The defender's loss figure is defence_building_lose, the same value the army panel shows
		// in hurtTxt.
		this.GetTUI<Text> ("mask/list/players/defenceer/lose/loseTxt").text =  this.data.missile_fight_result.defence_building_lose.ToString();
		LM.setText (this.GetTUI<Text> ("mask/list/players/defenceer/army/title/Text"), "com@cityDefence");

		this.GetTUI<Text> ("mask/list/players/defenceer/army/troopTxt").text = this.data.missile_fight_result.defence_building_num.ToString();
		this.GetTUI<Text> ("mask/list/players/defenceer/army/hurtTxt").text = this.data.missile_fight_result.defence_building_lose.ToString();
		this.GetTUI<Text> ("mask/list/players/defenceer/army/killedTxt").text = this.data.missile_fight_result.defence_building_left.ToString();
		this.GetTUI<Text> ("mask/list/players/defenceer/army/liveTxt").text = this.data.missile_fight_result.defence_building_recover.ToString();
		this.GetTUI<Text> ("mask/list/players/defenceer/tecAward/awardTxt").text =this.replaceBuffString(this.data.missile_fight_result.defence_result.research_buf);
		
	}
	
	public void detailBtn()
	{
		// Opens the detail view on the fight result with no previous view, so its PreView.preView
		// is set to null.
		MissileReportDetailView.create ().initView (this.data.missile_fight_result);
	}
	
	public void goToPos(int flag)
	{
		// A positive flag moves the map to the attacker's position, and zero or negative to the
		// defender's. The report's root is then destroyed through onBack.
		if (flag>0) {
			new MoveToTileCommand ().excute (this.data.missile_fight_result.attack_result.pos);
		} else {
			new MoveToTileCommand ().excute (this.data.missile_fight_result.defence_result.pos);
		}
		this.onBack ();
	}
	
	/// <summary>
	/// Builds one line per buff with a positive id, each prefixed with a space and ending in a
	/// newline, naming the buff without its value; ids of zero or below are skipped, and an empty
	/// list gives an empty string.
	/// </summary>
	public string replaceBuffString(List<data.BuffResult> buflist)
	{
		string bStr = string.Empty;
		buflist.ForEach (delegate(data.BuffResult p) {
			if(p.buff_id>0)
			{
				FucDescVO vo=FucDescConf.instance.getFucDescVOByID(p.buff_id);
				
				bStr+=" "+vo.GetReplaceDesc(0,p.buff_param,true)+"\n";
			}
		});
		return bStr;
		
	}

	private void OnSessionChange(TEvent pEvent)
	{
		// This is the same debounce as the data setter, so a burst of session events gives one
		// refresh.
		this.CancelInvoke("refreshView");
		this.Invoke("refreshView",0.015f);
	}
	
	public void OnNextBtnClick()
	{
		// The bounds match the Up and Down button states set in refreshView, so presses at either
		// end do nothing.
		if (mailVO.nIndex < TInstanceWithEventDispatcher<MailSession>.GetInstance.nLoadCount) {
			ChangeMailVO (TInstanceWithEventDispatcher<MailSession>.GetInstance.GetMailVOByIndex (mailVO.nIndex + 1));
		}


	}
	
	public void OnBeforeBtnClick()
	{
		if (mailVO.nIndex > 1) {
			ChangeMailVO (TInstanceWithEventDispatcher<MailSession>.GetInstance.GetMailVOByIndex (mailVO.nIndex - 1));
		}
	}

	private void ChangeMailVO(MailVO pMailVO)
	{	
		// The next view is built through CreateMailViewHandle. It keeps this view's previous view
		// and passes this object as the one to close, which a view's initView hands to LateUpdate
		// for delayed destruction.
		CreateMailViewData pCreateMailViewData = new CreateMailViewData ();
		pCreateMailViewData.pMailVO = pMailVO;
		pCreateMailViewData.pPreView = this.GetComponent<PreView> ().preView;
		pCreateMailViewData.pCloseView = this.transform.gameObject;
		new CreateMailViewHandle ().excute (pCreateMailViewData);
	}

	public void OnSaveBtnClick()
	{
		// Already-saved mails are ignored; the saved look comes from refreshView reading bIsSaved.
		if(mailVO.bIsSaved)
		{
			return;
		}
		TInstanceWithEventDispatcher<MailService>.GetInstance.SaveMail(mailVO);
	}


	public void OnDeleteBtnClick()
	{
		// Deletion starts only from the yes callback, comfirmToDelete.
		Alert.Show(LM.getText("com@askToDelete"),comfirmToDelete,null,null,LM.getText("com@yes"),LM.getText("com@no"));
		
	}

	private void comfirmToDelete(object o)
	{
		// The listener is added before the request so the success event cannot be missed;
		// OnDestroy removes it.
		TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_DELETE_MAIL_SUCCESS",OnDeleteMailSuccess);
		TInstanceWithEventDispatcher<MailService>.GetInstance.DeleteMail(mailVO);
	}


	private void OnDeleteMailSuccess(TEvent pEvent)
	{
		data.CmdRspDelMail pCmdRspDelMail = pEvent.data as data.CmdRspDelMail;
		// A delete response can list several mails. This view closes only if the type matches and
		// its nInstID is among the deleted indexes.
		if(pCmdRspDelMail.type==mailVO.nType&&pCmdRspDelMail.index.IndexOf(mailVO.nInstID)!=-1)
		{
			Destroy(this.gameObject);
		}
	}

	public void onBack()
	{
		// Marks the root's PreView as going back, when it has one, then destroys the whole root
		// hierarchy rather than just this object.
		if (this.transform.root.GetComponent<PreView> () != null) {
				this.transform.root.GetComponent<PreView> ().isBack = true;
		}
		Destroy (this.transform.root.gameObject);
	}

	private void OnDestroy()
	{
		// However the view is destroyed, its own PreView is marked as going back and the delete
		// listener is dropped.
		this.GetComponent<PreView>().isBack=true;
		TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_DELETE_MAIL_SUCCESS",OnDeleteMailSuccess);
	}

}
