/*
 * Shows the radar building window: a header for the building, a notice text and a list of RadarVO
 * rows built from the radar list in the login data. InitView stores the building in
 * BattleUnitBuildSession, which Start then reads, so InitView must run before the component's
 * first frame. Any radar change event marks the list dirty, and Update rebuilds it at most once
 * per frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;

public class RadarView : MonoBehaviour
{
    private SimpleVList m_pSimpleVList;

    public static RadarView Create()
    {
        GameObject loadObj = Resources.Load<GameObject>("ui/radar/RadarView");
        GameObject go = (UnityEngine.Object.Instantiate(loadObj) as GameObject);
        return go.GetComponent<RadarView>();
    }

    public void InitView(BuildingVO pVO, GameObject pPreView = null)
    {
        // Start reads the building from this session, so it must be set before Start runs.
        BattleUnitBuildSession.GetInstance.CreateSession(pVO, false);
        base.transform.GetComponent<PreView>().preView = pPreView;
        this.m_bInvalidate = true;
    }

    private void Awake()
    {
        this.m_pSimpleVList = base.transform.Find("Mask/List").GetComponent<SimpleVList>();
        RadarService.GetInstance.AddEventListener("ON_RADAR_INFO_CHANGE", new Action<TEvent>(this.NeedRefreshView));
    }

    private void NeedRefreshView(TEvent pEvent)
    {
        this.m_bInvalidate = true;
    }

    private void OnDestroy()
    {
        RadarService.GetInstance.RemoveEventListener("ON_RADAR_INFO_CHANGE", new Action<TEvent>(this.NeedRefreshView));
    }

    public void OnMoreInfoBtnClick()
    {
        // Opens the info view for the building held in the session, not necessarily the one passed
        // to this window's InitView if the session changed since.
        CommonInfoView.Create(BattleUnitBuildSession.GetInstance.pBuildingVO);
    }

    private void RefreshView()
    {
        this.m_bInvalidate = false;
        // Rows are rebuilt from the whole stored list each time. Without login radar data, the
        // list is left as it was.
        if ((LoginService.hasInstance && (LoginService.Instance.loginInfo != null)) && (LoginService.Instance.loginInfo.home_user_data.db_radar != null))
        {
            List<RadarVO> vos = new List<RadarVO>();
            foreach (DBRadarInfo info in LoginService.Instance.loginInfo.home_user_data.db_radar.rader_list)
            {
                RadarVO item = new RadarVO(info);
                vos.Add(item);
            }
            this.m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(vos);
        }
    }

    private void Start()
    {
        base.transform.Find("BuildingHeadView").GetComponent<BuildingHeadView>().data = BattleUnitBuildSession.GetInstance.pBuildingVO;
        base.transform.Find("Mask/List/Panel_Notice/Text").GetComponent<Text>().text = BuildingDescProxy.instance.getBuildingDescVOByID(BattleUnitBuildSession.GetInstance.pBuildingVO.advancedVO.id).functips;
    }

    private void Update()
    {
        if (this.m_bInvalidate)
        {
            this.RefreshView();
        }
    }

    private bool m_bInvalidate;
}
