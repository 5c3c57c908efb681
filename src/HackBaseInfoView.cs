/*
 * Shows the hack base's more-information panel: the building's function description, a privilege
 * description, a per-level table of hack base rows and a table of hero-level benefits. All of
 * these are read from config proxies in one delayed refreshView, which initView or setting data
 * schedules.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;

public class HackBaseInfoView : MonoBehaviour
{
	private BuildingVO _data;

	public static HackBaseInfoView create()
	{
		GameObject resource = Resources.Load<GameObject>("ui/building/HackBaseInfoView");
		GameObject go = (GameObject)Instantiate(resource);
		return go.GetComponent<HackBaseInfoView>();
	}
	
	public void initView(BuildingVO dvo, GameObject preView = null)
	{
		GetComponent<PreView>().preView = preView;
		this.data = dvo;
	}
	
	public BuildingVO data
	{
		get{return _data;}
		set{
			_data = value;
			CancelInvoke("refreshView");
			Invoke("refreshView",  0.015f);	
		}
	}

	void Start()
	{
	}

	void refreshView()
	{
		this.GetTUI<Text>("MoreInformation/mask/totalList/prisonDetailList/DescriptionTxt").text = BuildingDescProxy.instance.getBuildingDescVOByID(this.data.advancedVO.id).funcdesc;
		// Always reads the privilege for build id 3020, not the current building's id.
		string bp = BuildPrivilegeProxy.instance.getBPVOByBuildID(3020).desc();
		this.GetTUI<Text>("MoreInformation/mask/totalList/AdditionalList/DescriptionTxt").text = bp;
		SimpleVList prisonDetailList = transform.Find("MoreInformation/mask/totalList/prisonDetailList").GetComponent<SimpleVList>();
		List<HackBaseVO> prisonList = HackBaseProxy.instance.getHackBaseVOList();
		prisonDetailList.dataProvider = DataProviderUtil.getDataProvier (prisonList);
		SimpleVList additionalList = transform.Find ("MoreInformation/mask/totalList/AdditionalList").GetComponent<SimpleVList>();
		// Each entry is a two-string array of a hero level and its localized bonus text, built by
		// HackBaseProxy.
		List<System.Array> benefitList = HackBaseProxy.instance.getHackBaseBenefitsList ();
		additionalList.dataProvider = DataProviderUtil.getDataProvier (benefitList);
	}

	public void closeBtn()
	{
		GameObject.Destroy(this.gameObject);
	}
	
	void OnDestroy()
	{
	}
}
