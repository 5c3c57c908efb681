/*
 * Lists the alliance shop items for the directory screen and shows the alliance cash. Create
 * instantiates the prefab. InitView hands the previous screen to the PreView component and raises
 * the invalidate flag, and Update then calls RefreshView. RefreshView writes the cash with group
 * separators and gives the list all item entries from the config proxy. Each shop item-change
 * event raises the flag again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using data;

public class AllianceShopDirectoryView : MonoBehaviour
{
    Text m_pPointValue;
    SimpleVList m_pSimpleVList;
    bool m_bInvalidate;

    public AllianceShopDirectoryView()
    {

    }

    public static AllianceShopDirectoryView Create()
    {
        GameObject tPrefab = Resources.Load<GameObject>("ui/alliance/allianceshop/AllianceShopDirectoryView");

        GameObject tGameObject = GameObject.Instantiate(tPrefab) as GameObject;

        AllianceShopDirectoryView tAllianceShopDirectoryView = tGameObject.GetComponent<AllianceShopDirectoryView>();

        return tAllianceShopDirectoryView;
    }

    public void InitView(GameObject pPreView = null)
    {
        // pPreView defaults to null and is stored on this object's PreView component.
        transform.GetComponent<PreView>().preView = pPreView;
        m_bInvalidate = true;
    }

    private void Awake()
    {
        m_pPointValue = transform.Find("Panel/Panel_Point/Text").GetComponent<Text>();
        m_pSimpleVList = transform.Find("Panel/Mask/List").GetComponent<SimpleVList>();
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
        m_pPointValue.text = LoginService.Instance.loginInfo.union_data.union_cash.ToString("N0");
        // The whole data provider is rebuilt on every refresh, so each item-change event redraws
        // every row.
        m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(AllianceShopConfProxy.GetInstance.GetALLTypeAllianceShopItemVOsList());
    }

    public void OnMoreInfoBtnClick()
    {
        // The point info popup opens on its own and is not tied to this view's lifetime.
        AllianceShopPoint2InfoView.Create();
    }

    private void OnDestroy()
    {
        AllianceShopService.GetInstance.RemoveEventListener("ON_ITEM_CHANGE", this.OnItemChange);
    }
}
