/*
 * Popup listing today's and tomorrow's login gifts. Create instantiates the prefab and InitView
 * records the view to return to. Login-gift success or failure events only mark the view dirty,
 * and Update then rebuilds the two-entry list once per dirty flag, so several events in one frame
 * cause a single rebuild.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoginGiftInfoView : MonoBehaviour 
{
    private SimpleVList             m_pSimpleVList;
    private bool                    m_bInvalidate;


    public static LoginGiftInfoView Create()
    {
        GameObject pLoginGiftInfoView = Resources.Load<GameObject>("ui/notice/LoginGiftInfoView") as GameObject;
        GameObject pGameObject = Instantiate(pLoginGiftInfoView) as GameObject;
        return pGameObject.GetComponent<LoginGiftInfoView>();
    }

    public void InitView(GameObject pPreView = null)
    {
        this.transform.GetComponent<PreView>().preView = pPreView;
        m_bInvalidate = true;
    }

    private void Awake()
    {
        m_pSimpleVList = this.transform.Find("Mask/List").GetComponent<SimpleVList>();
        // Success and failure are handled the same way; OnDestroy removes both listeners so the
        // service stops calling into a destroyed view.
        TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.AddEventListener("ON_GET_LOGIN_GIFT_SUCCESS", RefreshView);
        TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.AddEventListener("ON_GET_LOGIN_GIFT_FAIL", RefreshView);
    }
    private void RefreshView(TEvent pEvent)
    {
        m_bInvalidate = true;
    }

    private void Update()
    {
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }

    private void RefreshView()
    {
        // The flag is cleared first so an event raised during the rebuild still schedules another
        // one.
        m_bInvalidate   = false;
        List<object> vos  = new List<object>();
        vos.Add(LoginGiftConfProxy.GetInstance.GetTodayLoginGiftVO());
        vos.Add(LoginGiftConfProxy.GetInstance.GetTomorrowLoginGiftVO());

        m_pSimpleVList.dataProvider = vos;
    }

    private void OnDestroy()
    {
        TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.RemoveEventListener("ON_GET_LOGIN_GIFT_SUCCESS", RefreshView);
        TInstanceWithEventDispatcher<LoginGiftService>.GetInstance.RemoveEventListener("ON_GET_LOGIN_GIFT_FAIL", RefreshView);
    }
}
