/*
 * Shows a popup with one alliance shop item's icon, name and description, above a list of names
 * for the member ids that AllianceShopService returns for its product. Shop item changes and user
 * info changes raise the invalidate flag, and the next Update runs RefreshView. OnDestroy removes
 * both listeners.
 */
using System.Collections.Generic;
using data;
using UnityEngine;
using UnityEngine.UI;


public class AllianceShopDirectoryInfoView : MonoBehaviour
{
    private AllianceShopItemVO m_pAllianceShopItemVO;

    private Image m_pIcon;
    private SimpleVList m_pSimpleVList;
    private Text m_pDesc;
    private Text m_pName;

    private bool m_bInvalidate;

    public static AllianceShopDirectoryInfoView Create()
    {
        GameObject pPrefab = Resources.Load<GameObject>("ui/alliance/allianceshop/AllianceShopDirectoryInfoView");

        GameObject pGameObject = Instantiate(pPrefab) as GameObject;

        AllianceShopDirectoryInfoView pView = pGameObject.GetComponent<AllianceShopDirectoryInfoView>();

        return pView;
    }

    /// <summary>
    /// RefreshView reads m_pAllianceShopItemVO, and the flag stays false until this call, so
    /// nothing is drawn before it.
    /// </summary>
    public void InitView(AllianceShopItemVO pAllianceShopItemVO)
    {
        m_pAllianceShopItemVO = pAllianceShopItemVO;

        m_bInvalidate = true;
    }

    private void Awake()
    {
        m_pDesc = transform.Find("Panel/Text_Desc").GetComponent<Text>();
        m_pIcon = transform.Find("Panel/Image_Icon").GetComponent<Image>();
        m_pName = transform.Find("Panel/Text_Name").GetComponent<Text>();
        m_pSimpleVList = transform.Find("Panel/Mask/List").GetComponent<SimpleVList>();

        AllianceShopService.GetInstance.AddEventListener("ON_ITEM_CHANGE", NeedRefreshView);
        
        // Refreshes when user info changes, so ids without cached info can show names on a later
        // refresh.
        AllianceCreateAndJoinService.instance.addEventListener("ON_ALLIANCE_USER_SIMPLE_INFO_CHANGE",NeedRefreshView);
    }

    private void NeedRefreshView(TEvent pEvent)
    {
        m_bInvalidate = true;
    }

    #region 生命周期

    void Update()
    {
        if (m_bInvalidate)
        {
            RefreshView();
        }
    }
    #endregion

    private void RefreshView()
    {
        m_bInvalidate = false;

        m_pIcon.sprite = TResources.loadSprite(m_pAllianceShopItemVO.pItemVO.strIcon);
        m_pName.text = m_pAllianceShopItemVO.pItemVO.strName;
        m_pDesc.text = m_pAllianceShopItemVO.pItemVO.strDesc;

        var pLevelDataList = new List<UserSimpleInfo>();

        List<int> pDataList = AllianceShopService.GetInstance.GetAllianceShopDirectoryItemCollectionListByID(m_pAllianceShopItemVO.nProductID);

        // For no ids, a placeholder text is shown and the list's data provider is left as it was.
        if (pDataList == null || pDataList.Count == 0)
        {
            transform.Find("Panel/Mask/List/Text").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("Panel/Mask/List/Text").gameObject.SetActive(false);

            foreach (int pData in pDataList)
            {
                // Ids with no cached simple info are skipped on this refresh.
                UserSimpleInfo pUserSimpleInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(pData, true);

                if (pUserSimpleInfo != null)
                {
                    pLevelDataList.Add(pUserSimpleInfo);
                }
            }

            m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(pLevelDataList);
        }
    }

    public void OnCloseBtnClick()
    {
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        AllianceShopService.GetInstance.RemoveEventListener("ON_ITEM_CHANGE", NeedRefreshView);
        
        AllianceCreateAndJoinService.instance.removeEventListener("ON_ALLIANCE_USER_SIMPLE_INFO_CHANGE", NeedRefreshView);
    }
}
