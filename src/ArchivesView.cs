/*
 * Panel for the archives building, showing heroes that died. Setting data schedules reqData, which
 * subscribes to HERO_HISTORY and asks ArchivesService for the logged-in user's history. The reply
 * arrives in getData, which sets heroData. That schedules refreshView, which fills two lists from
 * the service or shows a NoHero placeholder. Both setters delay their work by 0.015 s, and the
 * listener is removed on the first reply or when the panel is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ArchivesView : MonoBehaviour
{
	BuildingVO _data;
	data.HeroHistory _heroData;

	/// <summary>
	/// Loads the prefab from Resources, clones it, and returns its ArchivesView. The caller must
	/// then assign data.
	/// </summary>
	public static ArchivesView create()
	{
		GameObject go = Resources.Load<GameObject>("ui/building/ArchivesView");
		GameObject goClone = Instantiate(go) as GameObject;
		return goClone.GetComponent<ArchivesView>();
	}

	public BuildingVO data
	{
		get
		{
			return _data;
		}

		set
		{
			_data = value;
			// Cancelling any pending call first means several assignments in quick succession send
			// only one request.
			CancelInvoke("reqData");
			Invoke("reqData", 0.015f);
		}
	}

	public data.HeroHistory heroData
	{
		get
		{
			return _heroData;
		}

		set
		{
			_heroData = value;
			// Works the same way as the data setter: repeated assignments before the delay runs
			// redraw only once.
			CancelInvoke("refreshView");
			Invoke("refreshView", 0.015f);
		}
	}

	void Start()
	{
		// Start reads data.advancedVO, so data must be assigned before the first frame.
		// create().data = ... in the same frame meets this.
		transform.Find("BuildingHeadView/Text").GetComponent<Text>().text = data.advancedVO.desc;
		transform.Find("BuildingHeadView/HeadPtr/HeadImg").GetComponent<Image>().sprite = TResources.loadSprite(data.advancedVO.icon);
	}

	void reqData()
	{
		ArchivesService.instance.addEventListener("HERO_HISTORY", getData);
		ArchivesService.instance.reqHeroHistory(LoginService.Instance.userID);
		transform.Find("ViewTopUI/nameTxt").GetComponent<Text>().text = data.advancedVO.name;
	}

	void getData(TEvent e)
	{
		heroData = e.data as data.HeroHistory;
		// Unsubscribes after the first reply, so later HERO_HISTORY events do not redraw this
		// panel.
		ArchivesService.instance.removeEventListener("HERO_HISTORY", getData);
	}

	void refreshView()
	{
		ArchivesService service = ArchivesService.instance;
		int userID = LoginService.Instance.userID;

		// Only list 0 decides whether the lists or the NoHero placeholder are shown. List 1 is
		// bound whatever its content is.
		if (service.getDieHeroList(0, userID) != null)
		{
			transform.Find("ArchivesInterface/ContentListMask/ContentList/NoHero").gameObject.SetActive(false);
			transform.Find("ArchivesInterface/ContentListMask/ContentList/List1").gameObject.SetActive(true);
			transform.Find("ArchivesInterface/ContentListMask/ContentList/List2").gameObject.SetActive(true);

			SimpleVList list1 = transform.Find("ArchivesInterface/ContentListMask/ContentList/List1").GetComponent<SimpleVList>();
			List<data.HeroDieInfo> heroDieInfoList1 = service.getDieHeroList(0, userID);

			list1.dataProvider = DataProviderUtil.getDataProvier(heroDieInfoList1);

			SimpleVList list2 = transform.Find("ArchivesInterface/ContentListMask/ContentList/List2").GetComponent<SimpleVList>();
			List<data.HeroDieInfo> heroDieInfoList2 = service.getDieHeroList(1, userID);

			list2.dataProvider = DataProviderUtil.getDataProvier(heroDieInfoList2);
		}
		else
		{
			transform.Find("ArchivesInterface/ContentListMask/ContentList/NoHero").gameObject.SetActive(true);
			transform.Find("ArchivesInterface/ContentListMask/ContentList/List1").gameObject.SetActive(false);
			transform.Find("ArchivesInterface/ContentListMask/ContentList/List2").gameObject.SetActive(false);
		}
	}

	public void moreInformationOnClick()
	{
		Alert.Show(null, LM.getText("com@archivesInfo"));
	}

	void OnDestroy()
	{
		// Also removes the listener here, in case the panel closes before any reply arrived.
		ArchivesService.instance.removeEventListener("HERO_HISTORY", getData);
	}
}
