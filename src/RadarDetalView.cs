/*
 * Shows the detail panel for one radar entry, and reveals more sections as the player's radar
 * building level rises. InitView stores the entry, marks the view dirty and asks RadarService for
 * the entry's description. The success handler attaches the reply to the entry and marks the view
 * dirty again, and Update then calls RefreshView on the next frame. A change event for the same
 * entry either closes the panel (type 0) or swaps in the updated entry and requests its
 * description again. A one-second coroutine keeps the progress slider and remaining time current
 * while the entry has progress info.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;

public class RadarDetalView : MonoBehaviour
{
    public Sprite ArmyHelpImage;
    public Sprite ConflictImage;
    public Sprite MassImage;
    public Sprite ResourceHelpImage;
    public Sprite StrikesImage;
    public Sprite UnKnowImage;
    /// <summary>
    /// Set by RefreshView only when the description gives an army origin at radar level 5 or above.
    /// It is cleared at the start of every refresh, so the go-to button does nothing otherwise.
    /// </summary>
    private Position m_pFromPosition;
    private RadarVO m_pRadarVO;

    private Text m_pTitleText;

    /// <summary>
    /// Instantiates the detail prefab from Resources and returns its component. Callers still have
    /// to call InitView to supply the entry before anything is shown.
    /// </summary>
    public static RadarDetalView Create()
    {
        GameObject loadObj = Resources.Load<GameObject>("ui/radar/RadarDetalView");
        GameObject go = (UnityEngine.Object.Instantiate(loadObj) as GameObject);
        return go.GetComponent<RadarDetalView>();
    }

    /// <summary>
    /// If the entry has no description yet, the first refresh leaves every description-dependent
    /// section hidden until OnGetRadarDescSuccess marks the view dirty again.
    /// </summary>
    public void InitView(RadarVO pRadarVO)
    {
        this.m_pRadarVO = pRadarVO;
        this.m_bInvalidate = true;
        this.ReqRadarDesc();
    }

    private void Awake()
    {
        // These paths must match the prefab hierarchy; Find returns null for a missing child, and
        // the following member access then throws.
        this.m_pArmyPanel = base.transform.Find("Panel/Mask/List/Panel_Army").gameObject;
        this.m_pArmySimpleVList = base.transform.Find("Panel/Mask/List/Panel_Army").GetComponent<SimpleVList>();
        this.m_pBaseAlliancePanel = base.transform.Find("Panel/Mask/List/Panel_Base/Panel_Alliance").gameObject;
        this.m_pBaseAllianceText = base.transform.Find("Panel/Mask/List/Panel_Base/Panel_Alliance/Text").GetComponent<Text>();
        this.m_pBaseFromPanel = base.transform.Find("Panel/Mask/List/Panel_Base/Panel_From").gameObject;
        this.m_pBaseFromText = base.transform.Find("Panel/Mask/List/Panel_Base/Panel_From/Text").GetComponent<Text>();
        this.m_pBaseProgressPanel = base.transform.Find("Panel/Mask/List/Panel_Base/Panel_Progress").gameObject;
        this.m_pBaseProgressSlider = base.transform.Find("Panel/Mask/List/Panel_Base/Panel_Progress/Slider").GetComponent<Slider>();
        this.m_pBaseProgressText = base.transform.Find("Panel/Mask/List/Panel_Base/Panel_Progress/Slider/Text").GetComponent<Text>();
        this.m_pBaseTypeImage = base.transform.Find("Panel/Mask/List/Panel_Base/Panel_Type/Image").GetComponent<Image>();
        this.m_pBaseTypePanel = base.transform.Find("Panel/Mask/List/Panel_Base/Panel_Type").gameObject;
        this.m_pBaseTypeText = base.transform.Find("Panel/Mask/List/Panel_Base/Panel_Type/Text").GetComponent<Text>();
        this.m_pBaseUserPanel = base.transform.Find("Panel/Mask/List/Panel_Base/Panel_User").gameObject;
        this.m_pBaseUserText = base.transform.Find("Panel/Mask/List/Panel_Base/Panel_User/Text").GetComponent<Text>();
        this.m_pHeroNameText = base.transform.Find("Panel/Mask/List/Panel_Hero/Panel_Hero/Text").GetComponent<Text>();
        this.m_pHeroPanel = base.transform.Find("Panel/Mask/List/Panel_Hero").gameObject;
        this.m_pTecPanel = base.transform.Find("Panel/Mask/List/Panel_Tec").gameObject;
        this.m_pTecSimpleVList = base.transform.Find("Panel/Mask/List/Panel_Tec").GetComponent<SimpleVList>();
        this.m_pTitleText = base.transform.Find("Panel/Mask/List/Panel_Title/Text").GetComponent<Text>();
        // Subscribed for the component's lifetime and removed in OnDestroy. NeedRefreshView reads
        // m_pRadarVO, so InitView must have run before the first change event arrives.
        RadarService.GetInstance.AddEventListener("ON_RADAR_INFO_CHANGE", new Action<TEvent>(this.NeedRefreshView));
    }

    private void NeedRefreshView(TEvent pEvent)
    {
        // The payload is RadarService's list of changed entries, not the full radar list, so an
        // event that does not mention this entry is ignored.
        List<DBRadarInfo> list = pEvent.data as List<DBRadarInfo>;
        DBRadarInfo pDBRadarInfo = list.Find((DBRadarInfo pInfo) => pInfo.inst_id == this.m_pRadarVO.pDBRadarInfo.inst_id);
        if (pDBRadarInfo != null)
        {
            // Type 0 is how RadarService marks an entry removed from the stored radar list, so the
            // panel closes itself instead of showing an entry that no longer exists.
            if (pDBRadarInfo.type == 0)
            {
                UnityEngine.Object.Destroy(base.gameObject);
            }
            else
            {
                // The entry is rebuilt from the new record, then the description is requested
                // again and the view is marked for refresh.
                this.m_pRadarVO = new RadarVO(pDBRadarInfo);
                this.m_bInvalidate = true;
                this.ReqRadarDesc();
            }
        }
    }

    private void OnDestroy()
    {
        // Stops the progress ticker so it does not keep writing to UI objects that are being
        // destroyed.
        if (this.m_pCoroutine != null)
        {
            base.StopCoroutine(this.m_pCoroutine);
            this.m_pCoroutine = null;
        }
        RadarService.GetInstance.RemoveEventListener("ON_RADAR_INFO_CHANGE", new Action<TEvent>(this.NeedRefreshView));
    }

    public void OnCloseBtnClick()
    {
        UnityEngine.Object.Destroy(base.gameObject);
    }

    public void OnGoToBtnClick()
    {
        // Null unless the last refresh found an army origin; see RefreshView.
        if (this.m_pFromPosition != null)
        {
            new MoveToTileCommand().excute(this.m_pFromPosition);
        }
    }

    private void OnGetRadarDescFail(TEvent pEvent)
    {
        // Both listeners are one-shot: whichever of success or failure arrives first removes both,
        // so each ReqRadarDesc call handles a single reply.
        RadarService.GetInstance.RemoveEventListener("ON_GET_RADAR_DESC_SUCCESS", new Action<TEvent>(this.OnGetRadarDescSuccess));
        RadarService.GetInstance.RemoveEventListener("ON_GET_RADAR_DESC_FAIL", new Action<TEvent>(this.OnGetRadarDescFail));
        // Shows an alert with the localized failure text. The panel stays open with whatever it
        // already shows.
        Alert.Show(null, LM.getText("Radar@Fail"), null, string.Empty);
    }

    private void OnGetRadarDescSuccess(TEvent pEvent)
    {
        RadarService.GetInstance.RemoveEventListener("ON_GET_RADAR_DESC_SUCCESS", new Action<TEvent>(this.OnGetRadarDescSuccess));
        RadarService.GetInstance.RemoveEventListener("ON_GET_RADAR_DESC_FAIL", new Action<TEvent>(this.OnGetRadarDescFail));
        // The reply carries no request id, so any description reply that arrives while subscribed
        // is attached to the current entry.
        this.m_pRadarVO.SetRadarDesc(pEvent.data as CmdRspRadarDesc);
        this.m_bInvalidate = true;
    }

    /// <summary>
    /// Updates once per second. When the entry loses its progress info, the coroutine stops itself
    /// and clears the handle, so RefreshView can start a new one later.
    /// </summary>
    private IEnumerator SetProgressSlider()
    {
        while (true)
        {
            if ((this.m_pRadarVO != null) && this.m_pRadarVO.HasProgressInfo)
            {
                this.m_pBaseProgressSlider.value = ProgressUpdateManager.getProgress(this.m_pRadarVO.pDBRadarInfo.progress_info);
                this.m_pBaseProgressText.text = DateUtil.getTimeStr(ProgressUpdateManager.getLeftTime(this.m_pRadarVO.pDBRadarInfo.progress_info));
            }
            else
            {
                base.StopCoroutine(this.m_pCoroutine);
                this.m_pCoroutine = null;
            }
            yield return new WaitForSeconds(1f);
        }
    }

    private void ReqRadarDesc()
    {
        // Listeners are added before the request is sent, so a reply cannot be dispatched before
        // this view is listening.
        RadarService.GetInstance.AddEventListener("ON_GET_RADAR_DESC_SUCCESS", new Action<TEvent>(this.OnGetRadarDescSuccess));
        RadarService.GetInstance.AddEventListener("ON_GET_RADAR_DESC_FAIL", new Action<TEvent>(this.OnGetRadarDescFail));
        RadarService.GetInstance.GetRadarDescInfo(this.m_pRadarVO.pDBRadarInfo.inst_id);
    }

    private void RefreshView()
    {
        this.m_bInvalidate = false;
        this.m_pFromPosition = null;
        // Every section below is gated on this level, which is the highest among radar-class
        // buildings. The thresholds are: 3 for type, 5 for user and origin, 7 for progress, 9 for
        // alliance, 11 for army, 15 for hero and 19 (0x13) for research.
        int radarLevel = RadarService.GetInstance.GetRadarLevel();
        this.m_pTitleText.text = this.m_pRadarVO.strTitle;
        // The research section needs level 19 or above and a non-empty research list. IDs with no
        // tech config are skipped, and each row holds the tech name and an empty second column.
        if (((radarLevel >= 0x13) && (this.m_pRadarVO.pRadarDesc != null)) && ((this.m_pRadarVO.pRadarDesc.research_buf != null) && (this.m_pRadarVO.pRadarDesc.research_buf.Count > 0)))
        {
            this.m_pTecPanel.SetActive(true);
            List<object> list = new List<object>();
            foreach (int num2 in this.m_pRadarVO.pRadarDesc.research_buf)
            {
                TecAdvancedVO tecAdvancedVOByID = TecConfProxy.instance.getTecAdvancedVOByID(num2);
                if (tecAdvancedVOByID != null)
                {
                    list.Add(new string[] { tecAdvancedVOByID.name, string.Empty });
                }
            }
            this.m_pTecSimpleVList.dataProvider = list;
        }
        else
        {
            this.m_pTecPanel.SetActive(false);
        }
        // The army section needs level 11 or above and at least one army entry; the detail shown
        // grows with level.
        if (((radarLevel >= 11) && (this.m_pRadarVO.pRadarDesc != null)) && (((this.m_pRadarVO.pRadarDesc.army_info != null) && (this.m_pRadarVO.pRadarDesc.army_info.army_desc != null)) && (this.m_pRadarVO.pRadarDesc.army_info.army_desc.Count > 0)))
        {
            // At levels 11–12, exactly one entry of soldier type 0 shows a single total row with a
            // vague count; for example, 2500 soldiers shows the com@many text. Any other army at
            // levels 11–12 falls through to the next branch.
            if ((radarLevel < 13) && ((this.m_pRadarVO.pRadarDesc.army_info.army_desc.Count == 1) && (this.m_pRadarVO.pRadarDesc.army_info.army_desc[0].soldier_type == 0)))
            {
                this.m_pArmyPanel.SetActive(true);
                List<object> list2 = new List<object>();
                list2.Add(new string[] { LM.getText("ReinforceTroopView@numLabel"), this.GetShowNumber(1, this.m_pRadarVO.pRadarDesc.army_info.army_desc[0].soldier_num) });
                this.m_pArmySimpleVList.dataProvider = list2;
            }
            else if (radarLevel < 15)
            {
                // Below level 15 there is one row per entry, labeled by the localized soldier-type
                // text, and counts are still vague.
                this.m_pArmyPanel.SetActive(true);
                List<object> list3 = new List<object>();
                foreach (ArmyDesc desc in this.m_pRadarVO.pRadarDesc.army_info.army_desc)
                {
                    list3.Add(new string[] { LM.getText("com@BattleUnitType" + desc.soldier_type), this.GetShowNumber(1, desc.soldier_num) });
                }
                this.m_pArmySimpleVList.dataProvider = list3;
            }
            else if (radarLevel < 0x11)
            {
                // At levels 15–16 (0x11 is 17), rows use the unit's configured name with vague
                // counts. Entries whose type has no unit config are skipped.
                this.m_pArmyPanel.SetActive(true);
                List<object> list4 = new List<object>();
                foreach (ArmyDesc desc2 in this.m_pRadarVO.pRadarDesc.army_info.army_desc)
                {
                    BattleUnitVO unitVOByID = BattleUnitProxy.instance.getUnitVOByID(desc2.soldier_type);
                    if (unitVOByID != null)
                    {
                        list4.Add(new string[] { unitVOByID.name, this.GetShowNumber(1, desc2.soldier_num) });
                    }
                }
                this.m_pArmySimpleVList.dataProvider = list4;
            }
            else
            {
                // At level 17 and above, rows show unit names with exact soldier counts.
                this.m_pArmyPanel.SetActive(true);
                List<object> list5 = new List<object>();
                foreach (ArmyDesc desc3 in this.m_pRadarVO.pRadarDesc.army_info.army_desc)
                {
                    BattleUnitVO vo3 = BattleUnitProxy.instance.getUnitVOByID(desc3.soldier_type);
                    if (vo3 != null)
                    {
                        list5.Add(new string[] { vo3.name, this.GetShowNumber(3, desc3.soldier_num) });
                    }
                }
                this.m_pArmySimpleVList.dataProvider = list5;
            }
        }
        else
        {
            this.m_pArmyPanel.SetActive(false);
        }
        // Levels 15–16 show the hero name alone. Level 17 and above appends " Lv." and the level,
        // and hides the panel when the hero level is 0.
        if (((radarLevel >= 15) && (radarLevel < 0x11)) && ((this.m_pRadarVO.pRadarDesc != null) && (this.m_pRadarVO.pRadarDesc.hero_name != string.Empty)))
        {
            this.m_pHeroPanel.SetActive(true);
            this.m_pHeroNameText.text = this.m_pRadarVO.pRadarDesc.hero_name;
        }
        else if (((radarLevel >= 0x11) && (this.m_pRadarVO.pRadarDesc != null)) && ((this.m_pRadarVO.pRadarDesc.hero_level != 0) && (this.m_pRadarVO.pRadarDesc.hero_name != string.Empty)))
        {
            this.m_pHeroPanel.SetActive(true);
            this.m_pHeroNameText.text = this.m_pRadarVO.pRadarDesc.hero_name + " Lv." + this.m_pRadarVO.pRadarDesc.hero_level;
        }
        else
        {
            this.m_pHeroPanel.SetActive(false);
        }
        if ((radarLevel >= 9) && (this.m_pRadarVO.pRadarDesc != null))
        {
            this.m_pBaseAlliancePanel.SetActive(true);
            // Both the alliance nick and the name must be non-empty to show "(nick) name";
            // otherwise the no-alliance text is shown.
            if ((this.m_pRadarVO.pRadarDesc.union_name != string.Empty) && (this.m_pRadarVO.pRadarDesc.union_nick != string.Empty))
            {
                LM.setText(this.m_pBaseAllianceText, "com@Alliance", "(" + this.m_pRadarVO.pRadarDesc.union_nick + ") " + this.m_pRadarVO.pRadarDesc.union_name);
            }
            else
            {
                LM.setText(this.m_pBaseAllianceText, "com@Alliance", LM.getText("com@NoAlliance"));
            }
        }
        else
        {
            this.m_pBaseAlliancePanel.SetActive(false);
        }
        // Any previous ticker is stopped first, so repeated refreshes never leave two coroutines
        // writing to the slider.
        if (this.m_pCoroutine != null)
        {
            base.StopCoroutine(this.m_pCoroutine);
            this.m_pCoroutine = null;
        }
        // Progress needs level 7 and progress info on the entry; unlike the other sections, it
        // does not depend on the description.
        if ((radarLevel >= 7) && this.m_pRadarVO.HasProgressInfo)
        {
            this.m_pBaseProgressPanel.SetActive(true);
            if (this.m_pCoroutine == null)
            {
                this.m_pCoroutine = base.StartCoroutine(this.SetProgressSlider());
            }
        }
        else
        {
            this.m_pBaseProgressPanel.SetActive(false);
        }
        if ((radarLevel >= 5) && (this.m_pRadarVO.pRadarDesc != null))
        {
            // The user and origin rows are controlled separately; each one hides itself when its
            // own field is empty.
            if (this.m_pRadarVO.pRadarDesc.user_name != string.Empty)
            {
                this.m_pBaseUserPanel.SetActive(true);
                LM.setText(this.m_pBaseUserText, "com@User", this.m_pRadarVO.pRadarDesc.user_name);
            }
            else
            {
                this.m_pBaseUserPanel.SetActive(false);
            }
            if (((this.m_pRadarVO.pRadarDesc.army_info != null) && (this.m_pRadarVO.pRadarDesc.army_info.show_info != null)) && (this.m_pRadarVO.pRadarDesc.army_info.show_info.from != null))
            {
                this.m_pBaseFromPanel.SetActive(true);
                this.m_pFromPosition = this.m_pRadarVO.pRadarDesc.army_info.show_info.from;
                LM.setText(this.m_pBaseFromText, "com@From", PositionUtil.getStr(this.m_pFromPosition));
            }
            else
            {
                this.m_pBaseFromPanel.SetActive(false);
            }
        }
        else
        {
            this.m_pBaseUserPanel.SetActive(false);
            this.m_pBaseFromPanel.SetActive(false);
        }
        // The type row needs level 3 and a description. Type values 1 to 5 pick a localized label
        // and a sprite; any other value shows the alert text and the unknown sprite.
        if ((radarLevel >= 3) && (this.m_pRadarVO.pRadarDesc != null))
        {
            this.m_pBaseTypePanel.SetActive(true);
            string text = string.Empty;
            switch (this.m_pRadarVO.pDBRadarInfo.type)
            {
                case 1:
                    text = LM.getText("com@ttack");
                    this.m_pBaseTypeImage.sprite = this.StrikesImage;
                    break;

                case 2:
                    text = LM.getText("AllianceReinforceView@title");
                    this.m_pBaseTypeImage.sprite = this.ArmyHelpImage;
                    break;

                case 3:
                    text = LM.getText("AllianceResourceHelpView@nameTxt");
                    this.m_pBaseTypeImage.sprite = this.ResourceHelpImage;
                    break;

                case 4:
                    text = LM.getText("com@mass");
                    this.m_pBaseTypeImage.sprite = this.MassImage;
                    break;

                case 5:
                    text = LM.getText("com@Conflict");
                    this.m_pBaseTypeImage.sprite = this.ConflictImage;
                    break;

                default:
                    text = LM.getText("RadarRender@Alert");
                    this.m_pBaseTypeImage.sprite = this.UnKnowImage;
                    break;
            }
            LM.setText(this.m_pBaseTypeText, "com@ArmyType", text);
        }
        else
        {
            this.m_pBaseTypePanel.SetActive(false);
        }
    }

    /// <summary>
    /// Formats a soldier count according to nType: 1 gives a vague bucket, 2 an approximate
    /// hundred, 3 the exact number, and any other value an empty string.
    /// </summary>
    private string GetShowNumber(int nType, int nNum)
    {
        string str = string.Empty;
        switch (nType)
        {
            case 1:
                // The buckets are 0–99, 100–999 (0x3e8 is 1000), 1000–9999 and 10000–99999
                // (0x186a0 is 100000). Negative counts and counts of 100000 or more both reach the
                // last text.
                if ((nNum >= 0) && (nNum < 100))
                {
                    return LM.getText("com@veryFew");
                }
                if ((nNum >= 100) && (nNum < 0x3e8))
                {
                    return LM.getText("com@few");
                }
                if ((nNum >= 0x3e8) && (nNum < 0x2710))
                {
                    return LM.getText("com@many");
                }
                if ((nNum >= 0x2710) && (nNum < 0x186a0))
                {
                    return LM.getText("com@soMany");
                }
                return LM.getText("com@seaMany");

            case 2:
            {
                // Integer division rounds down to whole hundreds with a floor of 100: 250 gives
                // 200, 50 gives 100, and 1999 gives 1900.
                int num2 = nNum / 100;
                if (num2 <= 0)
                {
                    num2 = 100;
                }
                else
                {
                    num2 *= 100;
                }
                return (LM.getText("com@about") + " " + num2);
            }
            case 3:
                return nNum.ToString();
        }
        return str;
    }

    private void Update()
    {
        // RefreshView runs at most once per frame, however many times the view was marked dirty.
        if (this.m_bInvalidate)
        {
            this.RefreshView();
        }
    }

    /// <summary>
    /// Dirty flag set by InitView, by a successful description reply and by change events, and
    /// consumed by Update.
    /// </summary>
    private bool m_bInvalidate;
    private GameObject m_pBaseUserPanel;
    private Text m_pBaseUserText;
    private GameObject m_pBaseAlliancePanel;
    private Text m_pBaseAllianceText;
    private GameObject m_pBaseFromPanel;
    private Text m_pBaseFromText;
    private GameObject m_pBaseTypePanel;
    private Text m_pBaseTypeText;
    private Image m_pBaseTypeImage;
    private GameObject m_pBaseProgressPanel;
    private Slider m_pBaseProgressSlider;
    private Text m_pBaseProgressText;
    /// <summary>
    /// Handle of the running progress ticker, or null. It is stopped by RefreshView, by the ticker
    /// itself and by OnDestroy.
    /// </summary>
    private Coroutine m_pCoroutine;
    private GameObject m_pHeroPanel;
    private Text m_pHeroNameText;
    private GameObject m_pArmyPanel;
    private SimpleVList m_pArmySimpleVList;
    private GameObject m_pTecPanel;
    private SimpleVList m_pTecSimpleVList;
}
