/*
 * Renders one player comment: avatar, alliance and VIP badges, a name line, the text and the age.
 * It also offers profile, reply and delete actions. Setting the data through infoData delays
 * drawing by a short Invoke, so several assignments close together draw once. The delete action
 * sends a request whose argument order depends on whether the viewer owns the comment board or
 * wrote the comment.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerCommentRender : ARender
{
	public PlayerCommentRender ()
	{
	}
	
	private data.UserSpeakInfo _infoData;
	
	void Start ()
	{
		infoData = this.data as data.UserSpeakInfo;
	}
	
	data.UserSpeakInfo infoData {
		get {
			return _infoData;
		}
		set {
			_infoData = value;
			
			CancelInvoke ("refreshView");
			// Cancelling first leaves at most one pending refresh, which runs about 0.015 s after
			// the last assignment.
			Invoke ("refreshView", 0.015f);
		}
	}
	
	protected override  void refreshView ()
	{
		if (infoData != null) {
			this.GetTUI<Image> ("ImgPanel/HeadImage").sprite = TResources.loadSprite ("icon/head/" + infoData.user_pic);
			// The alliance icon and level badge appear only when union_pic is positive, and both
			// are hidden otherwise.
			if (infoData.union_pic > 0) {
				this.GetTUI<Image> ("ImgPanel/UnionImage").sprite = TResources.loadSprite ("icon/alliance/slogan/" + infoData.union_pic);
				this.GetTUI<Image> ("TxtPanel/Panel_1/ULevelImg").sprite = TResources.loadSprite ("icon/alliance/slogan/" + infoData.union_level);
			} else {
				transform.Find ("ImgPanel/UnionImage").gameObject.SetActive (false);
				transform.Find ("TxtPanel/Panel_1/ULevelImg").gameObject.SetActive (false);
			}
			
			if (infoData.vip_level > 0) {
				this.GetTUI<Image> ("TxtPanel/Panel_1/VIPImg").sprite = TResources.loadSprite ("icon/vip/" + infoData.vip_level);
			} else {
				transform.Find ("TxtPanel/Panel_1/VIPImg").gameObject.SetActive (false);
			}
			// Names from another server get a "#" prefix with the server id; for example, server
			// 12, nick "AB" and name "X" give "#12  (AB)X". Names from the home server omit the
			// prefix.
			if(infoData.server_id == LoginService.Instance.loginInfo.home_user_data.base_info.base_k){
				this.GetTUI<Text> ("TxtPanel/Panel_1/Text").text = infoData.union_pic <= 0 ? infoData.user_name : "(" + infoData.union_nick + ")" + infoData.user_name;
			}else{
				this.GetTUI<Text> ("TxtPanel/Panel_1/Text").text = infoData.union_pic <= 0 ? "#" + infoData.server_id.ToString () + "  " + infoData.user_name : "#" + infoData.server_id + "  (" + infoData.union_nick + ")" + infoData.user_name;
			}
			
			
			this.GetTUI<Text> ("TxtPanel/Panel_2/Text").text = infoData.desc;
			this.GetTUI<Text> ("TxtPanel/Panel_3/Text").text = TimeUtil.GetTimeFromNowString (infoData.speak_time);
			// Delete stays enabled only for the board owner or the comment's author. Button_3 is
			// disabled on the viewer's own comments.
			if (LoginService.Instance.userID != HeroSession.instance.commentUserID && LoginService.Instance.userID != infoData.user_id) {
				this.GetTUI<Button> ("TxtPanel/Panel_4/Button_2").interactable = false;
			}
			if (LoginService.Instance.userID == infoData.user_id) {
				this.GetTUI<Button> ("TxtPanel/Panel_4/Button_3").interactable = false;
			}
		}
	}
	
	
	public void goToProFile ()
	{
		PlayerDetailsView.create ().initView (infoData.user_id, infoData.server_id, transform.root.gameObject);
	}
	
	public void deleteComment ()
	{
		// The board owner sends (self, author, inst_id), while the author on someone else's board
		// sends (board owner, self, inst_id). Any other viewer sends nothing.
		if (HeroSession.instance.commentUserID == LoginService.Instance.userID) {
			ButtonLoading.show (TInstanceWithEventDispatcher<HeroService>.GetInstance.reqDeletePlayerComments (LoginService.Instance.userID, infoData.user_id, infoData.inst_id), transform.Find ("TxtPanel/Panel_4/Button_2").GetComponent<Button> ());
		}else if(HeroSession.instance.commentUserID != LoginService.Instance.userID && infoData.user_id == LoginService.Instance.userID){
			ButtonLoading.show (TInstanceWithEventDispatcher<HeroService>.GetInstance.reqDeletePlayerComments (HeroSession.instance.commentUserID, LoginService.Instance.userID, infoData.inst_id), transform.Find ("TxtPanel/Panel_4/Button_2").GetComponent<Button> ());
		}
	}
	
	public void Reply ()
	{
		PlayerCommentReplyView.create ().initView (infoData.user_id, infoData.user_name, transform.root.gameObject);
	}
	
	void OnDestroy ()
	{
		
	}
}
