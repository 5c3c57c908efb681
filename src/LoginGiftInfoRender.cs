/*
 * Shows one day's login gift: a localized Today or Tomorrow title chosen by render order, and that
 * day's award list fed to a child SimpleVList.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginGiftInfoRender : ARender 
{
    private SimpleVList m_pSimpleVList;
    private Text        m_pTitleText;

    private void Awake()
    {
        m_pSimpleVList  = this.transform.GetComponent<SimpleVList>();
        m_pTitleText    = this.GetTText("Panel/Text");
    }

    protected override void refreshView () {

        LoginGiftVO vo  = this.data as LoginGiftVO;

        if (vo != null)
        {
            // Order 0 gets Today and any other order gets Tomorrow; LoginGiftInfoView adds today's
            // VO first and tomorrow's second.
            if(renderOrder == 0)
            {
                LM.setText(m_pTitleText, "LoginGift@Today");
            }
            else
            {
                LM.setText(m_pTitleText, "LoginGift@Tomorrow");
            }
            m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(vo.pAwardInfoList);
        }
        else
        {
            Destroy(this.gameObject);
        }
	}	
}
