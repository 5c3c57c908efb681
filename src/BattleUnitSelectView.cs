/*
 * Lets the player choose how many of the session's active battle unit to train or build, then
 * sends the request. Awake finds its widgets, links the resource panel and slider to
 * BattleUnitBuildSession, and subscribes to service events. Each event only sets m_bInvalidate,
 * and the next Update calls RefreshView, which pushes the unit's details and the new maximum into
 * the slider. Slider changes write nSelectCount to the session, and UpdateValue redraws cost,
 * time, price and button state from it. The session's bIsDefenceSystemSession flag picks
 * DefenceSystemService or MilitaryTroopService for both events and requests.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BattleUnitSelectView : MonoBehaviour, IPointerClickHandler
{
    private BattleUnitTypePanel m_pRestrainedPanel ;
    private BattleUnitTypePanel m_pRestraintPanel ;
    private BattleUnitTypePanel m_pTypePanel ;
    private Button m_pInstantButton ;
    private Button m_pTrainingButton ;
    private Image m_pIconImage ;
    private ResourcePanel m_pResourcePanel ;
    private SliderInputBindUtil m_pSliderInputBindUtil ;
    private Text m_pCostValueText ;
    private Text m_pNameText ;
    private Text m_pPriceText ;
    private Text m_pTimeText ;
    private bool m_bInvalidate;
    /// <summary>
    /// Set when a request returns a non-zero transaction index; while it is set, UpdateValue keeps
    /// both buttons disabled.
    /// </summary>
    private bool m_bTrainPending;

    void IPointerClickHandler.OnPointerClick(PointerEventData pPointerEventData)
    {
        // Only a click that lands on the ViewBG child itself, not on panels drawn over it, closes
        // the view.
        if (pPointerEventData.pointerEnter == this.transform.Find("ViewBG").gameObject)
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// 建造界面入口
    /// </summary>
    public static BattleUnitSelectView Create()
    {
        GameObject pPrefab = Resources.Load<GameObject>("ui/militaryfactories/BattleUnitSelectView");
        GameObject pInstGameObject = GameObject.Instantiate(pPrefab) as GameObject;
        return pInstGameObject.GetComponent<BattleUnitSelectView>();
    }

    private void Awake()
    {
        m_pCostValueText = this.GetTText("MainPanel/Text_CostValue");
        m_pIconImage = this.GetTImage("MainPanel/Image_Icon");
        m_pInstantButton = this.GetTButton("MainPanel/Button_Instant");
        m_pNameText = this.GetTText("MainPanel/Text_Name");
        m_pPriceText = this.GetTText("MainPanel/Button_Instant/Panel/Text");
        m_pResourcePanel = this.GetTUI<ResourcePanel>("MainPanel/ResourcePanel");
        m_pRestrainedPanel = this.GetTUI<BattleUnitTypePanel>("MainPanel/BattleUnitTypePanel_Restrained");
        m_pRestraintPanel = this.GetTUI<BattleUnitTypePanel>("MainPanel/BattleUnitTypePanel_Restraint");
        m_pSliderInputBindUtil = this.GetTUI<SliderInputBindUtil>("MainPanel");
        m_pTimeText = this.GetTText("MainPanel/Text_Time");
        m_pTrainingButton = this.GetTButton("MainPanel/Button_Training");
        m_pTypePanel = this.GetTUI<BattleUnitTypePanel>("MainPanel/BattleUnitTypePanel_Type");

        // In cost mode the panel shows costs, and it looks up each resource's amount through the
        // build session by resource id.
        m_pResourcePanel.pShowType = ResourcePanelShowType.RESOURCE_COST;
        m_pResourcePanel.hCostFunction = BattleUnitBuildSession.GetInstance.GetResourceCostByResID;

        // The slider starts with all-zero settings and routes every value change to
        // OnSelectValueChange; RefreshView supplies the real maximum.
        m_pSliderInputBindUtil.Init(0, 0, 0, OnSelectValueChange, null);
        
        // OnDestroy reads this flag again to remove these listeners, so it must stay the same
        // while the view exists.
        if (BattleUnitBuildSession.GetInstance.bIsDefenceSystemSession)
        {
            DefenceSystemService.GetInstance.AddEventListener("ON_UPDATE_DEFENCE", OnViewChange);
            DefenceSystemService.GetInstance.AddEventListener("ON_UPDATE_TACTICS", OnViewChange);
        }
        else
        {
            MilitaryTroopService.GetInstance.AddEventListener("ON_UPDATE_TROOP", OnViewChange);
        }
        LoginService.Instance.addEventListener("ON_SOURCE_UPDATE", OnViewChange);

        // Makes the first Update draw the view.
        m_bInvalidate = true;
    }

    private void OnViewChange(TEvent pEvent)
    {
        // Several events in one frame collapse into a single RefreshView on the next Update.
        m_bInvalidate = true;
    }

    private void Update()
    {
        if (m_bInvalidate == true)
        {
            RefreshView();
        }
    }

    private void RefreshView()
    {
        // Cleared before drawing, so an event raised during the refresh schedules one more
        // refresh.
        m_bInvalidate = false;

        var vo = BattleUnitBuildSession.GetInstance.pActiveBattleUnit;

        this.m_pIconImage.sprite = TResources.loadSprite(vo.icon, "png");
        this.m_pNameText.text = vo.name;

        // The type panel takes a list, so the unit's single type is wrapped in a one-element list.
        m_pTypePanel.SetShowType(new List<int>() { vo.type });
        m_pRestraintPanel.SetShowType(vo.restraintList);
        m_pRestrainedPanel.SetShowType(vo.restrainedList);

        int nMaxValue = BattleUnitBuildSession.GetInstance.nMaxValue;

        // For example, a chosen 5 with a new maximum of 3 becomes 3, and a chosen 0 becomes the
        // new maximum.
        m_pSliderInputBindUtil.SetMaxValue(nMaxValue);
        // Setting the selected value is expected to fire OnSelectValueChange, which refreshes
        // costs; the default selection is the maximum trainable count, and a count the player
        // chose is kept within the new maximum.
        m_pSliderInputBindUtil.nSelectValue = m_pSliderInputBindUtil.nSelectValue > 0 ? Mathf.Min(m_pSliderInputBindUtil.nSelectValue, nMaxValue) : nMaxValue;

        // With no trainable units the selection assigned above is 0; calling the handler directly
        // sets the session count to 0 and disables both buttons whether or not that assignment
        // raised a change.
        if (nMaxValue == 0)
        {
            OnSelectValueChange(0);
        }
    }

    private void OnSelectValueChange(int nValue)
    {
        // Stored before UpdateValue, which reads the session's training time, expenditure and
        // instant price for this count.
        BattleUnitBuildSession.GetInstance.nSelectCount = nValue;
        UpdateValue();
    }

    public void OnAttributeBtnClick()
    {
        // The attribute view gets the same unit and a mode that matches the current session, then
        // this view closes.
        BattleUnitAttributeSession.GetInstance.pBattleUnitVO = BattleUnitBuildSession.GetInstance.pActiveBattleUnit;
        if (BattleUnitBuildSession.GetInstance.bIsDefenceSystemSession)
        {
            BattleUnitAttributeSession.GetInstance.nType = BattleUnitAttributeSessionType.DEFENCE_SYSTEM_BUILD;
        }
        else
        {
            BattleUnitAttributeSession.GetInstance.nType = BattleUnitAttributeSessionType.MILITARY_FACTORIES;
        }
        BattleUnitAttributeView.Create();
        Destroy(this.gameObject);
    }

    public void OnTrainingBtnClick()
    {
        uint nTransDex = 0;
        if (BattleUnitBuildSession.GetInstance.bIsDefenceSystemSession)
        {
            // If a job is already in progress, no build is sent; the alert offers to accelerate
            // the running job instead.
            if (DefenceSystemService.GetInstance.GetProgressInfo() != null)
            {
                Alert.Show(
                    LM.getText("com@DefenceSystemAlert1"),
                    (pParam) =>
                    {
                        new HandleDefenceSystemAccCommand().excute(DefenceSystemService.GetInstance.GetProgressInfo());
                        // Destroys the object the alert hands back; this view's GameObject is the
                        // parameter passed to Alert.Show below.
                        Destroy(pParam as GameObject);
                    },
                    null,
                    this.gameObject,
                    LM.getText("com@accelerateLabel"),
                    LM.getText("com@no"));
                return;
            }

            // Passes false for a timed build, where OnTrainingInstantBtnClick passes true; a zero
            // index leaves the pending flag off.
            nTransDex = DefenceSystemService.GetInstance.BuildUnit(false);
        }
        else
        {
            if (MilitaryTroopService.GetInstance.GetTrainingProgressInfo() != null)
            {
                Alert.Show(
                    LM.getText("com@MilitaryFactoriesAlert"),
                    (pParam) => 
                        {
                            new HandleMilitaryFactoriesAccCommand().excute(MilitaryTroopService.GetInstance.GetTrainingProgressInfo());
                            Destroy(pParam as GameObject);
                        },
                    null,
                    this.gameObject,
                    LM.getText("com@acc"),
                    LM.getText("com@cancelLabel"));
                return;
            }

            nTransDex = MilitaryTroopService.GetInstance.TrainingUnit(false);
        }

        // ButtonLoading calls OnTrainResponse for this transaction, and that closes the view;
        // meanwhile the other button is disabled so a second request can't be sent.
        ButtonLoading.show(nTransDex, this.m_pTrainingButton, OnTrainResponse);
        m_bTrainPending = nTransDex != 0;
        this.m_pInstantButton.interactable = false;
    }

    public void OnTrainingInstantBtnClick()
    {
        // Continues only when CheckCashAndGoShop returns true for the instant price; otherwise
        // nothing is sent.
        if (HandleOpenShopCommand.CheckCashAndGoShop(BattleUnitBuildSession.GetInstance.nInstantPrice, this.gameObject) == true)
        {
            uint nTransDex = 0;
            if (BattleUnitBuildSession.GetInstance.bIsDefenceSystemSession)
            {
                nTransDex = DefenceSystemService.GetInstance.BuildUnit(true);
            }
            else
            {
                nTransDex = MilitaryTroopService.GetInstance.TrainingUnit(true);
            }
            // Handled the same way as a timed build, with the roles of the two buttons swapped.
            ButtonLoading.show(nTransDex, this.m_pInstantButton, OnTrainResponse);
            m_bTrainPending = nTransDex != 0;
            this.m_pTrainingButton.interactable = false;
        }
    }

    private void OnTrainResponse()
    {
        Destroy(this.gameObject);
    }

    private void UpdateValue()
    {
        m_pResourcePanel.UpdateValue();
        int nTime = BattleUnitBuildSession.GetInstance.nTrainingTime;
        // Expenditure is shown negated as a spend, so 120 becomes "-120".
        m_pCostValueText.text = (BattleUnitBuildSession.GetInstance.nMilitaryExpenditure * -1).ToString();
        m_pTimeText.text = DateUtil.getTimeStr(nTime);

        // Buttons are enabled only for a positive count with no request pending; the price is
        // shown with N0 grouping, such as "12,345", with the separator set by the current culture.
        if (BattleUnitBuildSession.GetInstance.nSelectCount > 0)
        {
            this.m_pInstantButton.interactable = !m_bTrainPending;
            this.m_pTrainingButton.interactable = !m_bTrainPending;
            m_pPriceText.text = BattleUnitBuildSession.GetInstance.nInstantPrice.ToString("N0");
        }
        else 
        {
            this.m_pInstantButton.interactable = false;
            this.m_pTrainingButton.interactable = false;
            m_pPriceText.text = "0";
        }
    }

    /// <summary>
    /// Undoes the subscriptions made in Awake, using the same session flag to choose the service.
    /// </summary>
    private void OnDestroy()
    {
        if (BattleUnitBuildSession.GetInstance.bIsDefenceSystemSession)
        {
            DefenceSystemService.GetInstance.RemoveEventListener("ON_UPDATE_DEFENCE", OnViewChange);
            DefenceSystemService.GetInstance.RemoveEventListener("ON_UPDATE_TACTICS", OnViewChange);
        }
        else
        {
            MilitaryTroopService.GetInstance.RemoveEventListener("ON_UPDATE_TROOP", OnViewChange);
        }
        LoginService.Instance.removeEventListener("ON_SOURCE_UPDATE", OnViewChange);
    }
}
