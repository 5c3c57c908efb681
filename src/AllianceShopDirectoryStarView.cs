/*
 * Shows one alliance shop item together with the members who have starred it, and lets the player
 * star it. Create instantiates the prefab. Awake caches the widgets and routes both the shop
 * item-change event and the alliance user-info change event to one flag handler. InitView stores
 * the item and raises the flag, and Update runs RefreshView once per raised flag. RefreshView
 * reads the item's list of collecting user ids, switches between the collected and uncollected
 * icons by whether the logged-in user's id is in that list, and joins the known members' names
 * into one line.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using data;

public class AllianceShopDirectoryStarView : MonoBehaviour, IPointerClickHandler
{
    AllianceShopItemVO m_pAllianceShopItemVO;

    Image m_pCollected, m_pIcon, m_pUnCollected;
    bool m_bInvalidate;
    Text m_pDesc, m_pInfo, m_pMember, m_pName;

    public AllianceShopDirectoryStarView()
    {

    }

    void IPointerClickHandler.OnPointerClick(PointerEventData pPointerEventData)
    {
        if (pPointerEventData.pointerEnter == transform.Find("ViewBG").gameObject)
        {
            Destroy(gameObject);
        }
    }

    public static AllianceShopDirectoryStarView Create()
    {
        GameObject tPrefab = Resources.Load<GameObject>("ui/alliance/allianceshop/AllianceShopDirectoryStarView");

        GameObject tGameObject = GameObject.Instantiate(tPrefab) as GameObject;

        AllianceShopDirectoryStarView tAllianceShopDirectoryStarView = tGameObject.GetComponent<AllianceShopDirectoryStarView>();

        return tAllianceShopDirectoryStarView;
    }

	public void InitView(AllianceShopItemVO pAllianceShopItemVO)
    {
        m_pAllianceShopItemVO = pAllianceShopItemVO;
        m_bInvalidate = true;
    }

    private void Awake()
    {
        m_pCollected = transform.Find("Panel/Button_Star/Image_Collected").GetComponent<Image>();
        m_pIcon = transform.Find("Panel/Image_Icon").GetComponent<Image>();
        m_pUnCollected = transform.Find("Panel/Button_Star/Image_UnCollected").GetComponent<Image>();

        m_pName = transform.Find("Panel/Text_Name").GetComponent<Text>();
        m_pDesc = transform.Find("Panel/Text_Desc").GetComponent<Text>();
        m_pInfo = transform.Find("Panel/Text_Info").GetComponent<Text>();
        m_pMember = transform.Find("Panel/Text_Member").GetComponent<Text>();
        

        // Both events share NeedRefreshView because either one changes what RefreshView shows:
        // this one changes the count and star list, and the next one changes the member names.
        AllianceShopService.GetInstance.AddEventListener("ON_ITEM_CHANGE", this.NeedRefreshView);
        AllianceCreateAndJoinService.instance.addEventListener("ON_ALLIANCE_USER_SIMPLE_INFO_CHANGE", this.NeedRefreshView);
    }

    void NeedRefreshView(TEvent pEvent)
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
        m_pIcon.sprite = TResources.loadSprite(m_pAllianceShopItemVO.pItemVO.strIcon);
        m_pName.text = m_pAllianceShopItemVO.pItemVO.strName;
        m_pDesc.text = m_pAllianceShopItemVO.pItemVO.strDesc;

        List<int> tList = AllianceShopService.GetInstance.GetAllianceShopDirectoryItemCollectionListByID(m_pAllianceShopItemVO.nProductID);

        // The info text gets two arguments: the item's count from the shop service and the number
        // of user ids in the collection list.
        LM.setText(m_pInfo, "AllianceShopDirectoryStarView@Text_Info", AllianceShopService.GetInstance.GetAllianceShopItemCountByID(m_pAllianceShopItemVO.nProductID), tList.Count);

        // IndexOf returns -1 when the logged-in user's uin is absent, which shows the uncollected
        // icon. Any other index shows the collected icon.
        if (tList.IndexOf(LoginService.Instance.loginInfo.home_user_data.base_info.uin) == -1)
        {
            m_pUnCollected.gameObject.SetActive(true);
            m_pCollected.gameObject.SetActive(false);
        }
        else
        {
            m_pUnCollected.gameObject.SetActive(false);
            m_pCollected.gameObject.SetActive(true);
        }

        List<UserSimpleInfo> tUserSimpleInfoList = new List<UserSimpleInfo>();
        string tMemberString = string.Empty;

        if (tList != null && tList.Count > 0)
        {
            foreach (int nUserID in tList)
            {
                // Ids with no cached simple info are skipped, so the name line can hold fewer
                // names than the count shown in the info text.
                UserSimpleInfo tUserSimpleInfo = AllianceCreateAndJoinService.instance.getUserSimpleInfoByID(nUserID);

                if(tUserSimpleInfo != null)
                {
                    tUserSimpleInfoList.Add(tUserSimpleInfo);
                }
            }

            for (int i = 0; i < tUserSimpleInfoList.Count; i++)
            {
                tMemberString += tUserSimpleInfoList[i].name;

                // The separator goes only between names, so three names A, B and C give "A , B ,
                // C".
                if (i < tUserSimpleInfoList.Count - 1)
                {
                    tMemberString += " , ";
                }
            }
        }
        else
        {
            // An empty list shows the NoMember text, which is looked up under the
            // AllianceShopDirectoryInfoView key prefix.
            tMemberString = LM.getText("AllianceShopDirectoryInfoView@NoMember");
        }

        m_pMember.text = tMemberString;
    }

    public void OnStarBtnClick()
    {
        // Asks the shop service to collect the item, then closes the popup without waiting for a
        // reply.
        AllianceShopService.GetInstance.CollectItem(m_pAllianceShopItemVO.nProductID);
        Destroy(gameObject);
    }

    private void OnDestroy()
    {
        // Removes both listeners with the same handler they were added with in Awake.
        AllianceShopService.GetInstance.RemoveEventListener("ON_ITEM_CHANGE", this.NeedRefreshView);
        AllianceCreateAndJoinService.instance.removeEventListener("ON_ALLIANCE_USER_SIMPLE_INFO_CHANGE", this.NeedRefreshView);
    }
}
