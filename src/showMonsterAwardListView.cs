/*
 * Award list popup. Create instantiates the prefab, Awake caches the list and title, and InitView
 * fills them and stores an optional callback with its argument. Closing runs that callback and
 * then destroys the object. OnDestroy then opens the hero level-up view and clears the flag if
 * ListenEvent._heroLvUp is set; otherwise it runs UnlockNewZoneCommand.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class ShowMonsterAwardListView : MonoBehaviour
{
    private Action<object> m_hCallBackAction;
    private ShowMonsterAwardVList m_pSimpleVList;
    private object m_pParam;
    private Text m_pTitleText;
    
    public static ShowMonsterAwardListView Create()
    {
        GameObject goParent = Resources.Load<GameObject>("ui/battle/ShowMonsterAwardListView");
        GameObject go = Instantiate(goParent) as GameObject;
        return go.GetComponent<ShowMonsterAwardListView>();
    }
    
	/// <summary>
	/// The widgets are cached in Awake so InitView can be called straight after Create, before
	/// Start would run.
	/// </summary>
	void Awake()
    {
        m_pSimpleVList = this.GetTUI<ShowMonsterAwardVList>("Panel/Mask/List");
        m_pTitleText = this.GetTText("Panel/Panel_Title/Text");
    }

    public void InitView(string strTitle, List<data.AwardInfo> pAwardInfoList, Action<object> hCallBackAction = null, object pParam = null)
    {
        m_hCallBackAction = hCallBackAction;
        m_pParam = pParam;
        m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(pAwardInfoList);
        m_pTitleText.text = strTitle;
    }

    public void OnCloseBtnClick()
    {
        if (m_hCallBackAction != null)
        {
            m_hCallBackAction(m_pParam);
        }
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        
        if (ListenEvent._heroLvUp)
        {     
            HeroLevelUpView.create();
            ListenEvent._heroLvUp = false;
        }
        else
        {
            var cmd = new UnlockNewZoneCommand();
            cmd.excute();
        }
    }
}
