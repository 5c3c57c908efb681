/*
 * Shows a popup for picking amounts of five resources to send to another alliance member. The
 * total is capped by the combined scale of the player's market buildings, raised by their lowest
 * rate. Create instantiates the prefab, and InitView stores the target member, starts a
 * once-a-second refresh of the resource panel and raises the invalidate flag. On the next Update,
 * RefreshView derives the rate and capacity and sets the slider maxima. The slider and input
 * callbacks write into m_arrSelectValue, UpdateValue pushes that array back to the sliders, fields
 * and labels, and OnHelpBtnClick sends it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using data;
using UnityEngine;
using UnityEngine.UI;


public class AllianceResourceHelpSelectView : MonoBehaviour
{
    private Button m_pHelpButton;

    /// <summary>
    /// Kept so that a second InitView can stop the running refresh loop before starting another.
    /// </summary>
    private Coroutine m_pCoroutine;

    private DBUnionUser m_pDBUnionUser;

    private List<InputField> m_pResourceInputFieldList;

    private List<Slider> m_pResourceSliderList;

    private ResourcePanel m_pResourcePanel;

    private Text m_pLoadValueText;
    private Text m_pLoadValueWithRateText;
    private Text m_pRateValueText;

    /// <summary>
    /// Raised by InitView and by the help-success event; Update then calls RefreshView, which
    /// clears it first.
    /// </summary>
    private bool m_bInvalidate;

    /// <summary>
    /// Sum of nScale over the usable market buildings, which is the capacity before the rate is
    /// applied.
    /// </summary>
    private long m_lMaxScale;

    /// <summary>
    /// m_lMaxScale raised by m_lRate in ten-thousandths; the slider logic keeps the selection total
    /// at or below this.
    /// </summary>
    private long m_lMaxScaleWithRate;

    /// <summary>
    /// Lowest nRate among the usable markets, in ten-thousandths (500 shows as 5%); it is 0 when no
    /// market contributed.
    /// </summary>
    private long m_lRate;

    /// <summary>
    /// Selected amount per resource: slot i goes with slider i, input field i and resource id i+1.
    /// </summary>
    private long[] m_arrSelectValue;

    private long m_lTotalSelectValue
    {
        get
        {
            long lResult = 0;
            // Sums the five slots by capturing the local variable in the lambda.
            Array.ForEach(m_arrSelectValue, (value) => lResult += value);
            return lResult;
        }
    }

    public static AllianceResourceHelpSelectView Create()
    {
        GameObject pPrefab = Resources.Load<GameObject>("ui/alliance/allianceresourcehelp/AllianceResourceHelpSelectView");

        GameObject pGameObject = Instantiate(pPrefab) as GameObject;

        return pGameObject.GetComponent<AllianceResourceHelpSelectView>();
    }

    /// <summary>
    /// StartCoroutine runs the loop up to its first yield at once, so m_pResourcePanel must already
    /// be set; Awake sets it when Create instantiates the prefab.
    /// </summary>
    public void InitView(DBUnionUser pDBUnionUser, GameObject pPreView = null)
    {
        m_pDBUnionUser = pDBUnionUser;

        transform.GetComponent<PreView>().preView = pPreView;

        if (m_pCoroutine != null)
        {
            StopCoroutine(m_pCoroutine);
        }

        m_pCoroutine = StartCoroutine(OnStartCoroutine());

        m_bInvalidate = true;
    }

    private IEnumerator OnStartCoroutine()
    {
        // The loop has no exit of its own; it ends through StopCoroutine or when the object is
        // destroyed.
        while (true)
        {
            m_pResourcePanel.UpdateValue();

            yield return new WaitForSeconds(1);
        }
    }

    private void Awake()
    {
        m_pHelpButton = transform.Find("Panel/Panel/Button").GetComponent<Button>();

        m_pResourceInputFieldList = new List<InputField>();

        m_pResourceSliderList = new List<Slider>();

        m_pLoadValueText = transform.Find("Panel/Panel/Text_LoadValue").GetComponent<Text>();

        m_pLoadValueWithRateText = transform.Find("Panel/Panel/Text_LoadValueWithRate").GetComponent<Text>();

        m_pRateValueText = transform.Find("Panel/Panel/Text_RateValue").GetComponent<Text>();

        m_pResourcePanel = this.GetTUI<ResourcePanel>("Panel/Panel_Res");

        // One slot per resource row, all starting at zero.
        m_arrSelectValue = new long[5];

        // The rows are named Panel_ResSelect1 to Panel_ResSelect5, so i runs from 1 and the list
        // index is i - 1.
        for (int i = 1; i < 6; ++i)
        {
            m_pResourceInputFieldList.Add(transform.Find("Panel/Panel_ResSelect" + i).Find("InputField").GetComponent<InputField>());

            m_pResourceSliderList.Add(transform.Find("Panel/Panel_ResSelect" + i).Find("Slider").GetComponent<Slider>());

            m_pResourceInputFieldList[i - 1].text = "0";
        }

        // This listener is removed again in OnDestroy.
        AllianceMemberService.GetInstance.AddEventListener("ON_RESOURCE_HELP_SUCCESS", OnResourceHelpSuccess);
    }

    private void OnResourceHelpSuccess(TEvent obj)
    {
        // Replacing the array zeroes every selection; the widgets show it after the refresh that
        // the flag triggers.
        m_arrSelectValue = new long[5];

        m_bInvalidate = true;
    }

    void Update()
    {
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }

    private void RefreshView()
    {
        m_bInvalidate = false;

        // Starting at long.MaxValue lets the first usable building's rate win the minimum.
        m_lRate = long.MaxValue;
        m_lMaxScale = 0;
        m_lMaxScaleWithRate = 0;

        List<BuildingVO> pBuildingVOList = BuildingService.instance.getBuildingListByType(ParamConfProxy.instance.GetIntParam("market_class"));

        if (pBuildingVOList != null && pBuildingVOList.Count > 0)
        {
            foreach (BuildingVO pBuildingVO in pBuildingVOList)
            {
                // Buildings with status 2 or 3 are skipped and add neither rate nor scale.
                if (pBuildingVO.baseInfo.status == 2 || pBuildingVO.baseInfo.status == 3)
                    continue;

                BuildingScaleVO pBuildingScaleVO = BuildingScaleConfProxy.GetInstance.GetBuildingScaleVOByID(pBuildingVO.advancedVO.id);

                m_lRate = pBuildingScaleVO.nRate >= m_lRate ? m_lRate : pBuildingScaleVO.nRate;

                m_lMaxScale += pBuildingScaleVO.nScale;
            }
        }
        else
        {
            // Without any market of this type, the popup alerts and destroys itself, and it
            // returns so that nothing below runs.
            Alert.Show(null, LM.getText("com@youNeedBuild:", LM.getText("MarketView@nameTxt")), null, string.Empty);

            Destroy(gameObject);

            return;
        }

        // If every market was skipped, the rate is still long.MaxValue and becomes 0, and
        // m_lMaxScale also stays 0.
        m_lRate = m_lRate != long.MaxValue ? m_lRate : 0;

        // Example: a scale of 100000 at rate 500 gives 100000 * 10500 / 10000 = 105000.
        m_lMaxScaleWithRate = (long)(m_lMaxScale * (10000.0 + m_lRate) / 10000.0);

        for (int i = 0; i < 5; ++i)
        {
            // Each slider tops out at the smaller of the rated capacity and the player's stock of
            // resource i+1, compared as floats.
            m_pResourceSliderList[i].maxValue = Mathf.Min(m_lMaxScaleWithRate, UserResourceUtil.GetResourceValue(i + 1));
        }

        UpdateValue();
    }

    private void UpdateValue()
    {
        // With zero capacity, the labels, button and sliders are left as they were.
        if (m_lMaxScaleWithRate > 0)
        {
            long lTotalSelectValue = m_lTotalSelectValue;

            // Strips the rate share back out: a total of 10500 at rate 500 gives 10500 * 10000 /
            // 10500 = 10000.
            long lTotalSelectValueWithOutRate = (long)(lTotalSelectValue * 10000.0 / (10000.0 + m_lRate));

            m_pRateValueText.text = (m_lRate * 0.01).ToString() + "%";

            // Shows the part taken by the rate, "-500" in that example.
            m_pLoadValueWithRateText.text = "-" + (lTotalSelectValue - lTotalSelectValueWithOutRate).ToString("N0");

            m_pLoadValueText.text = lTotalSelectValueWithOutRate.ToString("N0") + "/" + (m_lMaxScale).ToString("N0");

            // The help button is enabled only while something is selected.
            if (lTotalSelectValue == 0)
            {
                m_pHelpButton.interactable = false;
            }
            else
            {
                m_pHelpButton.interactable = true;
            }

            for (int i = 0; i < 5; ++i)
            {
                // If the slider's change event is wired to OnResourceSliderChange, that method
                // returns early on an unchanged value, so this write does not loop back.
                m_pResourceSliderList[i].value = m_arrSelectValue[i];

                m_pResourceInputFieldList[i].text = m_arrSelectValue[i].ToString();
            }
        }
    }

    /// <summary>
    /// nID is the 0-based resource row.
    /// </summary>
    public void OnResourceSliderChange(int nID)
    {
        if (m_lMaxScaleWithRate > 0)
        {
            long lValue = (long)(m_pResourceSliderList[nID].value);

            if (m_arrSelectValue[nID] == lValue)
                return;

            // The own slot is zeroed first, so m_lTotalSelectValue counts only the other four
            // rows.
            m_arrSelectValue[nID] = 0;

            // The new value is taken as is only while the others plus it stay strictly under the
            // rated capacity.
            if (m_lTotalSelectValue + lValue < m_lMaxScaleWithRate)
            {
                m_arrSelectValue[nID] = lValue;
            }
            else
            {
                // Otherwise each pass takes one unit from every other slot still above zero, until
                // the excess is used up. Example: capacity 100, others [60, 30] and a new 20 give
                // an excess of 10. Five passes leave 55 and 25, and the new 20 brings the total to
                // 100.
                long lRemoveValue = m_lTotalSelectValue + lValue - m_lMaxScaleWithRate;

                while (lRemoveValue >= 0)
                {
                    for (int i = 0; i < 5; ++i)
                    {
                        if (m_arrSelectValue[i] > 0)
                        {
                            m_arrSelectValue[i]--;

                            lRemoveValue--;
                        }
                    }

                    if (lRemoveValue <= 0)
                    {
                        break;
                    }
                }

                m_arrSelectValue[nID] = lValue;
            }

            UpdateValue();
        }
    }

    public void OnResourceInputEnd(int nID)
    {
        // Empty or non-numeric text counts as 0. Values are also cut down to int range
        // here.
        int nValue;
        if (!int.TryParse(m_pResourceInputFieldList[nID].text, out nValue))
            nValue = 0;

        // The cap is the same one the slider uses, cast to int.
        int nMaxValue = (int)Mathf.Min(m_lMaxScaleWithRate, UserResourceUtil.GetResourceValue(nID + 1));

        nValue = nValue <= nMaxValue ? nValue : nMaxValue;

        m_pResourceSliderList[nID].value = nValue;
    }

    public void OnHelpBtnClick()
    {
        // Refuses with an alert once the outgoing and source armies together reach the corps
        // limit.
        if (LoginService.Instance.loginInfo.home_user_data.army_info.out_army.Count + LoginService.Instance.loginInfo.home_user_data.army_info.source_army.Count >= CalBuffUtil.getMaxCorpsNum())
        {
            Alert.Show(null, LM.getText("com@tooMuchCrops"), null, string.Empty);

            return;
        }

        // The current array is sent as is; the selection is reset only when the success event
        // arrives.
        uint nTransDex = AllianceMemberService.GetInstance.ResourceHelp(m_pDBUnionUser, m_arrSelectValue);

        // The returned transaction index is handed to the loading state of the help button.
        ButtonLoading.show(nTransDex, transform.Find("Panel/Panel/Button").GetComponent<Button>());
    }

    void OnDestroy()
    {
        AllianceMemberService.GetInstance.RemoveEventListener("ON_RESOURCE_HELP_SUCCESS", OnResourceHelpSuccess);
    }
}
