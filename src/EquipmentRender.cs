/*
 * Displays one piece of equipment in a list: its level frame, icon, use level, selection and
 * equipped marks, remaining valid time, and up to four gem slots. refreshView reads the bound
 * EquipmentAdvancedVO and keeps GemEquipmentSession's current equipment pointed at an equipped
 * item, which fires that session's TOUCH_EQUIPMENT event. For an equipped item with a valid time,
 * a coroutine recomputes the countdown every second. A click either records the item in the
 * session or opens an inlay view, depending on which view is at the transform root.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using data;

public class EquipmentRender : ARender
{
	private Coroutine _cor;
	private EquipmentAdvancedVO currentVO;
	private Text cTimeTxt;



	 void Awake()
	{
		// Cached once so the countdown coroutine can write to the same text that refreshView fills
		// on first draw.
		cTimeTxt = this.GetTUI<UnityEngine.UI.Text>("imgPanel/timeTxt");
	}


	protected override  void refreshView(){


		EquipmentAdvancedVO pEquipmentAdvancedVO = this.data as EquipmentAdvancedVO;
		currentVO = pEquipmentAdvancedVO;

		// The first check seeds the session when it holds nothing. The second swaps it when
		// another tab is stored. The order matters: after the first check, the session is non-null
		// for an equipped item, so reading tabID is safe. Re-seeding the same tab does not fire
		// again.
		if(pEquipmentAdvancedVO.isEquiped == true && GemEquipmentSession.instance.equipmentAdvancedVO == null)
		{
			GemEquipmentSession.instance.equipmentAdvancedVO = pEquipmentAdvancedVO;
		}
		if(pEquipmentAdvancedVO.isEquiped == true && GemEquipmentSession.instance.equipmentAdvancedVO.tabID != pEquipmentAdvancedVO.tabID)
		{
			GemEquipmentSession.instance.equipmentAdvancedVO = pEquipmentAdvancedVO;
		}

		this.GetTUI<Image>("imgPanel").sprite = TResources.loadSprite("icon/forge/level/" + pEquipmentAdvancedVO.pArticleInfo.art_level, "png");
		this.GetTUI<Image>("imgPanel/equipmentImg").sprite = TResources.loadSprite(pEquipmentAdvancedVO.pEquipmentVO.strIcon, "png");

		// A negative use level is shown as level "1".
		if(pEquipmentAdvancedVO.pEquipmentVO.useLevel >= 0)
		{
			LM.setText(this.GetTUI<Text>("imgPanel/lvTxt"), "com@buildLv", pEquipmentAdvancedVO.pEquipmentVO.useLevel.ToString());
		}else{
			LM.setText(this.GetTUI<Text>("imgPanel/lvTxt"), "com@buildLv", "1");
		}

		// The mark is cleared on every refresh and only turned back on for a selected item, so it
		// reflects the current data alone.
		transform.Find("selectedImg").gameObject.SetActive(false);
		if(pEquipmentAdvancedVO.isselected == true)
		{
			transform.Find("selectedImg").gameObject.SetActive(true);
		}

		if(pEquipmentAdvancedVO.isEquiped == true)
		{
			this.GetTUI<Image>("imgPanel/equipedImg").gameObject.SetActive(true);
		}else{
			this.GetTUI<Image>("imgPanel/equipedImg").gameObject.SetActive(false);
		}

		if(pEquipmentAdvancedVO.pArticleInfo.art_valid_time > 0)
		{
			transform.Find("imgPanel/timeTxt").gameObject.SetActive(true);
			this.GetTUI<Text>("imgPanel/timeTxt").text = DateUtil.getTimeStr(pEquipmentAdvancedVO.pArticleInfo.art_valid_time);
		}else{
			transform.Find("imgPanel/timeTxt").gameObject.SetActive(false);
		}

		// All four slots are hidden, and only gems with a non-zero id are shown. gem_pos is
		// appended to the child name, so gem_pos 2 targets starPanel/starImg_2.
		transform.Find("starPanel/starImg_1").gameObject.SetActive(false);
		transform.Find("starPanel/starImg_2").gameObject.SetActive(false);
		transform.Find("starPanel/starImg_3").gameObject.SetActive(false);
		transform.Find("starPanel/starImg_4").gameObject.SetActive(false);
		foreach(EmbedGemInfo egInfo in pEquipmentAdvancedVO.pArticleInfo.embed_gem_info)
		{
			if(egInfo.gem_id > 0)
			{
				this.GetTUI<Image>("starPanel/starImg_" + egInfo.gem_pos).sprite = TResources.loadSprite(ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(egInfo.gem_id).strIcon, "png");
				transform.Find("starPanel/starImg_" + egInfo.gem_pos).gameObject.SetActive(true);
			}
		}

		// Any running countdown is stopped before a new one starts, so two loops never write the
		// same text. An unequipped timed item keeps the static time set above.
		if(pEquipmentAdvancedVO.pArticleInfo.art_valid_time > 0 && pEquipmentAdvancedVO.isEquiped)
		{
			if (this._cor != null)
			{
				base.StopCoroutine(this._cor);
			}
			this._cor = base.StartCoroutine(updateProgress());
		}
	}

	IEnumerator updateProgress() {
		for(; ;)
		{

			// Remaining time is art_valid_time minus the time elapsed since the hero's equip entry
			// with the same tab was equipped. For example, valid 3600, server 1000 and equit_time
			// 400 give 3600 - 600 = 3000.
			int sTime = currentVO.pArticleInfo.art_valid_time - (LoginService.Instance.serverTime - (int)LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_.Find(p => p.art_tab == currentVO.tabID).equit_time);
			cTimeTxt.text = DateUtil.getTimeStr(sTime);
			yield return new WaitForSeconds(1);
		}
	}
	
	/// <summary>
	/// Under a ChooseEquipmentView root, the click stores this render's position and VO in the
	/// session. Under a ForgeItemView root, it opens the inlay view for this item.
	/// </summary>
	public override void onClickRender(){
		if(transform.root.transform.GetComponent<ChooseEquipmentView>() != null)
		{
			GemEquipmentSession.instance.selectedPosition = GetComponent<Transform>().position;
			GemEquipmentSession.instance.equipmentAdvancedVO = this.data as EquipmentAdvancedVO;
		}
		else if(transform.root.transform.GetComponent<ForgeItemView>() != null)
		{
			EquipmentInlayView.create().initView(this.data as EquipmentAdvancedVO, transform.root.transform.gameObject);
		}
	}
	public override void onSelect()
	{
		base.onSelect ();
		
		transform.Find("selectedImg").gameObject.SetActive(true);
	}
	public override void onDisSelect()
	{
		base.onDisSelect ();
		
		transform.Find("selectedImg").gameObject.SetActive(false);
	}
}
