/*
 * Unity view showing one piece of equipment with four gem sockets, its stat list and actions for
 * inlaying, removing gems, buying gems and resolving the equipment. create instantiates the prefab
 * and initView assigns data. The data setter defers refreshView, which repaints everything from
 * data and caches each socket's gem id. Start registers listeners so that an inlay success swaps
 * in new data and a gem removal clears the cached ids and repaints. gemBtn uses those cached ids
 * to choose between the removal view and the inlay view, and OnDestroy unregisters every listener.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using data;
using DG.Tweening;

public class EquipmentInlayView : MonoBehaviour {
	/// <summary>
	/// gemID_n holds the gem id in socket n, with 0 meaning empty. refreshView writes only occupied
	/// sockets, and removeGemSuccess zeroes all four before repainting.
	/// </summary>
	int gemID_1,gemID_2,gemID_3,gemID_4;
	Button gemBtn_1,gemBtn_2,gemBtn_3,gemBtn_4;
	/// <summary>
	/// Assigned on the prefab: the sprites paint empty sockets, and the colors mark the inlay label
	/// (greenC) and the remove label (redC).
	/// </summary>
	public Sprite emptyBGSprite,emptyIMGSprite;
	public Color greenC,redC;
	
	/// <summary>
	/// The returned view has no data until initView is called.
	/// </summary>
	public static EquipmentInlayView create(){
		GameObject prefab = Resources.Load<GameObject>("ui/heroAndEquipment/EquipmentInlayView");
		GameObject instance = Instantiate(prefab) as GameObject;
		return instance.GetComponent<EquipmentInlayView>();
	}
	
	/// <summary>
	/// Collects the objects passed to the resolve-result alert: the preview object from initView,
	/// and this view's own gameObject once resolving succeeds.
	/// </summary>
	List<GameObject> gObjectList = new List<GameObject>();
	
	void Start(){
		gemBtn_1 = this.GetTUI <Button>("Panel/gemPanel/Panel_1/Button");
		gemBtn_2 = this.GetTUI <Button>("Panel/gemPanel/Panel_2/Button");
		gemBtn_3 = this.GetTUI <Button>("Panel/gemPanel/Panel_3/Button");
		gemBtn_4 = this.GetTUI <Button>("Panel/gemPanel/Panel_4/Button");
		// Both listeners are removed in OnDestroy; the resolve listener is added separately, only
		// after the player confirms.
		GemEquipmentSession.instance.addEventListener("INLAY_SUCCESS",inlaySuccess);
		GemEquipmentService.instance.addEventListener("RSP_REMOVE_GEM_SUCCESS",removeGemSuccess);
	}
	
	public void initView(EquipmentAdvancedVO vo,GameObject pre = null){
		// Requires a PreView component on this object; pre may be null, and it is still added to
		// gObjectList.
		transform.GetComponent<PreView>().preView = pre;
		data = vo;
		gObjectList.Add(pre);
	}
	
	private EquipmentAdvancedVO _data;
	public EquipmentAdvancedVO data {
		get { return _data; }
		// CancelInvoke followed by Invoke collapses several assignments within 0.015 s into a
		// single refreshView that reads the latest data.
		set { _data = value ;
			CancelInvoke("refreshView");
			Invoke("refreshView",0.015f);
		}
	}
	
	private void refreshView(){
		// Every socket is reset to the empty look and inlay label first, so a socket that lost its
		// gem since the last refresh doesn't keep the old sprites.
		for(int i = 1; i <= 4; i++){
			transform.Find("Panel/gemPanel/Panel_" + i + "/Panel/bgImg").GetComponent<Image>().sprite = emptyBGSprite;
			transform.Find("Panel/gemPanel/Panel_" + i + "/Panel/Image").GetComponent<Image>().sprite = emptyIMGSprite;
			transform.Find("Panel/gemPanel/Panel_" + i + "/Button/Text").GetComponent<Text>().text = LM.getText("com@inlay");
			transform.Find("Panel/gemPanel/Panel_" + i + "/Button/Text").GetComponent<Text>().color = greenC;
		}
		// The frame sprite follows the article level, e.g. art_level 3 loads "icon/forge/level/3".
		this.GetTUI<Image> ("Panel/equipPanel/ImgPanel").sprite = TResources.loadSprite ("icon/forge/level/" + data.pArticleInfo.art_level, "png");

		this.GetTUI <Image>("Panel/equipPanel/ImgPanel/equipImg").sprite = TResources.loadSprite(data.pEquipmentVO.strIcon, "png");
		// A negative useLevel blanks the level text instead of showing it.
		if(data.pEquipmentVO.useLevel >= 0)
			this.GetTUI<Text> ("Panel/equipPanel/levelTxt").text = LM.getText ("com@equipmentLevel:") + data.pEquipmentVO.useLevel.ToString ();
		else
			this.GetTUI<Text> ("Panel/equipPanel/levelTxt").text = string.Empty;
		this.GetTUI<Text> ("Panel/equipPanel/wordTxt").text = data.pEquipmentVO.strDesc;
		this.GetTText ("ViewTopUI/nameTxt").text = data.pEquipmentVO.strName;
		
		// Each embedded gem paints the panel named by gem_pos. The switch then caches its id and
		// turns that button red with the remove label, only for positions 1 to 4.
		foreach(data.EmbedGemInfo item in data.pArticleInfo.embed_gem_info){
			ForgeJewelVO forgeJewelVO = ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(item.gem_id);
			this.GetTUI<Image>("Panel/gemPanel/Panel_" + item.gem_pos + "/Panel/bgImg").sprite = TResources.loadSprite("icon/forge/level/" + forgeJewelVO.nLevel, "png");
			this.GetTUI<Image>("Panel/gemPanel/Panel_" + item.gem_pos + "/Panel/Image").sprite = TResources.loadSprite(forgeJewelVO.strIcon, "png");
			switch(item.gem_pos){
				case 1:
					gemID_1 = item.gem_id;
					gemBtn_1.GetTText("Text").color = redC;
					LM.setText(gemBtn_1.transform.Find("Text").GetComponent<Text>(),"com@remove");
					break;
				case 2:
					gemID_2 = item.gem_id;
					gemBtn_2.GetTText("Text").color = redC;
					LM.setText(gemBtn_2.transform.Find("Text").GetComponent<Text>(),"com@remove");
					break;
				case 3:
					gemID_3 = item.gem_id;
					gemBtn_3.GetTText("Text").color = redC;
					LM.setText(gemBtn_3.transform.Find("Text").GetComponent<Text>(),"com@remove");
					break;
				case 4:
					gemID_4 = item.gem_id;
					gemBtn_4.GetTText("Text").color = redC;
					LM.setText(gemBtn_4.transform.Find("Text").GetComponent<Text>(),"com@remove");
					break;
			}
		}

		LM.setText(this.GetTUI<Text>("Panel/maskPanel/list/buLvRender_1/buNameTxt"), "com@quality");
		this.GetTUI<Text>("Panel/maskPanel/list/buLvRender_1/levelTxt").text = data.pArticleInfo.art_level + "";
		
		SimpleVList statVlist = transform.Find("Panel/maskPanel/list").GetComponent<SimpleVList>();
		statVlist.dataProvider = DataProviderUtil.getDataProvier(getArrayList());
		
	}

	
	/// <summary>
	/// pos is a socket number 1 to 4; other values do nothing. When the gem list from ForgeService
	/// is empty, an alert is shown for an empty socket.
	/// </summary>
	public void gemBtn(int pos){
		// The nested conditional picks the cached id for pos, or 0 for any other value. The alert
		// appears only when ForgeService lists no gems and the socket is empty, e.g. pos 2 with
		// gemID_2 = 0 and an empty list.
		if(ForgeService.GetInstance.GetForgeJewelAdvancedVOList().Count <= 0 && (pos == 1 ? gemID_1 : pos == 2 ? gemID_2 : pos == 3 ? gemID_3 : pos == 4 ? gemID_4 : 0) <= 0){
			Alert.Show(null,LM.getText("com@theresNoGem"),null,"");
			return;
		}
		// An occupied socket opens the removal view with the configured removegem_itemfunc param,
		// gem id, tabID, socket and this object; an empty socket opens the inlay alert for that
		// socket number.
		switch(pos){
			case 1:
				if(gemID_1 > 0){
					RemoveGemItemView.create().initView(ParamConfProxy.instance.GetIntParam("removegem_itemfunc"),gemID_1,data.tabID,pos,gameObject);
				}else{
					EquipmentInlayAlertView.create().initView(data,1);
				}
				break;
			case 2:
				if(gemID_2 > 0){
					RemoveGemItemView.create().initView(ParamConfProxy.instance.GetIntParam("removegem_itemfunc"),gemID_2,data.tabID,pos,gameObject);
				}else{
					EquipmentInlayAlertView.create().initView(data,2);
				}
				break;
			case 3:
				if(gemID_3 > 0){
					RemoveGemItemView.create().initView(ParamConfProxy.instance.GetIntParam("removegem_itemfunc"),gemID_3,data.tabID,pos,gameObject);
				}else{
					EquipmentInlayAlertView.create().initView(data,3);
				}
				break;
			case 4:
				if(gemID_4 > 0){
					RemoveGemItemView.create().initView(ParamConfProxy.instance.GetIntParam("removegem_itemfunc"),gemID_4,data.tabID,pos,gameObject);
				}else{
					EquipmentInlayAlertView.create().initView(data,4);
				}
				break;
		}
	}
	
	/// <summary>
	/// Builds two-column rows for the stat list: a description and a value, skipping entries whose
	/// func is 0 or less. A percent stat divides by 100, so a value of 1250 shows as "12.5%".
	/// </summary>
	private List<System.Array> getArrayList(){
		List<System.Array> rowList = new List<System.Array>();
		foreach(data.BufStatusInfo item in data.pArticleInfo.buf_status_info){
			if(item.func <= 0){
				continue;
			}
			FucDescVO vo = new FucDescVO();
			string[] row = new string[2];
			vo = FucDescConf.instance.getFucDescVOByID(item.func);
			row[0] = vo.GetReplaceDesc(item.value,item.func_param,true);
			if(vo.isPercent){
				row[1] = item.value/100.0f + "%";
			}else{
				row[1] = item.value.ToString();
			}
			rowList.Add(row);
		}
		return rowList;
	}

	/// <summary>
	/// Opens the quick-buy view for jewel goods, passing this object to the view.
	/// </summary>
	public void getGemBtn(){
		ForgeQuickBuyView.Create().InitView(gameObject, (int)ForgeConfProxy.ForgeGoodsType.Jewel, "ForgeCoreEquipView@Button_GetJewel", "ForgeCoreEquipView@Button_GetJewel");
	}

	public void resolveEequipment(){
		Alert.Show(LM.getText("com@resolveEquipment"),confirmResolve,null,null,LM.getText("com@resolve"),LM.getText("com@cancelLabel"));
	}

	/// <summary>
	/// The success listener is attached only now, before the request carrying this equipment's
	/// tabID is sent.
	/// </summary>
	private void confirmResolve(object p){
		GemEquipmentService.instance.addEventListener("RSP_RESOLVE_EQUIPMENT_SUCCESS",resolveSuccess);
		GemEquipmentService.instance.reqResolveEquipment(data.tabID);
	}

	/// <summary>
	/// Only the first item in the response drives the icon, background and text. This view's own
	/// gameObject is added to gObjectList before the list goes to the alert.
	/// </summary>
	private void resolveSuccess(TEvent e){
		CmdRspBreakItemInfo cmdRspBreakItemInfo = e.data as CmdRspBreakItemInfo;
		ForgeItemInfo itemInfo = cmdRspBreakItemInfo.item_info[0];
		Sprite incomeSprite = getItemSprite(itemInfo);
		Sprite incomeBGSprite = getItemSpriteBG(itemInfo);
		string itemText = getItemStr(itemInfo);
		gObjectList.Add(gameObject);
		LeftImg3TxtAlertView.create().initView(LM.getText("com@haveResolved"),LM.getText("com@receiveMaterial"),incomeSprite,incomeBGSprite,itemText,gameObject,gObjectList);
	}
	
	/// <summary>
	/// Assigning through the data setter schedules the deferred refresh with the session's new VO.
	/// </summary>
	private void inlaySuccess(TEvent e){
		data = GemEquipmentSession.instance.inlaySuccessNewVO;
	}

	/// <summary>
	/// Item types 1, 2 and 4 map to the core, part and material config proxies; any other type gets
	/// null, and getItemStr returns an empty string.
	/// </summary>
	private Sprite getItemSprite(ForgeItemInfo info){
		switch(info.item_type){
			case 1:
			return TResources.loadSprite(ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(info.item_info.item_id).strIcon,"png");
			case 2:
			return TResources.loadSprite(ForgePartConfProxy.GetInstance.GetForgePartVOByID(info.item_info.item_id).strIcon,"png");
			case 4:
			return TResources.loadSprite(ForgeMaterialConfProxy.GetInstance.GetForgeMaterialVOByID(info.item_info.item_id).strIcon,"png");
		}
		return null;
	}
	
	private Sprite getItemSpriteBG(ForgeItemInfo info){
		switch(info.item_type){
			case 1:
			return TResources.loadSprite(ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(info.item_info.item_id).strLevelIcon,"png");
			case 2:
			return TResources.loadSprite(ForgePartConfProxy.GetInstance.GetForgePartVOByID(info.item_info.item_id).strLevelIcon,"png");
			case 4:
			return TResources.loadSprite(ForgeMaterialConfProxy.GetInstance.GetForgeMaterialVOByID(info.item_info.item_id).strLevelIcon,"png");
		}
		return null;
	}
	
	/// <summary>
	/// Name and description are joined by a newline for the alert's text.
	/// </summary>
	private string getItemStr(ForgeItemInfo info){
		switch(info.item_type){
			case 1:
			return ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(info.item_info.item_id).strName + "\n" + ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(info.item_info.item_id).strDesc;
			case 2:
			return ForgePartConfProxy.GetInstance.GetForgePartVOByID(info.item_info.item_id).strName + "\n" + ForgePartConfProxy.GetInstance.GetForgePartVOByID(info.item_info.item_id).strDesc;
			case 4:
			return ForgeMaterialConfProxy.GetInstance.GetForgeMaterialVOByID(info.item_info.item_id).strName + "\n" + ForgeMaterialConfProxy.GetInstance.GetForgeMaterialVOByID(info.item_info.item_id).strDesc;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// All four ids are cleared whichever gem was removed. refreshView then runs at once instead of
	/// through the setter, restoring ids for gems still listed in embed_gem_info.
	/// </summary>
	private void removeGemSuccess(TEvent e){
		gemID_1 = 0;
		gemID_2 = 0;
		gemID_3 = 0;
		gemID_4 = 0;
		refreshView();
	}
	
	/// <summary>
	/// Removing the resolve listener here also covers a confirmResolve that was never followed by a
	/// success event.
	/// </summary>
	void OnDestroy(){
		GemEquipmentService.instance.removeEventListener("RSP_RESOLVE_EQUIPMENT_SUCCESS",resolveSuccess);
		GemEquipmentSession.instance.removeEventListener("INLAY_SUCCESS",inlaySuccess);
		GemEquipmentService.instance.removeEventListener("RSP_REMOVE_GEM_SUCCESS",removeGemSuccess);
	}
	
}
