/*
 * Shows a building's information pop-up with its name, its function description and a list filled
 * with scale data and privilege texts for its type. Create stores the building in
 * CommonInfoSession, instantiates the prefab and flags the view as dirty. The next Update then
 * renders once, reading the building from the session, and barracks-type buildings get two extra
 * render objects under the list.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CommonInfoView : MonoBehaviour {
    private SimpleVList m_pVList;

    public CommonInfoView()
    {

    }
    /// <summary>
    /// Throws on null before the session is touched, because RefreshView later reads the building
    /// from CommonInfoSession and not from this view.
    /// </summary>
    public static CommonInfoView Create(BuildingVO pBuildingVO)
    {
        if (pBuildingVO == null)
        {
            throw new System.Exception("CommonInfoView初始化时BuildingVO传入null!");
        }
        CommonInfoSession.GetInstance.CreateSession(pBuildingVO);

        GameObject pObj = Resources.Load<GameObject>("ui/building/information/CommonInfoView");
        GameObject pViewGObj = Instantiate(pObj) as GameObject;
        CommonInfoView pRenderView = pViewGObj.GetComponent<CommonInfoView>();
        // Awake runs during Instantiate for an active prefab, so m_pVList is already found before
        // the first refresh.
        pRenderView.InitView();
        return pRenderView;
    }
    public void InitView()
    {
        m_bInvalidate = true;
    }

    void Awake () {
        m_pVList = this.transform.Find("MoreInformation/Mask/List").GetComponent<SimpleVList>();
        transform.Find("MoreInformation/CloseBtn").GetComponent<Button>().onClick.AddListener(
            () =>
            {
                OnCloseBtnClick();
            }
            );
    }
    bool m_bInvalidate;
    void Update()
    {
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }
    private void RefreshView()
    {
        // Cleared first so that one invalidation gives one render rather than one per frame.
        m_bInvalidate = false;
        BuildingVO pBuildingVO = CommonInfoSession.GetInstance.pBuildingVO;

        int type = pBuildingVO.advancedVO.type;

        transform.Find("MoreInformation/Head/Text").GetComponent<Text>().text = pBuildingVO.advancedVO.name;
        transform.Find("MoreInformation/Description/Text").GetComponent<Text>().text = BuildingDescProxy.instance.getBuildingDescVOByID(pBuildingVO.advancedVO.id).funcdesc;

        if (type == ParamConfProxy.instance.GetIntParam("barracks_class"))
        {
            GameObject pRenderObj = Instantiate(TResources.Load<GameObject>("ui/militaryfactories/MilitaryFactoriesInfoRender")) as GameObject;
            // Passing false keeps the render's local layout when it is attached to the list,
            // instead of keeping its world position.
            pRenderObj.GetComponent<RectTransform>().SetParent(m_pVList.gameObject.GetComponent<RectTransform>(), false);

            pRenderObj = Instantiate(TResources.Load<GameObject>("ui/militaryfactories/MilitaryFactoriesALLInfoRender")) as GameObject;
            pRenderObj.GetComponent<RectTransform>().SetParent(m_pVList.gameObject.GetComponent<RectTransform>(), false);
        }

        List<System.Object> listdata = new List<object>();
        List<BuildingScaleVO> listScalVO = null;
		List<BuildPrivilegeVO> listBPVO = BuildPrivilegeProxy.instance.getBPVOListByBuildVO(pBuildingVO);


		// Base and radar types show no scale list.
		if(type != ParamConfProxy.instance.GetIntParam("base_class") && type != ParamConfProxy.instance.GetIntParam("radar_class"))
        {
			listScalVO =  BuildingScaleConfProxy.GetInstance.GetBuildingScaleVOListByType(type);
        }

        // The list gets at most two entries, scale data first and privileges second. When both are
        // empty, dataProvider is left as it was.
        if (listScalVO != null && listScalVO.Count > 0) listdata.Add(listScalVO);
        if (listBPVO != null && listBPVO.Count > 0) listdata.Add(listBPVO);
        if (listdata.Count > 0) m_pVList.dataProvider = listdata;
    }

    protected virtual void OnCloseBtnClick()
    {
        // Destroys the whole pop-up; the building stored in the session is not cleared here.
        GameObject.Destroy(gameObject);
    }
}
