/*
 * Builds local push notifications from game timers, rewards and buffs, using push text loaded from
 * an XML config. LocalNotificationVO takes the delay, the message template from
 * NotificationConfProxy and the player preference for its category, which decides sound, vibration
 * or suppression. It fills the #0# placeholder with a name looked up from game data.
 * NotificationConfProxy is a lazily created singleton that parses the config in its constructor
 * and indexes the rows by ID and by type. GetNotificationBuilderBuilder then turns the VO into a
 * NotificationBuilder, or returns null when the category is switched off.
 */
using System.Collections.Generic;
using data;

/// <summary>
/// Holds one pending local notification. Each constructor throws on a null source and sets nID,
/// nSecond, strMessage and strTitle. nPushFlag keeps 3 unless the preference key for its category
/// has been saved.
/// </summary>
public class LocalNotificationVO
{
    /// <summary>
    /// Notification identifier: the progress instance for timers, and the fixed values 998 and 999
    /// for rewards and buffs.
    /// </summary>
    public int nID;
    public int nSecond;
    /// <summary>
    /// Push mode: 1 suppresses the notification, 2 allows vibration without sound, and 3 allows
    /// both, as read by the properties and GetNotificationBuilderBuilder below.
    /// </summary>
    public int nPushFlag = 3;
    public string strMessage;
    public string strTitle;
    /// <summary>
    /// Chooses the preference key, template and placeholder source by progress type, and takes
    /// nSecond from ProgressUpdateManager's remaining time. For a type with no case below,
    /// strMessage stays null and nPushFlag stays at its default.
    /// </summary>
    public LocalNotificationVO(ProgressInfo pProgressInfo)
    {
        if (pProgressInfo == null)
        {
            throw new System.Exception("创建本地推送失败,传入pProgressInfo为空!");
        }
        nID = pProgressInfo.progress_inst;
        nSecond = ProgressUpdateManager.getLeftTime(pProgressInfo);
        NotificationVO pNotificationVO = null;
        switch (pProgressInfo.type)
        {
            case ProgressType.BuildProgress:
                {
                    // Building, research, training and defence timers all read the same
                    // pushM_Production preference, so one switch controls all four.
                    if (UnityEngine.PlayerPrefs.HasKey("pushM_Production"))
                    {
                        nPushFlag = UnityEngine.PlayerPrefs.GetInt("pushM_Production");
                    }
                    pNotificationVO = NotificationConfProxy.GetInstance.GetNotificationVOByType((int)pProgressInfo.type);
                    // Here param holds the building position. int.Parse throws if param is not
                    // numeric, and an unknown position leaves the raw param in the message.
                    BuildingVO pBuildingVO = BuildingService.instance.getBuildingVOByPos(int.Parse(pProgressInfo.param));
                    // A missing config row falls back to the enum name. For example, a
                    // BuildProgress with no row produces the text BuildProgress, which still goes
                    // through the #0# replace.
                    strMessage = (pNotificationVO == null) ? pProgressInfo.type.ToString() : pNotificationVO.strMessage;
                    strMessage = strMessage.Replace("#0#", (pBuildingVO == null) ? pProgressInfo.param : pBuildingVO.advancedVO.name);
                }
                break;
            case ProgressType.ReseacheProgress:
                {
                    if (UnityEngine.PlayerPrefs.HasKey("pushM_Production"))
                    {
                        nPushFlag = UnityEngine.PlayerPrefs.GetInt("pushM_Production");
                    }
                    pNotificationVO = NotificationConfProxy.GetInstance.GetNotificationVOByType((int)pProgressInfo.type);
                    // Here param is a technology ID, and an unknown ID puts param itself in place
                    // of #0#.
                    TecAdvancedVO pTecAdvancedVO = TecConfProxy.instance.getTecAdvancedVOByID(int.Parse(pProgressInfo.param));
                    strMessage = (pNotificationVO == null) ? pProgressInfo.type.ToString() : pNotificationVO.strMessage;
                    strMessage = strMessage.Replace("#0#", (pTecAdvancedVO == null) ? pProgressInfo.param : pTecAdvancedVO.name);
                }
                break;
            case ProgressType.TraningProgrss:
                {
                    if (UnityEngine.PlayerPrefs.HasKey("pushM_Production"))
                    {
                        nPushFlag = UnityEngine.PlayerPrefs.GetInt("pushM_Production");
                    }
                    pNotificationVO = NotificationConfProxy.GetInstance.GetNotificationVOByType((int)pProgressInfo.type);
                    // For training timers, param is parsed as a battle unit ID.
                    BattleUnitVO pBattleUnitVO = BattleUnitProxy.instance.getUnitVOByID(int.Parse(pProgressInfo.param));
                    strMessage = (pNotificationVO == null) ? pProgressInfo.type.ToString() : pNotificationVO.strMessage;
                    strMessage = strMessage.Replace("#0#", (pBattleUnitVO == null) ? pProgressInfo.param : pBattleUnitVO.name);
                }
                break;
            // Both repair types share pushM_Repair, and their messages get no #0# substitution.
            case ProgressType.RepairProgrss:
            case ProgressType.DefenceRepairProgress:
                {
                    if (UnityEngine.PlayerPrefs.HasKey("pushM_Repair"))
                    {
                        nPushFlag = UnityEngine.PlayerPrefs.GetInt("pushM_Repair");
                    }
                    pNotificationVO = NotificationConfProxy.GetInstance.GetNotificationVOByType((int)pProgressInfo.type);
                    strMessage = (pNotificationVO == null) ? pProgressInfo.type.ToString() : pNotificationVO.strMessage;
                }
                break;
            // Daily, union and VIP missions share the pushM_Mission preference.
            case ProgressType.DayMissionProgress:
            case ProgressType.UnionMissionProgress:
            case ProgressType.VipMissionProgress:
                {
                    if (UnityEngine.PlayerPrefs.HasKey("pushM_Mission"))
                    {
                        nPushFlag = UnityEngine.PlayerPrefs.GetInt("pushM_Mission");
                    }
                    pNotificationVO = NotificationConfProxy.GetInstance.GetNotificationVOByType((int)pProgressInfo.type);
                    strMessage = (pNotificationVO == null) ? pProgressInfo.type.ToString() : pNotificationVO.strMessage;
                }
                break;
            case ProgressType.ArmyProgress:
                {
                    if (UnityEngine.PlayerPrefs.HasKey("pushM_Troop"))
                    {
                        nPushFlag = UnityEngine.PlayerPrefs.GetInt("pushM_Troop");
                    }
                    pNotificationVO = NotificationConfProxy.GetInstance.GetNotificationVOByType((int)pProgressInfo.type);
                    strMessage = (pNotificationVO == null) ? pProgressInfo.type.ToString() : pNotificationVO.strMessage;
                }
                break;
            case ProgressType.ForgingProgress:
                {
                    if (UnityEngine.PlayerPrefs.HasKey("pushM_Forge"))
                    {
                        nPushFlag = UnityEngine.PlayerPrefs.GetInt("pushM_Forge");
                    }
                    pNotificationVO = NotificationConfProxy.GetInstance.GetNotificationVOByType((int)pProgressInfo.type);
                    strMessage = (pNotificationVO == null) ? pProgressInfo.type.ToString() : pNotificationVO.strMessage;
                }
                break;
            case ProgressType.DefenceProgrss:
                {
                    if (UnityEngine.PlayerPrefs.HasKey("pushM_Production"))
                    {
                        nPushFlag = UnityEngine.PlayerPrefs.GetInt("pushM_Production");
                    }
                    System.Collections.Generic.List<BattleUnitVO> pList = new System.Collections.Generic.List<BattleUnitVO>();
                    // When param is non-empty and parses to the missile build type, names come
                    // from the tactics missile queue; otherwise they come from the defence queue.
                    // Only the first queued unit's name is used, and an empty queue falls back to
                    // param.
                    if (pProgressInfo.param != string.Empty && int.Parse(pProgressInfo.param) == (int)DefenceBuildType.Missile)
                    {
                        foreach (DefenceInfo pDefenceInfo in LoginService.Instance.loginInfo.home_user_data.tactics_missile.doing_info)
                        {
                            pList.Add(BattleUnitProxy.instance.getUnitVOByID(pDefenceInfo.id));
                        }
                    }
                    else
                    {
                        foreach (DefenceInfo pDefenceInfo in LoginService.Instance.loginInfo.home_user_data.defence_info.doing_info)
                        {
                            pList.Add(BattleUnitProxy.instance.getUnitVOByID(pDefenceInfo.id));
                        }
                    }

                    pNotificationVO = NotificationConfProxy.GetInstance.GetNotificationVOByType((int)pProgressInfo.type);
                    strMessage = (pNotificationVO == null) ? pProgressInfo.type.ToString() : pNotificationVO.strMessage;
                    strMessage = strMessage.Replace("#0#", (pList.Count <= 0) ? pProgressInfo.param : pList[0].name);
                }
                break;
            case ProgressType.BuildingSuperWeapon:
                {
                    if (UnityEngine.PlayerPrefs.HasKey("pushM_SWeapon"))
                    {
                        nPushFlag = UnityEngine.PlayerPrefs.GetInt("pushM_SWeapon");
                    }
                    SWAdvancedVO pSWAdvancedVO = null;
                    // param is parsed as a super weapon instance ID and matched against
                    // SWService's list. With no match, the raw param fills #0#.
                    SuperWeaponInfo pSuperWeaponInfo = SWService.instance.superWeaponInfoList.Find((SuperWeaponInfo p) => { return p.inst_id == int.Parse(pProgressInfo.param); });
                    if (pSuperWeaponInfo != null)
                    {
                        pSWAdvancedVO = new SWAdvancedVO(pSuperWeaponInfo.type);
                    }
                    pNotificationVO = NotificationConfProxy.GetInstance.GetNotificationVOByType((int)pProgressInfo.type);
                    strMessage = (pNotificationVO == null) ? pProgressInfo.type.ToString() : pNotificationVO.strMessage;
                    strMessage = strMessage.Replace("#0#", (pSWAdvancedVO == null) ? pProgressInfo.param : pSWAdvancedVO.name);
                }
                break;
        }
        // Every progress notification uses the localised product name as its title.
        strTitle = LM.getText("com@ProductName");
    }
    /// <summary>
    /// Reward notification with the fixed nID 998, which also serves as the type key for the config
    /// lookup.
    /// </summary>
    public LocalNotificationVO(DBReward pDBReward)
    {
        if (pDBReward == null)
        {
            throw new System.Exception("创建本地推送失败,传入pDBReward为空!");
        }
        nID = 998;
        if (UnityEngine.PlayerPrefs.HasKey("pushM_Prize"))
        {
            nPushFlag = UnityEngine.PlayerPrefs.GetInt("pushM_Prize");
        }
        // Remaining seconds are cost_time minus the time elapsed since last_get_time. For example,
        // cost_time 3600, serverTime 10000 and last_get_time 9000 give 3600 - 1000 = 2600. The
        // result goes negative once the reward is due.
        nSecond = pDBReward.cost_time - (LoginService.Instance.serverTime - (int)pDBReward.last_get_time);
        NotificationVO pNotificationVO = NotificationConfProxy.GetInstance.GetNotificationVOByType(nID);
        strMessage = (pNotificationVO == null) ? nID.ToString() : pNotificationVO.strMessage;
        strTitle = LM.getText("com@ProductName");
    }
    /// <summary>
    /// Buff notification with the fixed nID 999. The caller supplies the delay, and the buff's name
    /// fills #0#.
    /// </summary>
    public LocalNotificationVO(BuffAdvancedVO pBuffAdvancedVO, int nSecond)
    {
        if (pBuffAdvancedVO == null)
        {
            throw new System.Exception("创建本地推送失败,传入pBuffAdvancedVO为空!");
        }
        nID = 999;
        if (UnityEngine.PlayerPrefs.HasKey("pushM_Buff"))
        {
            nPushFlag = UnityEngine.PlayerPrefs.GetInt("pushM_Buff");
        }
        this.nSecond = nSecond;
        NotificationVO pNotificationVO = NotificationConfProxy.GetInstance.GetNotificationVOByType(nID);
        strMessage = (pNotificationVO == null) ? nID.ToString() : pNotificationVO.strMessage;
        strMessage = strMessage.Replace("#0#", pBuffAdvancedVO.pBuffVO.strName);
        strTitle = LM.getText("com@ProductName");
    }
    /// <summary>
    /// Sound is on only in mode 3, and vibration in modes 2 and 3. Any other stored value, such as
    /// 0, enables neither but still yields a builder.
    /// </summary>
    public bool bSoundEnable { get { return nPushFlag == 3; } }
    public bool bVibrationEnable { get { return (nPushFlag == 2 || nPushFlag == 3); } }
    /// <summary>
    /// Returns null when the player set this category to mode 1, so callers must skip scheduling on
    /// null. Otherwise all fields are passed to NotificationBuilder.
    /// </summary>
    public NotificationBuilder GetNotificationBuilderBuilder()
    {
        if (nPushFlag == 1)
        {
            return null;
        }
        return new NotificationBuilder(nID, strTitle, strMessage, nSecond, bSoundEnable, bVibrationEnable);
    }
}

/// <summary>
/// Lazily created singleton. HasInstance reports whether it exists without creating it.
/// </summary>
public class NotificationConfProxy
{
    #region Static
    private static NotificationConfProxy m_pInstance;
    public static NotificationConfProxy GetInstance { get { if (m_pInstance == null) { m_pInstance = new NotificationConfProxy(); } return m_pInstance; } }
    public static bool HasInstance { get { return m_pInstance != null; } }
    #endregion
    /// <summary>
    /// SetSource rebuilds both maps: m_pDictionary is keyed by row ID and m_pTypeDictionary by the
    /// type column. When rows share a type, only the last one stays reachable by type.
    /// </summary>
    private Dictionary<int, NotificationVO> m_pDictionary;
    private Dictionary<int, NotificationVO> m_pTypeDictionary;
    public NotificationConfProxy()
    {
        SetSource();
    }
    /// <summary>
    /// Reparses conf/conf_pushmessage_c and replaces both maps, so calling it again discards the
    /// earlier entries.
    /// </summary>
    public void SetSource()
    {
        m_pDictionary = new Dictionary<int, NotificationVO>();
        m_pTypeDictionary = new Dictionary<int, NotificationVO>();
        string source = TResources.loadText("conf/conf_pushmessage_c", "xml");
        XmlParser.XMLParser parser = new XmlParser.XMLParser();
        XmlParser.XMLNode rootNode = parser.Parse(source);
        XmlParser.XMLNodeList nodeList = rootNode.GetNodeList("Conf_PushMessage_Tab>0>Conf_PushMessage");
        for (int i = 0, max = nodeList.Count; i < max; i++)
        {
            XmlParser.XMLNode node = nodeList[i] as XmlParser.XMLNode;
            // Only rows whose pushtype column is 1 are kept, and int.Parse throws if a kept row's
            // ID or type is not numeric.
            if (int.Parse(node.GetValue("pushmessage_pushtype>0>_text")) == 1)
            {
                NotificationVO pNotificationVO = new NotificationVO();
                pNotificationVO.nID = int.Parse(node.GetValue("pushmessage_id>0>_text"));
                pNotificationVO.nType = int.Parse(node.GetValue("pushmessage_type>0>_text"));
                // The content value is resolved to localised text through LMForConf, with the row
                // node passed along.
                pNotificationVO.strMessage = LMForConf.combinLang(node.GetValue("pushmessage_content>0>_text"), node);
                m_pDictionary[pNotificationVO.nID] = pNotificationVO;
                m_pTypeDictionary[pNotificationVO.nType] = pNotificationVO;
            }
        }
    }
    /// <summary>
    /// Never returns null: it creates an empty map if none exists.
    /// </summary>
    public Dictionary<int, NotificationVO> pDictionary
    {
        get
        {
            if (m_pDictionary == null)
            {
                m_pDictionary = new Dictionary<int, NotificationVO>();
            }
            return m_pDictionary;
        }
    }
    public NotificationVO GetNotificationVOByID(int nID)
    {
        if (m_pDictionary.ContainsKey(nID))
        {
            return m_pDictionary[nID];
        }
        return null;
    }
    /// <summary>
    /// Returns null for an unknown type, which LocalNotificationVO answers with a fallback message.
    /// </summary>
    public NotificationVO GetNotificationVOByType(int nType)
    {
        if (m_pTypeDictionary.ContainsKey(nType))
        {
            return m_pTypeDictionary[nType];
        }
        return null;
    }
}
/// <summary>
/// Config row holding the ID, the type key and a localised message that may contain the #0#
/// placeholder.
/// </summary>
public class NotificationVO
{
    public int nID;
    public int nType;
    public string strMessage;
    public NotificationVO()
    {
    }
}
