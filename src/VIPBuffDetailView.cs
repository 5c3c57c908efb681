/*
 * Shows a pageable list of all VIP levels, one VIPBuffDetailRender per level, and flips to the
 * level given to initView. Setting data or receiving a VIP info update schedules one delayed
 * refresh, so the pages follow changes to the player's VIP state.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class VIPBuffDetailView : MonoBehaviour
{
	private List<VIPVO> _data;
    private int clickLevel = 1;

	public VIPBuffDetailView ()
	{
	}
	
	public static VIPBuffDetailView create()
	{
		GameObject pfb = Resources.Load<GameObject>("ui/vip/VIPBuffDetailView");
		GameObject pPV = Instantiate( pfb) as GameObject;
        return pPV.GetComponent<VIPBuffDetailView>();

	}

    public void initView(int lv,GameObject preView = null)
	{
        GetComponent<PreView>().preView = preView;
        clickLevel = lv;
        data = VIPProxy.instance.getVIPVOList();
	}

	public List<VIPVO> data
	{
		get{return _data;}
		// Cancel followed by Invoke merges several sets made within 0.015 s into a single
		// refreshView.
		set{_data = value;CancelInvoke("refreshView");Invoke("refreshView",0.015f);}
	}

	void Start()
	{ 
		LM.setText(this.GetTText("ViewTopUI/nameTxt"), "VIP");
		VIPService.GetInstance.AddEventListener(VIPService.RSP_VIP_INFO_SUCCESS,addVIPSuccess);
	}

	
	private void refreshView()
	{

        SimpleVList slist = transform.Find("mask/list").GetComponent<SimpleVList>();
        slist.dataProvider = DataProviderUtil.getDataProvier(data);
        // This runs later than the list fill so the pages exist by then; level 1 maps to page
        // index 0.
        DelayCall.call(_=> { transform.Find("mask").GetComponent<ViewFlipper>().currentRenderDex = clickLevel - 1; }, 0.15f);
		
	}


	private void addVIPSuccess(TEvent e)
	{
		CancelInvoke("refreshView");
		Invoke("refreshView",0.015f);			
	}
	
	
	void OnDestroy()
	{
		VIPService.GetInstance.RemoveEventListener(VIPService.RSP_VIP_INFO_SUCCESS,addVIPSuccess);
	}
}
