/*
 * Shows one mail report inside a scrolling panel: the mail header, a body built by filling
 * numbered placeholders from the mail's parameter list, and one of several report layouts chosen
 * by the mail's message ID. initView stores the mail, and setting data queues refreshView a moment
 * later. refreshView fills the shared header and calls one report builder, which toggles the
 * panels that Start caches and feeds rows into SimpleVList components. Mail-session and
 * mail-service events, plus an async player-name lookup, call back into the same view. Next and
 * previous buttons open a new view for the neighbouring mail and hand this one over to be closed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using data;


public class CommonReportView : MonoBehaviour
{

    #region prefab初始化变量
    /// <summary>
    /// Save-button sprites: CollectImage for a mail already saved, UnCollectImage otherwise;
    /// refreshView chooses between them.
    /// </summary>
    public Sprite CollectImage;
    public Sprite UnCollectImage;

    /// <summary>
    /// Panel references that Start finds under "mask/list"; the report builders show or hide them
    /// to form each layout, so none can be used before Start has run.
    /// </summary>
    private GameObject p1imgAndNamePanel;
    private GameObject p1titlePanel;
    private GameObject p1imgPanel;
    private GameObject resourcePanel;
    private GameObject battlePanel;
    private GameObject PrizeMaterialPanel;

    private Text p1titleText;
    private Image p1img;
    #endregion
    /// <summary>
    /// Copies of the five amounts from source_help_info, set only by resourceHelpSenderReport.
    /// </summary>
    private int source_1;
    private int source_2;
    private int source_3;
    private int source_4;
    private int source_5;

    /// <summary>
    /// Names from the user-info reply; reciveUSIList pairs them by index with
    /// reinforcePlayerValueList.
    /// </summary>
    private List<string> userNameList = new List<string>();
    /// <summary>
    /// Display strings for each reinforcing player's troop total, added by spyReport in the same
    /// order as the user IDs it requests.
    /// </summary>
    private List<string> reinforcePlayerValueList = new List<string>();

    private Button saveBtn;

    /// <summary>
    /// Report images for the image panel; spySprite is used by spyReport.
    /// </summary>
    public Sprite spySprite;
    public Sprite bespySprite;
    public Sprite rallySprite;
    public Sprite berallySprite;
    public Sprite gatherSprite;

    /// <summary>
    /// Loads the report prefab from Resources, instantiates it and returns its CommonReportView;
    /// callers then call initView.
    /// </summary>
    public static CommonReportView create(){

        GameObject prefab = Resources.Load<GameObject>("ui/mail/CommonReportView");

        GameObject view = Instantiate(prefab) as GameObject;
        return view.GetComponent<CommonReportView>();
    }
    /// <summary>
    /// pre is stored on the PreView component as the view to return to, and close is a view that
    /// LateUpdate destroys once this view is running.
    /// </summary>
    public void initView(MailVO mVO, MailDesc md, GameObject pre = null, GameObject close = null)
    {
        transform.GetComponent<PreView>().preView = pre;
        mailVO = mVO;
        // A mail with a missile fight position is shown by MissileReportView instead; this view is
        // passed as that view's close object and destroyed here.
        if (md.missile_fight_result != null && md.missile_fight_result.fight_pos != null)
        {
            MissileReportView.create().initView(mailVO, md, pre, this.gameObject);
            // Destroy only takes effect at the end of the frame, so the assignments below still
            // run on this object.
            UnityEngine.Object.Destroy(gameObject);
        }
        // Assigning through the data property schedules refreshView instead of drawing at once.
        data = md;
        closeObj = close;
    }
    /// <summary>
    /// The view waiting to be closed; cleared after one Destroy call so it is destroyed only once.
    /// </summary>
    GameObject closeObj;
    /// <summary>
    /// Once this view exists, the previous view is destroyed 0.085 seconds later, so the new screen
    /// is up before the old one goes.
    /// </summary>
    void LateUpdate()
    {
        //彻底清除界面
        if (closeObj != null)
        {
            UnityEngine.Object.Destroy(closeObj,0.085f);
            closeObj = null;
        }
    }
    MailVO _mailVO;
    MailVO mailVO
    {
        get
        {
            return _mailVO;
        }
        set
        {
            _mailVO = value;
        }
    }
    MailDesc _data;
    /// <summary>
    /// The mail description behind every report builder; most of its sub-objects are read without
    /// null checks.
    /// </summary>
    MailDesc data
    {
        get
        {
            return _data;
        }
        set
        {
            _data = value;
            // Cancelling first means several assignments in quick succession lead to a single
            // refreshView 0.015 seconds after the last one.
            CancelInvoke("refreshView");
            Invoke("refreshView", 0.015f);
        }
    }
    /// <summary>
    /// Caches panels and widgets by hierarchy path; these paths must match the CommonReportView
    /// prefab or Find returns null and the calls after it throw.
    /// </summary>
    void Start()
    {
        p1imgAndNamePanel = transform.Find("mask/list/imgContentPanel/imgAndNamePanel").gameObject;
        p1titlePanel = transform.Find("mask/list/imgContentPanel/titlePanel").gameObject;
        p1imgPanel = transform.Find("mask/list/imgContentPanel/imgPanel").gameObject;
        resourcePanel = transform.Find("mask/list/resourcePanel").gameObject;
        battlePanel = transform.Find("mask/list/battlePanel").gameObject;
        PrizeMaterialPanel = transform.Find("mask/list/PrizeMaterialPanel").gameObject;

        p1titleText = this.GetTUI<Text>("mask/list/imgContentPanel/titlePanel/Text");
        p1img = this.GetTUI<Image>("mask/list/imgContentPanel/imgPanel/Image");
        saveBtn = transform.Find("titlePanel/saveBtn").GetComponent<Button>();
        // Any mail-session change redraws this view through OnSessionChange; OnDestroy removes the
        // listener.
        TInstanceWithEventDispatcher<MailSession>.GetInstance.AddEventListener("ON_SESSION_CHANGE", OnSessionChange);
    }
    /// <summary>
    /// Redraws the whole view from mailVO and data: shared header, navigation state, body text,
    /// then exactly one report layout chosen by nMessageID.
    /// </summary>
    void refreshView()
    {
        
        // Opening an unread mail marks it read locally, which may itself raise a session change
        // and queue another refresh.
        if (!mailVO.bIsReaded)
        {
            TInstanceWithEventDispatcher<MailSession>.GetInstance.ReadMailLocal(mailVO);
        }

        this.GetTUI<Text>("titlePanel/timeTxt").text = mailVO.strDate;
        this.GetTUI<Text>("titlePanel/Text_1").text = mailVO.strFromName;
        this.GetTUI<Text>("titlePanel/Text_2").text = mailVO.strTitle;
        // A saved mail shows CollectImage and its save button is disabled.
        if (mailVO.bIsSaved)
        {
            saveBtn.GetComponent<Image>().sprite = CollectImage;
            saveBtn.interactable = false;
        }
        else
        {
            saveBtn.GetComponent<Image>().sprite = UnCollectImage;
        }
        // Mail indexes run from 1 to nLoadCount; "up" is enabled above 1 and "down" below the
        // loaded count, for example index 1 of 10 enables only down.
        if (mailVO.nIndex > 1)
        {
            this.GetTUI<Button>("ViewTopUI/Button_Up").interactable = true;
        }
        else
        {
            this.GetTUI<Button>("ViewTopUI/Button_Up").interactable = false;
        }
        if (mailVO.nIndex < TInstanceWithEventDispatcher<MailSession>.GetInstance.nLoadCount)
        {
            this.GetTUI<Button>("ViewTopUI/Button_Down").interactable = true;
        }
        else
        {
            this.GetTUI<Button>("ViewTopUI/Button_Down").interactable = false;
        }

        // Shows the position, for example "3/10" for the third of ten loaded mails.
        this.GetTUI<Text>("ViewTopUI/nameTxt").text = mailVO.nIndex + "/" + TInstanceWithEventDispatcher<MailSession>.GetInstance.nLoadCount;

        // Fills placeholders such as "#0#" and "#1#" with pParamList entries; with params
        // ["Ann","Keep"], "#0# scouted your #1#" becomes "Ann scouted your Keep".
        string strTitle = mailVO.pMessageVO.strTitle;
        int indexOfHash = strTitle.IndexOf('#');
        while (indexOfHash != -1)
        {
            // A '#' that does not start a complete placeholder is skipped.
            if (!MailVO.IsPlaceholderAt(strTitle, indexOfHash))
            {
                indexOfHash = strTitle.IndexOf('#', indexOfHash + 1);
                continue;
            }
            // Only the single character after '#' is read as the index, so indexes go from 0 to 9.
            int paramInd = int.Parse(System.Text.Encoding.ASCII.GetString(new byte[] { (byte)strTitle[indexOfHash + 1] }));
            // An index past the end of pParamList stops all substitution, leaving that placeholder
            // and any later ones as they are.
            if (mailVO.pParamList.Count - 1 < paramInd)
            {
                break;
            }
            // String.Replace swaps every copy of this placeholder at once, so the search then
            // restarts from the start of the changed string.
            strTitle = strTitle.Replace("#" + paramInd + "#", mailVO.pParamList[paramInd]);
            indexOfHash = strTitle.IndexOf('#');
        }
        this.GetTUI<Text>("mask/list/imgContentPanel/txtPanel/Text").text = LM.Replace(strTitle);

        // Every branch ends with break, so the body runs once and only nMessageID decides the
        // layout; i is never read.
        for (int i = 42; i >= 21; i--)
        {
            if (mailVO.nMessageID == 21)
            {
                beSpyReport();
                break;
            }
            else if (mailVO.nMessageID == 22){
                spyReport();
                break;
            }
            else if (mailVO.nMessageID > 22 && mailVO.nMessageID < 26)
            {        
                // IDs 23 to 26 fill no report panels; only the shared header and body text above
                // are shown.
                break;
            }
            else if (mailVO.nMessageID == 26)
            { 
                break;
            }
            else if (mailVO.nMessageID == 27)
            {
                rallyReport();
                break;
            }
            else if (mailVO.nMessageID > 27 && mailVO.nMessageID < 32)
            {
                resourceHelpSenderReport();
                break;
            }
            else if (mailVO.nMessageID > 31 && mailVO.nMessageID < 42)
            {
                activityReport();
                break;
            }
            else if (mailVO.nMessageID == 42)
            {
                gatherReport();
                break;
            }
            else 
            {
                // Any ID not matched above, including ones below 21 or above 42, uses the
                // getOutOfAL layout.
                getOutOfAL();
                break;
            }          
        }
    }
    /// <summary>
    /// Layout for a mail reporting that the player was scouted: title and image panel only, with
    /// the description as the title.
    /// </summary>
    void beSpyReport()
    {
        p1imgAndNamePanel.SetActive(false);
        p1titlePanel.SetActive(true);
        p1imgPanel.SetActive(true);
        resourcePanel.SetActive(false);
        battlePanel.SetActive(false);
        PrizeMaterialPanel.SetActive(false);

        LM.setText(p1titleText, mailVO.pMessageVO.strDesc);
        p1img.sprite = TResources.loadSprite("icon/report/3_2", "png");

    }

    /// <summary>
    /// Text-only layout: fills title, description and info strings from the parameters and turns
    /// off every panel except the title panel.
    /// </summary>
    void getOutOfAL()
    {
        p1imgAndNamePanel.SetActive(false);
        p1titlePanel.SetActive(true);
        p1imgPanel.SetActive(false);
        resourcePanel.SetActive(false);
        battlePanel.SetActive(false);
        PrizeMaterialPanel.SetActive(false);
        // Same placeholder filling as in refreshView.
        string strTitle = mailVO.pMessageVO.strTitle;
        int indexOfHash = strTitle.IndexOf('#');
        while (indexOfHash != -1)
        {
            // A '#' that does not start a complete placeholder is skipped.
            if (!MailVO.IsPlaceholderAt(strTitle, indexOfHash))
            {
                indexOfHash = strTitle.IndexOf('#', indexOfHash + 1);
                continue;
            }
            int paramInd = int.Parse(System.Text.Encoding.ASCII.GetString(new byte[] { (byte)strTitle[indexOfHash + 1] }));
            if (mailVO.pParamList.Count - 1 < paramInd)
            {
                break;
            }
            strTitle = strTitle.Replace("#" + paramInd + "#", mailVO.pParamList[1]);
            indexOfHash = strTitle.IndexOf('#');
        }

        // The resolved title goes to both the header text and the inner title text.
        string titleTxt = LM.Replace(strTitle);

        this.GetTUI<Text>("titlePanel/Text_2").text = titleTxt;

        this.GetTUI<Text>("mask/list/imgContentPanel/titlePanel/Text").text = titleTxt;

        // The description is filled with the parameter whose index matches each placeholder.
        string strDesc = mailVO.pMessageVO.strDesc;
        int indexOfHashDesc = strDesc.IndexOf('#');
        while (indexOfHashDesc != -1)
        {
            // A '#' that does not start a complete placeholder is skipped.
            if (!MailVO.IsPlaceholderAt(strDesc, indexOfHashDesc))
            {
                indexOfHashDesc = strDesc.IndexOf('#', indexOfHashDesc + 1);
                continue;
            }
            int paramInd = int.Parse(System.Text.Encoding.ASCII.GetString(new byte[] { (byte)strDesc[indexOfHashDesc + 1] }));
            if (mailVO.pParamList.Count - 1 < paramInd)
            {
                break;
            }
            strDesc = strDesc.Replace("#" + paramInd + "#", mailVO.pParamList[paramInd]);
            indexOfHashDesc = strDesc.IndexOf('#');
        }

        string descTxt = LM.Replace(strDesc);

        
        // Replaces the inner title text set above, so the inner title panel shows the description
        // while the header keeps the title.
        this.GetTUI<Text>("mask/list/imgContentPanel/titlePanel/Text").text = descTxt;

        //info content
        string strInfo = mailVO.pMessageVO.strInfo;
        int indexOfHashInfo = strInfo.IndexOf('#');
        while (indexOfHashInfo != -1)
        {
            // A '#' that does not start a complete placeholder is skipped.
            if (!MailVO.IsPlaceholderAt(strInfo, indexOfHashInfo))
            {
                indexOfHashInfo = strInfo.IndexOf('#', indexOfHashInfo + 1);
                continue;
            }
            int paramInd = int.Parse(System.Text.Encoding.ASCII.GetString(new byte[] { (byte)strInfo[indexOfHashInfo + 1] }));
            if (mailVO.pParamList.Count - 1 < paramInd)
            {
                break;
            }
            strInfo = strInfo.Replace("#" + paramInd + "#", mailVO.pParamList[paramInd]);
            indexOfHashInfo = strInfo.IndexOf('#');
        }

        // The filled info string replaces the body text refreshView wrote.
        string infoTxt = LM.Replace(strInfo);


        transform.Find("mask/list/imgContentPanel/txtPanel/Text").GetComponent<Text>().text = infoTxt;
    }

    /// <summary>
    /// Layout for a successful scout: fills up to eight sections (resources, hero, traps, defending
    /// troops, reinforcing troops, reinforcing players, rally troops, buildings, buffs) from
    /// data.scout_info, showing a section only when its count or list is positive.
    /// </summary>
    void spyReport()
    {
        p1imgAndNamePanel.SetActive(false);
        p1titlePanel.SetActive(true);
        p1imgPanel.SetActive(true);
        resourcePanel.SetActive(true);
        battlePanel.SetActive(true);
        PrizeMaterialPanel.SetActive(false);
        transform.Find("mask/list/imgContentPanel/imgPanel/Image").GetComponent<Image>().sprite = spySprite;
        // Resources are listed only when scout_info.type is 1; otherwise the resource panel is
        // hidden.
        List<System.Array> resourceList = getResourceRenderList();
        if (data.scout_info.type == 1)
        {
            SimpleVList resourceVlist = transform.Find("mask/list/resourcePanel").GetComponent<SimpleVList>();
            resourceVlist.dataProvider = DataProviderUtil.getDataProvier(resourceList);
        }
        else
        {
            transform.Find("mask/list/resourcePanel").gameObject.SetActive(false);
        }
        // Hero section: the name gets a level suffix only when hero_level is above 0, and a unit
        // name row appears only when army_type is above 0.
        if (data.scout_info.hero_info.has_hero == 1)
        {
            transform.Find("mask/list/battlePanel/heroPanel").gameObject.SetActive(true);
            string heroName = data.scout_info.hero_info.hero_level <= 0 ? 
                    data.scout_info.hero_info.hero_name : data.scout_info.hero_info.hero_name + "(" + LM.getText("com@buildLv", data.scout_info.hero_info.hero_level) + ")";
            string str_heroname = data.scout_info.hero_info.has_hero != 1 ? LM.getText("com@none") : heroName;
            this.GetTUI<Text>("mask/list/battlePanel/heroPanel/title/rightTxt").text = str_heroname;

            if (data.scout_info.hero_info.army_type > 0)
            {
                transform.Find("mask/list/battlePanel/heroPanel/buLvRender").gameObject.SetActive(true);
                this.GetTUI<Text>("mask/list/battlePanel/heroPanel/buLvRender/levelTxt").text = BattleUnitProxy.instance.getUnitVOByID(data.scout_info.hero_info.army_type).name;
            }
            else
            {
                transform.Find("mask/list/battlePanel/heroPanel/buLvRender").gameObject.SetActive(false);
            }
        }
        else
        {
            transform.Find("mask/list/battlePanel/heroPanel").gameObject.SetActive(false);
        }
        // The section total is always shown, while rows are built only when a detail list exists,
        // so a total with no list leaves the list's old contents.
        if (data.scout_info.defence_info.total > 0)
        {
            transform.Find("mask/list/battlePanel/trapList").gameObject.SetActive(true);
            this.GetTUI<Text>("mask/list/battlePanel/trapList/title/rightTxt").text = getShowNumber(data.scout_info.defence_info.dis_type, (int)data.scout_info.defence_info.total);
            // Each trap row is [unit name, amount]; amounts of 0 or less show as an empty string.
            if (data.scout_info.defence_info.defence_info != null && data.scout_info.defence_info.defence_info.Count > 0)
            {
                List<System.Array> rowList = new List<System.Array>();
                for (int i = 0; i < data.scout_info.defence_info.defence_info.Count; i++)
                {
                    string strTrapName = BattleUnitProxy.instance.getUnitVOByID(data.scout_info.defence_info.defence_info[i].id).name;
                    string strNum = data.scout_info.defence_info.defence_info[i].num <= 0 ? string.Empty : getShowNumber(data.scout_info.defence_info.dis_type, data.scout_info.defence_info.defence_info[i].num);

                    rowList.Add(new string[] { strTrapName, strNum });
                }
                SimpleVList trapListSvl = transform.Find("mask/list/battlePanel/trapList").GetComponent<SimpleVList>();
                trapListSvl.dataProvider = DataProviderUtil.getDataProvier(rowList);
            }
        }
        else
        {
            transform.Find("mask/list/battlePanel/trapList").gameObject.SetActive(false);
        }
        // Defending-troop rows are named by a localized troop-type key when army_type is above 0,
        // otherwise by the soldier unit's name.
        if (data.scout_info.army_info.total > 0)
        {
            transform.Find("mask/list/battlePanel/defenseTroopList").gameObject.SetActive(true);
            this.GetTUI<Text>("mask/list/battlePanel/defenseTroopList/title/rightTxt").text = getShowNumber(data.scout_info.army_info.dis_type, (int)data.scout_info.army_info.total);
            if (data.scout_info.army_info.army_info != null && data.scout_info.army_info.army_info.Count > 0)
            {
                List<System.Array> rowList = new List<System.Array>();
                for (int i = 0; i < data.scout_info.army_info.army_info.Count; i++)
                {
                    string strTroopName = string.Empty;
                    if (data.scout_info.army_info.army_info[i].army_type > 0)
                    {
                        strTroopName = LM.getText("com@BattleUnitType" + data.scout_info.army_info.army_info[i].army_type);

                    }
                    else
                    { 
                        strTroopName = BattleUnitProxy.instance.getUnitVOByID(data.scout_info.army_info.army_info[i].army_desc.soldier_type).name;
                    }
                    string strNum = data.scout_info.army_info.army_info[i].army_desc.soldier_num <= 0 ? string.Empty : getShowNumber(data.scout_info.army_info.dis_type, data.scout_info.army_info.army_info[i].army_desc.soldier_num);

                    rowList.Add(new string[] { strTroopName, strNum });
                }
                SimpleVList defenseTroopListSvl = transform.Find("mask/list/battlePanel/defenseTroopList").GetComponent<SimpleVList>();
                defenseTroopListSvl.dataProvider = DataProviderUtil.getDataProvier(rowList);
            }
        }
        else
        {
            transform.Find("mask/list/battlePanel/defenseTroopList").gameObject.SetActive(false);
        }
        // Reinforcing troops from every reinforcing player go into one row list; each entry must
        // have at least one army_info, since army_info[0] is read.
        if (data.scout_info.user_info.total > 0)
        {
            transform.Find("mask/list/battlePanel/reinforceTroopList").gameObject.SetActive(true);
            this.GetTUI<Text>("mask/list/battlePanel/reinforceTroopList/title/rightTxt").text = getShowNumber(data.scout_info.user_info.dis_type, (int)data.scout_info.user_info.total);

            List<System.Array> rowList = new List<System.Array>();

            if (data.scout_info.user_info.rein_army_info != null && data.scout_info.user_info.rein_army_info.Count > 0)
            {
                for (int i = 0; i < data.scout_info.user_info.rein_army_info.Count; i++)
                {
                    string strTroopName = string.Empty;
                    string strNum = string.Empty;
                    // The first army's army_type decides naming for all of that player's armies:
                    // type key when above 0, soldier unit name otherwise.
                    if (data.scout_info.user_info.rein_army_info[i].army_info[0].army_type > 0)
                    {
                        for (int z = 0; z < data.scout_info.user_info.rein_army_info[i].army_info.Count; z++)
                        {
                            strTroopName = LM.getText("com@BattleUnitType" + data.scout_info.user_info.rein_army_info[i].army_info[z].army_type);

                            strNum = data.scout_info.user_info.rein_army_info[i].army_info[z].army_desc.soldier_num <= 0 ? string.Empty : getShowNumber(data.scout_info.user_info.dis_type, data.scout_info.user_info.rein_army_info[i].army_info[z].army_desc.soldier_num);
                            rowList.Add(new string[] { strTroopName, strNum });
                        }
                    }
                    else
                    {
                        for (int z = 0; z < data.scout_info.user_info.rein_army_info[i].army_info.Count; z++)
                        {
                            strTroopName = BattleUnitProxy.instance.getUnitVOByID(data.scout_info.user_info.rein_army_info[i].army_info[z].army_desc.soldier_type).name;
                            strNum = data.scout_info.user_info.rein_army_info[i].army_info[z].army_desc.soldier_num <= 0 ? string.Empty : getShowNumber(data.scout_info.user_info.dis_type, data.scout_info.user_info.rein_army_info[i].army_info[z].army_desc.soldier_num);

                            rowList.Add(new string[] { strTroopName, strNum });
                        }
                    }
                }
            }
            SimpleVList reinforceTroopListSvl = transform.Find("mask/list/battlePanel/reinforceTroopList").GetComponent<SimpleVList>();
            reinforceTroopListSvl.dataProvider = DataProviderUtil.getDataProvier(rowList);
        }
        else
        {
            transform.Find("mask/list/battlePanel/reinforceTroopList").gameObject.SetActive(false);
        }
        // Reinforcing players are shown in two steps: totals are computed here, and names arrive
        // later through the user-info reply.
        if (data.scout_info.user_info.total > 0)
        {
            transform.Find("mask/list/battlePanel/reinforcePlayerList").gameObject.SetActive(true);
            this.GetTUI<Text>("mask/list/battlePanel/reinforcePlayerList/title/rightTxt").text = getShowNumber(data.scout_info.user_info.dis_type, (int)data.scout_info.user_info.total);//show total_num
            if (data.scout_info.user_info.rein_army_info != null && data.scout_info.user_info.rein_army_info.Count > 0)
            {
                // User IDs and total strings are gathered in the same order so reciveUSIList can
                // pair them by index.
                List<int> userIDs = new List<int>();
                for (int i = 0; i < data.scout_info.user_info.rein_army_info.Count; i++)
                {
                    userIDs.Add(data.scout_info.user_info.rein_army_info[i].user_id);
                }
                for (int i = 0; i < data.scout_info.user_info.rein_army_info.Count; i++)
                {
                    string strArmyTotal = string.Empty;
                    strArmyTotal = data.scout_info.user_info.rein_army_info[i].army_total <= 0 ? string.Empty : getShowNumber(data.scout_info.user_info.dis_type, data.scout_info.user_info.rein_army_info[i].army_total);
                    reinforcePlayerValueList.Add(strArmyTotal);
                }
                // The returned transaction index is kept in _transDex so reciveUSIList can ignore
                // replies to other requests.
                AllianceCreateAndJoinService.instance.addEventListener("ON_GET_USER_SIMPLE_INFO", reciveUSIList);
                this._transDex = AllianceCreateAndJoinService.instance.reqUserSimpleInfo(userIDs);
            }
        }
        else
        {
            transform.Find("mask/list/battlePanel/reinforcePlayerList").gameObject.SetActive(false);
        }
        // Rally troops use the same per-player naming rule as the reinforcing troops above.
        if (data.scout_info.coll_army_info.total > 0)
        {
            transform.Find("mask/list/battlePanel/rallyList").gameObject.SetActive(true);
            this.GetTUI<Text>("mask/list/battlePanel/rallyList/title/rightTxt").text = getShowNumber(data.scout_info.coll_army_info.dis_type, (int)data.scout_info.coll_army_info.total);
            if (data.scout_info.coll_army_info.rein_army_info != null && data.scout_info.coll_army_info.rein_army_info.Count > 0)
            {
                List<System.Array> rowList = new List<System.Array>();
                for (int i = 0; i < data.scout_info.coll_army_info.rein_army_info.Count; i++)
                {
                    string strTroopName = string.Empty;
                    string strNum = string.Empty;

                    if (data.scout_info.coll_army_info.rein_army_info[i].army_info[0].army_type > 0)
                    {
                        for (int z = 0; z < data.scout_info.coll_army_info.rein_army_info[i].army_info.Count; z++)
                        {
                            strTroopName = LM.getText("com@BattleUnitType" + data.scout_info.coll_army_info.rein_army_info[i].army_info[z].army_type);

                            strNum = data.scout_info.coll_army_info.rein_army_info[i].army_info[z].army_desc.soldier_num <= 0 ? string.Empty : getShowNumber(data.scout_info.coll_army_info.dis_type, data.scout_info.coll_army_info.rein_army_info[i].army_info[z].army_desc.soldier_num);
                            rowList.Add(new string[] { strTroopName, strNum });
                        }
                    }
                    else
                    {
                        for (int z = 0; z < data.scout_info.coll_army_info.rein_army_info[i].army_info.Count; z++)
                        {
                            strTroopName = BattleUnitProxy.instance.getUnitVOByID(data.scout_info.coll_army_info.rein_army_info[i].army_info[z].army_desc.soldier_type).name;
                            strNum = data.scout_info.coll_army_info.rein_army_info[i].army_info[z].army_desc.soldier_num <= 0 ? string.Empty : getShowNumber(data.scout_info.coll_army_info.dis_type, data.scout_info.coll_army_info.rein_army_info[i].army_info[z].army_desc.soldier_num);
                            rowList.Add(new string[] { strTroopName, strNum });
                        }
                    }
                }
                SimpleVList rallyListSvl = transform.Find("mask/list/battlePanel/rallyList").GetComponent<SimpleVList>();
                rallyListSvl.dataProvider = DataProviderUtil.getDataProvier(rowList);
            }
        }
        else
        {
            transform.Find("mask/list/battlePanel/rallyList").gameObject.SetActive(false);
        }
        // Building rows have a name and an empty second column; the section title shows no count.
        if (data.scout_info.building_info != null && data.scout_info.building_info.build_type.Count > 0)
        {
            transform.Find("mask/list/battlePanel/buildingList").gameObject.SetActive(true);
            this.GetTUI<Text>("mask/list/battlePanel/buildingList/title/rightTxt").text = string.Empty;
            if (data.scout_info.building_info.build_type != null && data.scout_info.building_info.build_type.Count > 0)
            {
                List<System.Array> rowList = new List<System.Array>();
                for (int i = 0; i < data.scout_info.building_info.build_type.Count; i++)
                {
                    string buildName = BuildConfProxy.instance.getBuildAdvancedVOByID(data.scout_info.building_info.build_type[i]).name;
                    string desTxt = string.Empty;
                    rowList.Add(new string[] { buildName, desTxt });
                }
                SimpleVList buildingListSvl = transform.Find("mask/list/battlePanel/buildingList").GetComponent<SimpleVList>();
                buildingListSvl.dataProvider = DataProviderUtil.getDataProvier(rowList);
            }
        }
        else
        {
            transform.Find("mask/list/battlePanel/buildingList").gameObject.SetActive(false);
        }
        if (data.scout_info.func_info != null && data.scout_info.func_info.Count > 0)
        {
            transform.Find("mask/list/battlePanel/buffList").gameObject.SetActive(true);
            this.GetTUI<Text>("mask/list/battlePanel/buffList/title/rightTxt").text = string.Empty;

            if (data.scout_info.func_info != null && data.scout_info.func_info.Count > 0)
            {

                List<System.Array> rowList = new List<System.Array>();
                for (int i = 0; i < data.scout_info.func_info.Count; i++)
                {
                    // Entries with func_id 0 or less are skipped, so the buff list can have fewer
                    // rows than func_info.
                    if (data.scout_info.func_info[i].func_id <= 0)
                        continue;
                    FucDescVO fVO = new FucDescVO();
                    fVO = FucDescConf.instance.getFucDescVOByID(data.scout_info.func_info[i].func_id);
                    string strBuffName = fVO.GetReplaceDesc(0, data.scout_info.func_info[i].param, true);
                    string desTxt = string.Empty;
                    rowList.Add(new string[] { strBuffName, desTxt });
                }
                SimpleVList buffListSvl = transform.Find("mask/list/battlePanel/buffList").GetComponent<SimpleVList>();
                buffListSvl.dataProvider = DataProviderUtil.getDataProvier(rowList);

            }
        }
        else
        {
            transform.Find("mask/list/battlePanel/buffList").gameObject.SetActive(false);
        }

        // The inner title always shows the scout-success text.
        LM.setText(p1titleText, "com@spyonSuccess");
    }

    void fightMonsterReport()
    {

    }

    /// <summary>
    /// Rally layout: only the title panel stays visible; it sets the image and the prize header
    /// text, though both panels are hidden here.
    /// </summary>
    void rallyReport()
    {
        p1imgAndNamePanel.SetActive(false);
        p1titlePanel.SetActive(true);
        p1imgPanel.SetActive(false);
        resourcePanel.SetActive(false);
        battlePanel.SetActive(false);
        PrizeMaterialPanel.SetActive(false);
        p1img.sprite = TResources.loadSprite("icon/report/6", "jpg");
        LM.setText(this.GetTUI<Text>("mask/list/PrizeMaterialPanel/title/leftTxt"), "com@troopMass");
    }

    /// <summary>
    /// Resource-help layout: lists each of the five resource slots that has a positive amount and
    /// hides the inner title panel.
    /// </summary>
    void resourceHelpSenderReport()
    {
        p1imgAndNamePanel.SetActive(false);
        p1titlePanel.SetActive(true);
        p1imgPanel.SetActive(false);
        resourcePanel.SetActive(true);
        battlePanel.SetActive(false);
        PrizeMaterialPanel.SetActive(false);
        transform.Find("mask/list/imgContentPanel/titlePanel").gameObject.SetActive(false);
        // With no help info the resource panel is hidden and nothing else is filled.
        if (data.source_help_info == null)
        {
            resourcePanel.SetActive(false);
            return;
        }
        source_1 = data.source_help_info.source1;
        source_2 = data.source_help_info.source2;
        source_3 = data.source_help_info.source3;
        source_4 = data.source_help_info.source4;
        source_5 = data.source_help_info.source5;
        // A sum of 0 or less hides the resource panel instead of showing an empty list.
        if ((source_1 + source_2 + source_3 + source_4 + source_5) > 0)
        {
            List<System.Array> rowList = new List<System.Array>();
            // Rows are [slot number, amount] for positive amounts only; {0,500,0,0,20} gives
            // ("2","500") and ("5","20").
            int[] sources = new int[] { source_1, source_2, source_3, source_4, source_5 };
            for (int i = 0; i < 5; i++)
            {
                if (sources[i] > 0)
                {
                    rowList.Add(new string[] { (i + 1).ToString(), sources[i].ToString()});
                }
            }
            SimpleVList resourceListSvl = transform.Find("mask/list/resourcePanel").GetComponent<SimpleVList>();
            resourceListSvl.dataProvider = DataProviderUtil.getDataProvier(rowList);
        }
        else
        {
            resourcePanel.SetActive(false);
        }

    }

    /// <summary>
    /// Event and activity layout: fills the info text, sets the prize header, and lists either one
    /// alliance gift or an event gift's items, both chosen by pParamList[1].
    /// </summary>
    void activityReport()
    {
        resourcePanel.SetActive(false);
        battlePanel.SetActive(false);
        p1titlePanel.SetActive(false);
        p1imgPanel.SetActive(false);
        PrizeMaterialPanel.SetActive(true);
        transform.Find("mask/list/PrizeMaterialPanel/NoMaterials").gameObject.SetActive(false);
        string strInfo = mailVO.pMessageVO.strInfo;
        string rankText = string.Empty;
        int indexOfHash = strInfo.IndexOf('#');
        while (indexOfHash != -1)
        {
            // A '#' that does not start a complete placeholder is skipped.
            if (!MailVO.IsPlaceholderAt(strInfo, indexOfHash))
            {
                indexOfHash = strInfo.IndexOf('#', indexOfHash + 1);
                continue;
            }
            int paramInd = int.Parse(System.Text.Encoding.ASCII.GetString(new byte[] { (byte)strInfo[indexOfHash + 1] }));
            if (mailVO.pParamList.Count - 1 < paramInd)
            {
                break;
            }
            strInfo = strInfo.Replace("#" + paramInd + "#", mailVO.pParamList[paramInd]);
            // rankText ends up holding the last parameter substituted. When it is non-empty, the
            // prize header uses it as the rank text.
            rankText = mailVO.pParamList[paramInd];
            indexOfHash = strInfo.IndexOf('#');
        }

        this.GetTUI<Text>("mask/list/imgContentPanel/txtPanel/Text").text = LM.Replace(strInfo);

        // A filled rank gives the rank header; with no substitution the generic awards header is
        // used.
        if (rankText != string.Empty)
        {
            LM.setText(transform.Find("mask/list/PrizeMaterialPanel/title/leftTxt").GetComponent<Text>(), "RankAwardRender@Text_Title", rankText);
        }
        else
        {
            LM.setText(transform.Find("mask/list/PrizeMaterialPanel/title/leftTxt").GetComponent<Text>(), "com@awards");
        }

        SimpleVList activitySimpleVList = transform.Find("mask/list/PrizeMaterialPanel").GetComponent<SimpleVList>();
        // Message IDs 34, 36, 39 and 41 give an alliance gift, shown as one row [icon, name, "1"];
        // other IDs from 32 to 41 read an event gift.
        switch (mailVO.nMessageID)
        {
            case 39:
            case 41:
            case 34:
            case 36:
                List<System.Array> giftDataList = new List<System.Array>();
                int giftID = int.Parse(mailVO.pParamList[1]);
                AllianceGiftVO giftVO = AllianceGiftConfProxy.GetInstance.GetAllianceGiftVOByID(giftID);
                
                string[] giftRow = new string[] { giftVO.strIcon, giftVO.strName, (1).ToString()};
                giftDataList.Add(giftRow);
                activitySimpleVList.dataProvider = DataProviderUtil.getDataProvier(giftDataList);
                break;
            default:
                // Each item string has the form "id_count"; "1001_5" becomes an item award with id
                // 1001 and param 5.
                List<AwardInfo> awardList = new List<AwardInfo>();
                foreach (string strItemInfo in EventGiftConfProxy.GetInstance.GetEventGiftVOByID(int.Parse(mailVO.pParamList[1])).pItemInfoList)
                {
                    string[] itemInfoParts = new string[2];
                    itemInfoParts = strItemInfo.Split('_');
                    AwardInfo awardInfo = new AwardInfo();
                    awardInfo.type = global::data.AwardType.AWARD_ITEM;
                    awardInfo.id = int.Parse(itemInfoParts[0]);
                    awardInfo.param = int.Parse(itemInfoParts[1]);
                    
                    awardList.Add(awardInfo);
                }
                activitySimpleVList.dataProvider = DataProviderUtil.getDataProvier(awardList);
                break;
        }
    }

    /// <summary>
    /// Gathering layout: one resource row [resource type, gathered amount], award items or a "no
    /// materials" marker, and title and body text built from the battle source's name.
    /// </summary>
    void gatherReport()
    {
        p1imgAndNamePanel.SetActive(false);
        p1titlePanel.SetActive(true);
        p1imgPanel.SetActive(true);
        resourcePanel.SetActive(true);
        battlePanel.SetActive(false);
        PrizeMaterialPanel.SetActive(true);

        p1img.sprite = TResources.loadSprite("icon/report/5", "jpg");
                   
        List<System.Array> rowList = new List<System.Array>();
        rowList.Add(new string[] { BattleSourceConfProxy.instance.getBattleSourceVOByID(data.gather_info.param).type.ToString(), data.gather_info.source.ToString() });
        SimpleVList resourceVlist = transform.Find("mask/list/resourcePanel").GetComponent<SimpleVList>();
        resourceVlist.dataProvider = DataProviderUtil.getDataProvier(rowList);


        // award_info must not be null; an empty list shows the NoMaterials marker instead of rows.
        if (data.gather_info.award_info.Count > 0)
        {
            transform.Find("mask/list/PrizeMaterialPanel/NoMaterials").gameObject.SetActive(false);
            SimpleVList prizeMaterialVlist = transform.Find("mask/list/PrizeMaterialPanel").GetComponent<SimpleVList>();
            prizeMaterialVlist.dataProvider = DataProviderUtil.getDataProvier(data.gather_info.award_info);
        }
        else
        {
            transform.Find("mask/list/PrizeMaterialPanel/NoMaterials").gameObject.SetActive(true);
        }

        BattleSourceVO battleSourceVO = BattleSourceConfProxy.instance.getBattleSourceVOByID(data.gather_info.param);
        transform.Find("titlePanel/Text_2").GetComponent<Text>().text = battleSourceVO.name;
        // The description placeholder is filled with pParamList[1], the info placeholder with the
        // source name.
        p1titleText.text = gatherStrDescStrInfo(mailVO.pMessageVO.strDesc, mailVO.pParamList[1]);//采集结果
        transform.Find("mask/list/imgContentPanel/txtPanel/Text").GetComponent<Text>().text = gatherStrDescStrInfo(mailVO.pMessageVO.strInfo, battleSourceVO.name);
    }


    /// <summary>
    /// Replaces "#1#" in s1 with s2 if s1 contains "1" after its first character, then "#0#" if it
    /// contains "0" after its first character, the second result replacing the first; "Found #1#"
    /// with "Wood" gives "Found Wood", and if neither check matches it returns an empty string.
    /// </summary>
    private string gatherStrDescStrInfo(string s1, string s2)
    {
        string result = string.Empty;
        if (s1.IndexOf("1") > 0)
        {
            result = s1.Replace("#1#", s2);
        }
        if (s1.IndexOf("0") > 0)
        {
            result = s1.Replace("#0#", s2);
        }
        return result;
    }
    /// <summary>
    /// Always builds five rows [slot number, amount] from scout_info.sourceinfo, including zero
    /// amounts; source1 = 300 gives the row ("1","300").
    /// </summary>
    List<System.Array> getResourceRenderList()
    {
        List<System.Array> rowList = new List<System.Array>();

        int[] sources = new int[] { data.scout_info.sourceinfo.source1, data.scout_info.sourceinfo.source2
            , data.scout_info.sourceinfo.source3, data.scout_info.sourceinfo.source4, data.scout_info.sourceinfo.source5 };
        for (int i = 1; i <= 5; i++)
        {
            rowList.Add(new string[] { i.ToString(), sources[i - 1].ToString() });
        }

        return rowList;
    }

    /// <summary>
    /// Transaction index of the last user-info request made by spyReport.
    /// </summary>
    uint _transDex;
    /// <summary>
    /// Reply to the user-info request: rebuilds the reinforcing-player list as [name, troop total],
    /// pairing the reply's names by index with reinforcePlayerValueList.
    /// </summary>
    void reciveUSIList(TEvent e)
    {
        // The service's event goes to every listener, so replies for other transactions are
        // ignored.
        if (e.transDex != _transDex)
            return;
        List<UserSimpleInfo> userInfoList = new List<UserSimpleInfo>();
        userInfoList = e.data as List<UserSimpleInfo>;
        userNameList.Clear(); 

        foreach (UserSimpleInfo userInfo in userInfoList)
        { 
            userNameList.Add(userInfo.name);
        }

        List<System.Array> rowList = new List<System.Array>();
        // One row is made per returned name, so the reply must not hold more names than there are
        // stored totals.
        for (int i = 0; i < userNameList.Count; i++)
        {
            rowList.Add(new string[] { userNameList[i], reinforcePlayerValueList[i] });
        }

        SimpleVList reinforcePlayerListSvl = transform.Find("mask/list/battlePanel/reinforcePlayerList").GetComponent<SimpleVList>();

        reinforcePlayerListSvl.dataProvider = DataProviderUtil.getDataProvier(rowList);
    }

    /// <summary>
    /// Formats a troop or resource count by dis_type: 1 and 2 give a word for the range, 3 gives an
    /// approximate value in hundreds, 4 gives the exact number, and other types throw.
    /// </summary>
    string getShowNumber(int type, int num)
    {
        string strValue = string.Empty;
        switch (type)
        {
            // Ranges: below 100, below 1 000, below 10 000, below 100 000, then anything larger; a
            // negative count also takes the last word.
            case 1:
            case 2:
                if (num >= 0 && num < 100)
                {
                    strValue = LM.getText("com@veryFew");
                }
                else if (num >= 100 && num < 1000)
                {
                    strValue = LM.getText("com@few");
                }
                else if (num >= 1000 && num < 10000)
                {
                    strValue = LM.getText("com@many");
                }
                else if (num >= 10000 && num < 100000)
                {
                    strValue = LM.getText("com@soMany");
                }
                else
                {
                    strValue = LM.getText("com@seaMany");
                }
                break;
            case 3:
                // Rounds down to hundreds with a minimum of 100: 250 gives "about 200" and 40
                // gives "about 100".
                int value = num / 100;
                if (value <= 0)
                    value = 100;
                else
                    value = value * 100;
                strValue = LM.getText("com@about") + " " + value;
                break;
            case 4:
                strValue = num.ToString();
                break;
            // Unknown display types raise an exception, which stops the report builder that called
            // this method.
            default:
                throw new System.Exception("显示typeID错误：" + type);

        }
        return strValue;
    }
    /// <summary>
    /// Coalesces session changes into one redraw 0.015 seconds later, the same way the data setter
    /// does.
    /// </summary>
    private void OnSessionChange(TEvent pEvent)
    {
        CancelInvoke("refreshView");
        Invoke("refreshView", 0.015f);
    }
    /// <summary>
    /// Opens the next loaded mail; it does nothing on the last index.
    /// </summary>
    public void OnNextBtnClick()
    {
        if (mailVO.nIndex < TInstanceWithEventDispatcher<MailSession>.GetInstance.nLoadCount)
        {
            ChangeMailVO(TInstanceWithEventDispatcher<MailSession>.GetInstance.GetMailVOByIndex(mailVO.nIndex + 1));
        }
    }

    /// <summary>
    /// Opens the previous mail; it does nothing on index 1.
    /// </summary>
    public void OnBeforeBtnClick()
    {
        if (mailVO.nIndex > 1)
        {
            ChangeMailVO(TInstanceWithEventDispatcher<MailSession>.GetInstance.GetMailVOByIndex(mailVO.nIndex - 1));
        }
    }
    /// <summary>
    /// Opens a new mail view through CreateMailViewHandle, keeping the same return view and passing
    /// this view as pCloseView.
    /// </summary>
    private void ChangeMailVO(MailVO pMailVO)
    {
        CreateMailViewData pData = new CreateMailViewData();
        pData.pMailVO = pMailVO;
        pData.pPreView = transform.GetComponent<PreView>().preView;
        // This view is handed to the next view as the one to close, which is how paging replaces
        // the screen.
        pData.pCloseView = this.gameObject;

        new CreateMailViewHandle().excute(pData);
    }
    /// <summary>
    /// Saving an already saved mail is skipped; the redraw after a session change updates the
    /// button.
    /// </summary>
    public void OnSaveBtnClick()
    {
        if (mailVO.bIsSaved)
        {
            return;
        }

        TInstanceWithEventDispatcher<MailService>.GetInstance.SaveMail(mailVO);
    }
    /// <summary>
    /// Asks for confirmation before deleting; comfirmToDelete runs only on "yes".
    /// </summary>
    public void OnDeleteBtnClick()
    {
        Alert.Show(LM.getText("com@askToDelete"), comfirmToDelete, null, null, LM.getText("com@yes"), LM.getText("com@no"));
    }
    /// <summary>
    /// Listens for the delete reply first and then sends the delete request for this mail.
    /// </summary>
    private void comfirmToDelete(object o)
    {
        TInstanceWithEventDispatcher<MailService>.GetInstance.AddEventListener("ON_DELETE_MAIL_SUCCESS", OnDeleteMailSuccess);

        TInstanceWithEventDispatcher<MailService>.GetInstance.DeleteMail(mailVO);
    }
    /// <summary>
    /// Closes this view once the service confirms the deletion of this mail.
    /// </summary>
    private void OnDeleteMailSuccess(TEvent pEvent)
    {
        CmdRspDelMail pData = pEvent.data as CmdRspDelMail;

        // The reply can cover several mails, so the view closes only when the type matches and
        // this mail's instance ID is in the deleted index list.
        if (pData.type == mailVO.nType && pData.index.IndexOf(mailVO.nInstID) != -1)
        {
            Destroy(this.gameObject);

        }
    }
    /// <summary>
    /// Back action: flags the root's PreView, if it has one, as a back navigation, then destroys
    /// the whole root object.
    /// </summary>
    public void onBack()
    {
        if (transform.root.GetComponent<PreView>() != null) transform.root.GetComponent<PreView>().isBack = true;
        Destroy(transform.root.gameObject);
    }

    /// <summary>
    /// Also runs when the view is replaced or deleted: marks its own PreView as a back navigation
    /// and removes the three event listeners, even ones never added.
    /// </summary>
    void OnDestroy()
    {
        transform.GetComponent<PreView>().isBack = true;
        TInstanceWithEventDispatcher<MailSession>.GetInstance.RemoveEventListener("ON_SESSION_CHANGE", OnSessionChange);
        TInstanceWithEventDispatcher<MailService>.GetInstance.RemoveEventListener("ON_DELETE_MAIL_SUCCESS", OnDeleteMailSuccess);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_GET_USER_SIMPLE_INFO", reciveUSIList);
    }
}
