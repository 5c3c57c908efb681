/*
 * A popup that shows a buff's name and detailed description and lists the quick-buy shop items
 * matching the buff's item function, with an optional link to the alliance shop. Create
 * instantiates the prefab, and InitView must follow to supply the buff, because the refresh reads
 * it. Changes go through an invalidate flag that Update consumes, so pack changes redraw at most
 * once per frame.
 */
using data;
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

public class BuffQuickBuyView : MonoBehaviour
{
	private GameObject m_pShopPanel;
    private QuickBuyItemVList m_pSimpleVList;
	
	private Text m_pNoticeText;
    private Text m_pTitleText;
    private BuffVO m_pBuffVO;

    private bool m_bInvalidate;
    
    
    public static BuffQuickBuyView Create()
    {
        GameObject pPerfab = Resources.Load<GameObject>("ui/buff/BuffQuickBuyView");
        GameObject pGameObject = GameObject.Instantiate(pPerfab) as GameObject;
        BuffQuickBuyView pBuffQuickBuyView = pGameObject.GetComponent<BuffQuickBuyView>();
        return pBuffQuickBuyView;
    }

    public void InitView(BuffVO pBuffVO,GameObject pPreView = null)
    {
        m_pBuffVO = pBuffVO;
        transform.GetComponent<PreView>().preView = pPreView;
        // Marking the view dirty here means the first draw happens on the next Update, after Awake
        // has found the UI parts.
        m_bInvalidate = true;
    }

    void Awake()
    {
        m_pNoticeText = this.GetTText("LayOut/Panel_Info/Text_Notice");
        m_pShopPanel = this.GetTGameObject("LayOut/Panel_Info/Panel");
        m_pTitleText = this.GetTText("ViewTopUI/nameTxt");
        m_pSimpleVList = this.GetTUI<QuickBuyItemVList>("LayOut/Panel/Mask/List");
        PackService.GetInstance.AddEventListener("ON_USER_PACK_CHANGE", OnPackChange);
    }

    private void OnPackChange(TEvent pEvent)
    {
        m_bInvalidate = true;
    }

	// Update is called once per frame
	void Update () {
	    if(m_bInvalidate)
            OnRefreshView();
	}

    private void OnRefreshView()
    {
        m_bInvalidate = false;
        m_pTitleText.text = m_pBuffVO.strName;
        m_pNoticeText.text = m_pBuffVO.strDetailDesc;
        // The shop panel is shown only for buffs flagged for the alliance shop in config.
        m_pShopPanel.SetActive(m_pBuffVO.bIsShowAllianceShop);
        m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier( ShopConfProxy.GetInstance.GetQuickBuyItemVOByFuncID(m_pBuffVO.nItemFunc) );
    }

    public void OnGotoAllianceShop()
    {
			// A player without an alliance gets an alert instead of the shop.
			if( LoginService.Instance.loginInfo.union_data == null ){
		  
				Alert.Show( null,  LM.getText( "com@youNeedAllianceFirst" ), null, string.Empty );
			}else{
            AllianceShopView.Create().InitView(this.gameObject);
			}
    }

	void OnDestroy()
    {
        PackService.GetInstance.RemoveEventListener("ON_USER_PACK_CHANGE", OnPackChange);
    }
}
