/*
 * Shows one super weapon's costs and starts a build. create instantiates the prefab, and the
 * caller must set data before Start runs, because Start reads it to fill in the icon, texts,
 * resource amounts and buttons. build and quickBuild check the prerequisite tech, register for
 * ON_RSP_BUILD and send the request. The reply closes the view, and OnDestroy removes the
 * listener.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuperWeaponDetailView : MonoBehaviour 
{
	public SWAdvancedVO data;

	public static SuperWeaponDetailView create()
	{
		GameObject prefab = Resources.Load<GameObject> ("ui/superweapon/SuperWeaponDetailView");
		GameObject go = GameObject.Instantiate (prefab) as GameObject;

		return go.GetComponent<SuperWeaponDetailView> ();
	}
	
	// Use this for initialization
	void Start () 
	{
		this.GetTImage ("Panel/icon").sprite = TResources.loadSprite (data.icon);
		this.GetTText ("Panel/nameTxt").text = data.name;
		this.GetTText ("Panel/descTxt").text = data.desc;

		bool normal = true;
		for(int i=1; i<=5; i++)
		{
			// needSource is recomputed from configuration on each access.
			int num = data.needSource[i-1];
			this.GetTText("Panel/source/s"+i+"/Text").text = num.ToString("N0");
			// A shortfall in any source marks its amount red and disables the normal build button,
			// while quick build stays available.
			if((ulong)num > LoginService.Instance.getSourceNum(i))
			{
				this.GetTText("Panel/source/s"+i+"/Text").color = Color.red;
				normal = false;
			}
		}

		this.GetTButton("Panel/btn2").interactable = normal;
		
		this.GetTText ("Panel/btn1/costTxt").text = data.noSourceCost.ToString("N0");
		this.GetTText ("Panel/btn2/timeTxt").text = DateUtil.getTimeStr(data.realCostTime);

		// 建造中 隐藏执行按钮
		bool isBuilding = SWService.instance.buildingWeapon != null || SWService.instance.finishedWeapon != null;
		this.transform.Find ("Panel/hintTxt").gameObject.SetActive (isBuilding);
		if(isBuilding)
		{
			this.GetTButton("Panel/btn1").interactable = false;
			this.GetTButton("Panel/btn2").interactable = false;
		}
	}

	private void onRspBuild(TEvent e)
	{
		close();
	}

	void OnDestroy() 
	{
		SWService.instance.removeEventListener(SWService.ON_RSP_BUILD, onRspBuild);
	}

	public void close()
	{
		GetComponent<PreView>().isBack = true;
		Destroy (this.gameObject);
	}

	private int preTec
	{
		get
		{
			if(this.data.type == 1)
			{
				return 6030;
			}
			else if(this.data.type == 2)
			{
				return 6010;
			}
			else if(this.data.type == 3)
			{
				return 6020;
			}

			// Types other than 1, 2 and 3 fall back to the same tech as type 1.
			return 6030;
		}
	}

	public void build()
	{
		if(!AcademyService.instance.getTecFinished(preTec))
		{
			Alert.Show (null, LM.getText("com@needTec:", TecConfProxy.instance.getTecAdvancedVOByID(preTec).name), null, string.Empty);
			return;
		}

		SWService.instance.addEventListener (SWService.ON_RSP_BUILD, onRspBuild);
		// Build type 2 is the normal build; the cash cost is still sent in the cash field.
		uint callback = SWService.instance.reqBulid (this.data.type, this.data.noSourceCost, 2);
		ButtonLoading.show (callback, this.GetTButton ("Panel/btn2"));
	}

	public void quickBuild()
	{
		if(!AcademyService.instance.getTecFinished(preTec))
		{
			Alert.Show (null, LM.getText("com@needTec:", TecConfProxy.instance.getTecAdvancedVOByID(preTec).name), null, string.Empty);
			return;
		}

		// With too little cash, CheckCashAndGoShop is called instead and no request is sent.
		if (LoginService.Instance.loginInfo.home_user_data.base_info.cash < this.data.noSourceCost) 
		{
			HandleOpenShopCommand.CheckCashAndGoShop (this.data.noSourceCost, this.gameObject);
			return;
		}
		
		SWService.instance.addEventListener (SWService.ON_RSP_BUILD, onRspBuild);
		// Build type 1 is the quick build, guarded by the cash check above.
		uint callback = SWService.instance.reqBulid (this.data.type, this.data.noSourceCost, 1);
		ButtonLoading.show (callback, this.GetTButton ("Panel/btn1"));
	}
}
