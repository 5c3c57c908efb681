/*
 * Titled award-list popup. InitView fills the list and title and stores an optional callback and
 * argument, which the close button invokes with that argument before destroying the popup.
 */
using System.Collections.Generic;
using data;
using UnityEngine;
using UnityEngine.UI;

public class ShowAwardListView : MonoBehaviour 
{
    private System.Action<object>   m_hCallBackAction;
    private SimpleVList             m_pSimpleVList;
    private object                  m_pParam;
    private Text                    m_pTitleText;


    public static ShowAwardListView Create()
    {
        GameObject pShowAwardListView = Resources.Load<GameObject>("ui/notice/ShowAwardListView") as GameObject;
        GameObject pGameObject = Instantiate(pShowAwardListView) as GameObject;
        return pGameObject.GetComponent<ShowAwardListView>();
    }

    private void Awake()
    {
        m_pSimpleVList              = this.GetTUI<SimpleVList>("Panel/Mask/List");
        m_pTitleText                = this.GetTText("Panel/Panel_Title/Text");
    }

    /// <summary>
    /// Call after Create: the fields set in Awake must exist, and Create's Instantiate runs Awake
    /// first.
    /// </summary>
    public void InitView(string strTitle, List<AwardInfo> pAwardInfoList, System.Action<object> hCallBackAction = null, object pParam = null)
    {
        m_hCallBackAction           = hCallBackAction;
        m_pParam                    = pParam;
        m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(pAwardInfoList);
        m_pTitleText.text           = strTitle;
    }

    public void OnCloseBtnClick()
    {
        // Without a callback, closing only destroys the popup; pParam may be null and is passed on
        // unchanged.
        if (m_hCallBackAction != null)
        {
            m_hCallBackAction(m_pParam);
        }
        Destroy(this.gameObject);
    }
}
