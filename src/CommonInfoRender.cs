/*
 * Fills the header of a building detail popup and hands its rows to a SimpleVList. Data arrives
 * through the ARender base as either a list of BuildingScaleVO or a list of BuildPrivilegeVO.
 * Awake caches the five header columns, their titles and the popup title, and refreshView picks
 * which columns to show and which localized titles to set. Column visibility comes from the first
 * row's flags, and the titles are chosen by the building type held in the CommonInfoSession
 * singleton, which must be filled through CreateSession before data is set. If no rows reach the
 * list, the object destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 通用的建筑详情弹窗的Render
/// </summary>
public class CommonInfoRender : ARender
{
	/// <summary>
	/// The list on this same object; its dataProvider receives the rows and is checked at the end
	/// of refreshView to decide whether the block stays.
	/// </summary>
	private SimpleVList m_pCommonInfoVList;

	private Transform m_pColumn1;
	private Transform m_pColumn2;
	private Transform m_pColumn3;
	private Transform m_pColumn4;
	private Transform m_pColumn5;
	/// <summary>
	/// Icon holders inside Column2 and Column3, shown only when the first row carries a recover or
	/// scale icon.
	/// </summary>
	private Transform m_pColumn2ImagePanel;
	private Transform m_pColumn3ImagePanel;

	private Text m_pColumn1Title;
	private Text m_pColumn2Title;
	private Text m_pColumn3Title;
	private Text m_pColumn4Title;
	private Text m_pColumn5Title;
	private Text m_pTitle;
	
	private void Awake()
	{
		m_pCommonInfoVList = transform.GetComponent<SimpleVList>();

		m_pColumn1 = transform.Find("InformationRenderHead/Column1");
		m_pColumn2 = transform.Find("InformationRenderHead/Column2");
		m_pColumn3 = transform.Find("InformationRenderHead/Column3");
		m_pColumn4 = transform.Find("InformationRenderHead/Column4");
		m_pColumn5 = transform.Find("InformationRenderHead/Column5");
		// The icon panels are looked up under their columns, so Column2 and Column3 must be found
		// first.
		m_pColumn2ImagePanel = m_pColumn2.Find("Panel");
		m_pColumn3ImagePanel = m_pColumn3.Find("Panel");

		m_pColumn1Title = m_pColumn1.Find("Text").GetComponent<Text>();
		m_pColumn2Title = m_pColumn2.Find("Text").GetComponent<Text>();
		m_pColumn3Title = m_pColumn3.Find("Text").GetComponent<Text>();
		m_pColumn4Title = m_pColumn4.Find("Text").GetComponent<Text>();
		m_pColumn5Title = m_pColumn5.Find("Text").GetComponent<Text>();
		m_pTitle = transform.Find("Details/DetailsTxt").GetComponent<Text>();
	}

    /**** @brief 布局列表  *********/
    protected override void onSetData()
    {
        // Draws at once when data is set, then clears _needRefreshView to mark the view as
        // current.
        refreshView();
        _needRefreshView = false;
    }
    
	protected override void refreshView()
	{
		// Only these two list types are handled; any other data skips both branches and falls
		// through to the empty-list check at the end.
		if(data is List<BuildingScaleVO>)
		{
			List<BuildingScaleVO> dataList = data as List<BuildingScaleVO>;
			if(dataList.Count > 0)
			{
				// Only the first row's flags decide the header columns, using the same flag tests
				// that CommonInfoSubRender applies to each row.
				BuildingScaleVO tData = (BuildingScaleVO)dataList[0];
				// Reads the building type from the shared session; pBuildingVO is used without a
				// null check, so CreateSession must have run first.
				int buildingType = CommonInfoSession.GetInstance.pBuildingVO.advancedVO.type;

				// Column2 holds recover or first resource values, Column3 scale or second
				// resource, Column4 third resource, Column5 fourth resource or rate; Column1 is
				// never hidden here.
				m_pColumn2.gameObject.SetActive(tData.bHasRecover || tData.bHasResource1);
				m_pColumn3.gameObject.SetActive(tData.bHasScale || tData.bHasResource2);
				m_pColumn4.gameObject.SetActive(tData.bHasResource3);
				m_pColumn5.gameObject.SetActive(tData.bHasResource4 || tData.bHasRate);
				m_pColumn2ImagePanel.gameObject.SetActive(tData.bHasRecoverIcon);
				m_pColumn3ImagePanel.gameObject.SetActive(tData.bHasScaleIcon);

				// Each config param gives the type id of one building class, and the first match
				// sets the title texts. A type matching none keeps the titles the header already
				// shows, and column titles a branch does not set are also left as they were.
				if(buildingType == ParamConfProxy.instance.GetIntParam("hospital_class"))
				{
					LM.setText(m_pTitle, "com@RepairCenterInfo");
					LM.setText(m_pColumn1Title, "com@LvTxt");
					LM.setText(m_pColumn3Title, "com@RepairCenterBenefits");
				}
				else if(buildingType == ParamConfProxy.instance.GetIntParam("defence_class"))
				{
					LM.setText(m_pTitle, "com@DefenceSystemInfo");
					LM.setText(m_pColumn1Title, "com@LvTxt");
					LM.setText(m_pColumn3Title, "com@DefenceSystemBenefits");
				}
				else if(buildingType == ParamConfProxy.instance.GetIntParam("barracks_class"))
				{
					LM.setText(m_pTitle, "com@MilitaryFactoriesInfo");
					LM.setText(m_pColumn1Title, "com@LvTxt");
					LM.setText(m_pColumn3Title, "com@MilitaryFactoriesBenefits");
				}
				else if(buildingType == ParamConfProxy.instance.GetIntParam("market_class"))
				{
					LM.setText(m_pTitle, "com@MarketInfo");
					LM.setText(m_pColumn1Title, "com@LvTxt");
					LM.setText(m_pColumn3Title, "com@MarketScale");
					LM.setText(m_pColumn5Title, "com@MarketRate");
				}
				else if(buildingType == ParamConfProxy.instance.GetIntParam("embassy_class"))
				{	
					LM.setText(m_pTitle, "com@embassy");
					LM.setText(m_pColumn1Title, "com@LvTxt");
					LM.setText(m_pColumn3Title, "com@troopSize");
				}
				else if(buildingType == ParamConfProxy.instance.GetIntParam("equipworkshop_class"))
				{
					LM.setText(m_pTitle, "com@ForgeInfo");
					LM.setText(m_pColumn1Title, "com@LvTxt");
					LM.setText(m_pColumn5Title, "com@ForgeRate");
				}
				else if(buildingType == ParamConfProxy.instance.GetIntParam("alliencewarroom_class"))
				{
					LM.setText(m_pTitle, "com@CDCInfo");
					LM.setText(m_pColumn1Title, "com@LvTxt");
					LM.setText(m_pColumn3Title, "com@troopSize");
				}
				else if(buildingType == ParamConfProxy.instance.GetIntParam("researchoffice_class"))
				{
					LM.setText(m_pTitle, "com@academyInfo");
					LM.setText(m_pColumn1Title, "com@LvTxt");
					LM.setText(m_pColumn5Title, "com@research_speedup");
				}
				else if(buildingType == ParamConfProxy.instance.GetIntParam("res5factory_class") ||
					    buildingType == ParamConfProxy.instance.GetIntParam("res4factory_class") ||
					    buildingType == ParamConfProxy.instance.GetIntParam("res3factory_class") ||
					    buildingType == ParamConfProxy.instance.GetIntParam("res2factory_class") ||
					    buildingType == ParamConfProxy.instance.GetIntParam("res1factory_class"))
				{
					// All five resource factory classes share one set of titles.
					LM.setText(m_pTitle, "com@resocBuildingInfo");
					LM.setText(m_pColumn1Title, "com@LvTxt");
					LM.setText(m_pColumn2Title, "com@Hourly");
					LM.setText(m_pColumn3Title, "com@Capacity");
					LM.setText(m_pColumn5Title, "com@TrainSpeedIncrementTxt");
				}
			else if(buildingType == ParamConfProxy.instance.GetIntParam("storage_class"))
				{
					LM.setText(m_pTitle, "com@storehouseBuildingInfo");
					LM.setText(m_pColumn1Title, "com@LvTxt");
					LM.setText(m_pColumn2Title, "com@ResourceName1");
					LM.setText(m_pColumn3Title, "com@ResourceName2");
					LM.setText(m_pColumn4Title, "com@ResourceName3");
					LM.setText(m_pColumn5Title, "com@ResourceName4");
				}
                else if (buildingType == 33)
                {
                    // Type 33 is compared as a literal rather than through a config param.
                    LM.setText(m_pTitle, "com@fundDetail");
                    LM.setText(m_pColumn1Title, "com@LvTxt");
                    LM.setText(m_pColumn2Title, "com@fundUpperLimit");
                    LM.setText(m_pColumn5Title, "com@FundInfoName_3");
                }
                
                // A row icon moves the column title to the left and loads the icon sprite by name,
                // as a png, into the panel's Image child.
                if(tData.bHasRecoverIcon)
				{
					m_pColumn2Title.alignment = TextAnchor.MiddleLeft;
					m_pColumn2ImagePanel.transform.Find("Image").GetComponent<Image>().sprite = TResources.loadSprite(tData.strRecoverIcon,"png");
				}
				if(tData.bHasScaleIcon)
				{
					m_pColumn3Title.alignment = TextAnchor.MiddleLeft;
					m_pColumn3ImagePanel.transform.Find("Image").GetComponent<Image>().sprite = TResources.loadSprite(tData.strScaleIcon,"png");
				}
				
				// The whole list, not only the first row, becomes the list's data.
				m_pCommonInfoVList.dataProvider = DataProviderUtil.getDataProvier(data as List<BuildingScaleVO>);
			}
		}
		else if(data is List<BuildPrivilegeVO>)
		{
			List<BuildPrivilegeVO> dataList = data as List<BuildPrivilegeVO>;
			if(dataList.Count > 0)
			{
				// Privilege lists show only level and benefit text, so columns 3 to 5 and both
				// icon panels are hidden; Column2 keeps its current active state.
				m_pColumn3.gameObject.SetActive(false);
				m_pColumn4.gameObject.SetActive(false);
				m_pColumn5.gameObject.SetActive(false);
				m_pColumn2ImagePanel.gameObject.SetActive(false);
				m_pColumn3ImagePanel.gameObject.SetActive(false);

				LM.setText(m_pTitle, "com@AdditionalBenefits");
				LM.setText(m_pColumn1Title, "com@LvTxt");
				LM.setText(m_pColumn2Title, "com@Benefits");
				
				m_pCommonInfoVList.dataProvider = DataProviderUtil.getDataProvier(data as List<BuildPrivilegeVO>);
			}
		}
		// Reached for every data type: an empty list, or data of another type with no provider set
		// earlier, leaves nothing to show, so the block is destroyed rather than shown with an
		// empty header.
		if(m_pCommonInfoVList.dataProvider == null || m_pCommonInfoVList.dataProvider.Count == 0)
		{
			Destroy (gameObject);
			return;
		}
	}
}
