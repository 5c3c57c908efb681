/*
 * Backpack screen with two tab rows: the first switches between shop entries (index 0) and the
 * player's own items, and the second picks an item type. Tab changes and pack-change events only
 * set a dirty flag, and Update rebuilds the list once, so several changes in one frame cost a
 * single rebuild. InitView relies on the tab reference found in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class PackView : MonoBehaviour
{

    /// <summary>
    /// Loads the screen prefab from Resources and returns its PackView component. The new object is
    /// not parented here.
    /// </summary>
    public static PackView Create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/pack/PackView");
        GameObject obj = GameObject.Instantiate(prefab) as GameObject;

        return obj.GetComponent<PackView>();
    }

    private GameObject m_pNoItemPanel;
    private PackVList m_pPackVList;
    private SimpleTab m_pSimpleTab1;
    private SimpleTab m_pSimpleTab2;

    private bool m_bInvalidate;

    public void InitView(int nSelectedIndex = 0, GameObject pPreView = null)
    {
        // Setting selectedIndex only marks the tab row dirty. Its own Update shows the page and
        // later raises onTabChangeEvent, which sets this screen's dirty flag and leads to the
        // first list build.
        m_pSimpleTab1.selectedIndex = nSelectedIndex;
        transform.GetComponent<PreView>().preView = pPreView;
    }

    void Awake()
    {
        m_pNoItemPanel = transform.Find("Panel/Panel/Text_NoItem").gameObject;
        m_pPackVList = transform.Find("Panel/Panel/Mask/List").GetComponent<PackVList>();
        m_pSimpleTab1 = transform.Find("Panel/Panel/StoreOrmyItemTab").GetComponent<SimpleTab>();
        m_pSimpleTab2 = transform.Find("Panel/Panel/TypeTab").GetComponent<SimpleTab>();
        transform.Find("Panel/Panel/Mask/List/Notice/Text").GetComponent<Text>().text = BuildingDescProxy.instance.getBuildingDescVOByID(51).functips;


        m_pSimpleTab1.onTabChangeEvent += OnTabChange;
        m_pSimpleTab2.onTabChangeEvent += OnTabChange;

        PackService.GetInstance.AddEventListener("ON_USER_PACK_CHANGE", OnPackChange);
    }

    void OnPackChange(TEvent pEvent)
    {
        m_bInvalidate = true;
    }

    public void OnTabChange(int dex)
    {
        m_bInvalidate = true;
    }

    void Update()
    {
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }

    void RefreshView()
    {

        m_bInvalidate = false;
       
        List<object> dataProvider;
        
        if (m_pSimpleTab1.selectedIndex == 0)
        {
            // Tab indices start at 0 while item types start at 1, e.g. the second type tab (index
            // 1) asks for type 2.
            dataProvider = DataProviderUtil.getDataProvier(ShopConfProxy.GetInstance.GetShopItemVOsByType(m_pSimpleTab2.selectedIndex + 1));
        }
        else
        {
            dataProvider = DataProviderUtil.getDataProvier(PackService.GetInstance.GetUserItemVOsByType(m_pSimpleTab2.selectedIndex + 1));
        }

        m_pPackVList.dataProvider = dataProvider;
        // The no-item text is visible only when the chosen tab pair yields an empty list.
        m_pNoItemPanel.SetActive(dataProvider.Count == 0);
    }

    void OnDestroy()
    {
        if(m_pSimpleTab1 != null)
        {
            m_pSimpleTab1.onTabChangeEvent -= OnTabChange;
            m_pSimpleTab2.onTabChangeEvent -= OnTabChange;
        }
        
        PackService.GetInstance.RemoveEventListener("ON_USER_PACK_CHANGE", OnPackChange);
    }
}
