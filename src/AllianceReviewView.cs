/*
 * Shows the comment board of one alliance. InitView resolves the alliance id and requests its
 * comments, and Awake subscribes to the four service events that OnDestroy removes. A fetch
 * success replaces the list, a send success appends the new entry, and failures show an alert. A
 * fetch failure also closes the board once the alert is dismissed.
 */
using System.Collections.Generic;
using data;
using UnityEngine;


public class AllianceReviewView : MonoBehaviour
{
    private SimpleVList m_pSimpleVList;

    private int m_nAllianceID;

    public static AllianceReviewView Create()
    {
        GameObject pPrefab = Resources.Load<GameObject>("ui/alliance/alliancereview/AllianceReviewView");

        GameObject pGameObject = Instantiate(pPrefab) as GameObject;

        AllianceReviewView pView = pGameObject.GetComponent<AllianceReviewView>();

        return pView;
    }

    public void InitView(GameObject pPreView = null, int nAllianceID = 0)
    {
        transform.GetComponent<PreView>().preView = pPreView;

        // An id of 0 means the player's own alliance, which needs union_data to be set.
        m_nAllianceID = nAllianceID == 0 ? LoginService.Instance.loginInfo.union_data.union_id : nAllianceID;

        // The request goes out after Awake has registered the listeners, so the reply is not
        // missed.
        AllianceReviewService.GetInstance.ReqGetAllianceReview(m_nAllianceID);
    }

    private void Awake()
    {
        m_pSimpleVList = transform.Find("Panel/Mask/List").GetComponent<SimpleVList>();

        AllianceReviewService.GetInstance.addEventListener(AllianceReviewService.ON_GET_ALLIANCE_REVIEW_SUCCESS, OnGetAllianceReviewSuccess);

        AllianceReviewService.GetInstance.addEventListener(AllianceReviewService.ON_GET_ALLIANCE_REVIEW_FAIL, OnGetAllianceReviewFail);

        AllianceReviewService.GetInstance.addEventListener(AllianceReviewService.ON_SEND_ALLIANCE_MESSAGE_SUCCESS, OnSendMessageSuccess);

        AllianceReviewService.GetInstance.addEventListener(AllianceReviewService.ON_SEND_ALLIANCE_MESSAGE_FAIL, OnSendMessageFail);
    }

    private void OnSendMessageSuccess(TEvent pEvent)
    {
        // The new comment is appended directly, without fetching the list again.
        m_pSimpleVList.addData(pEvent.data, true);
    }

    private void OnSendMessageFail(TEvent pEvent)
    {
        Alert.Show(null, LM.getText("com@AllianceReviewSendFail"), null, string.Empty);

    }

    private void OnGetAllianceReviewSuccess(TEvent pEvent)
    {
        m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(pEvent.data as List<UnionSpeakInfo>);
    }

    private void OnGetAllianceReviewFail(TEvent pEvent)
    {
        Alert.Show(
            (pObject) =>
            {
                // The board closes only from the alert's callback.
                Destroy(gameObject);

            }, LM.getText("com@AllianceReviewFail"), null, string.Empty);
    }

    public void OnReviewBtnClick()
    {
        // This board is passed as the preview of the send popup, together with the same alliance
        // id.
        AllianceReviewSendView.Create().InitView(gameObject, m_nAllianceID);
    }

    void OnDestroy()
    {
        AllianceReviewService.GetInstance.removeEventListener(AllianceReviewService.ON_GET_ALLIANCE_REVIEW_SUCCESS, OnGetAllianceReviewSuccess);

        AllianceReviewService.GetInstance.removeEventListener(AllianceReviewService.ON_GET_ALLIANCE_REVIEW_FAIL, OnGetAllianceReviewFail);

        AllianceReviewService.GetInstance.removeEventListener(AllianceReviewService.ON_SEND_ALLIANCE_MESSAGE_SUCCESS, OnSendMessageSuccess);

        AllianceReviewService.GetInstance.removeEventListener(AllianceReviewService.ON_SEND_ALLIANCE_MESSAGE_FAIL, OnSendMessageFail);
    }
}
