/*
 * Serves as the entry screen of the alliance shop. It shows the player's alliance points and opens
 * the shop, directory and history screens, passing this object to each as its previous screen.
 * InitView and each shop item-change event raise the invalidate flag, and Update then redraws the
 * points text. The more-info button opens the points description popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class AllianceShopMainView : MonoBehaviour
{
    Text m_pPointValue;
    bool m_bInvalidate;

    public AllianceShopMainView()
	{

	}

    public static AllianceShopMainView Create()
	{
        GameObject tPrefab = Resources.Load<GameObject>("ui/alliance/allianceshop/AllianceShopMainView");

        GameObject tGameObject = GameObject.Instantiate(tPrefab) as GameObject;

        AllianceShopMainView tAllianceShopMainView = tGameObject.GetComponent<AllianceShopMainView>();

        return tAllianceShopMainView;
	}

    public void InitView(GameObject pPreView = null)
    {
        transform.GetComponent<PreView>().preView = pPreView;
        m_bInvalidate = true;
    }

    private void Awake()
    {
        m_pPointValue = transform.Find("Panel/Panel_Point/Text").GetComponent<Text>();
        AllianceShopService.GetInstance.AddEventListener("ON_ITEM_CHANGE", this.OnItemChange);
    }

    void OnItemChange(TEvent pEvent)
    {
        m_bInvalidate = true;
    }

    void Update()
    {
        if (m_bInvalidate == true)
        {
            RefreshView();
        }
    }

    void RefreshView()
    {
        m_bInvalidate = false;
        // The value shown is the player's own alliance points from the member service, with group
        // separators, such as 12,500.
        m_pPointValue.text = AllianceMemberService.GetInstance.GetMyAlliancePoint().ToString("N0");
    }

    private void OnDestroy()
    {
        AllianceShopService.GetInstance.RemoveEventListener("ON_ITEM_CHANGE", this.OnItemChange);
    }

    public void OnShopBtnClick()
    {
        // Passing this.gameObject lets the opened screen's PreView component hold a reference back
        // to this screen.
        AllianceShopView.Create().InitView(this.gameObject);
    }

    public void OnDirectoryBtnClick()
    {
        AllianceShopDirectoryView.Create().InitView(this.gameObject);
    }

    public void OnHistoryBtnClick()
    {
        AllianceShopHistoryView.Create().InitView(this.gameObject);
    }

    public void OnMoreInfoBtnClick()
    {
        // The info popup is created without a previous screen and closes itself through its own
        // button.
        AllianceShopPoint1InfoView.Create();
    }
}
