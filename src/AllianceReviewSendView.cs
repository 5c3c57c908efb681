/*
 * Shows a popup for writing a comment to an alliance. It keeps a character counter against 150,
 * and on confirm it sends the text through AllianceReviewService and closes itself.
 */
using UnityEngine;
using UnityEngine.UI;


public class AllianceReviewSendView : MonoBehaviour
{
    private Text m_pNumText;
    private InputField m_pInputField;

    private int m_nAllianceID;

    public static AllianceReviewSendView Create()
    {
        GameObject pPrefab = Resources.Load<GameObject>("ui/alliance/alliancereview/AllianceReviewSendView");

        GameObject pGameObject = Instantiate(pPrefab) as GameObject;

        AllianceReviewSendView pView = pGameObject.GetComponent<AllianceReviewSendView>();

        return pView;
    }

    public void InitView(GameObject pPreView, int nAllianceID)
    {
        transform.GetComponent<PreView>().preView = pPreView;

        m_nAllianceID = nAllianceID;
    }

    void Awake()
    {
        m_pNumText = transform.Find("Panel/Text").GetComponent<Text>();

        m_pInputField = transform.Find("Panel/InputField").GetComponent<InputField>();
    }

    public void OnTextChange()
    {
        // The "/150" is only display text; the length itself is not checked here.
        m_pNumText.text = m_pInputField.text.Length.ToString() + "/150";
    }

    public void OnReviewBtnClick()
    {
        AllianceReviewService.GetInstance.ReqSendAllianceReview(m_nAllianceID, m_pInputField.text);

        // The popup closes right after sending; the success or failure of the send comes back as
        // service events.
        Destroy(gameObject);
    }
}
