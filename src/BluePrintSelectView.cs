/*
 * Lists the equipment of one blueprint show type as renders, filtered by the special and event
 * flags given to InitView, and offers info and quick-buy buttons. Create instantiates the prefab;
 * InitView must follow it to fill the list, and the event flag also picks which shop the get
 * button opens.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BluePrintSelectView : MonoBehaviour
{
    private bool m_bIsSpecial;
    private bool m_bIsEvent;
    private SimpleVList m_pSimpleVList;

    public static BluePrintSelectView Create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/forge/forgeequip/BluePrintSelectView");
        GameObject obj = GameObject.Instantiate(prefab) as GameObject;
        BluePrintSelectView pView = obj.GetComponent<BluePrintSelectView>();
        return pView;
    }

    public void InitView(int nBluePrintType, bool bIsSpecial, bool bIsEvent, GameObject pPreView = null)
    {
        m_bIsSpecial = bIsSpecial;
        m_bIsEvent = bIsEvent;
        transform.GetComponent<PreView>().preView = pPreView;
        // Each filtered EquipmentVO becomes one list entry, and that entry's render receives it as
        // data.
        m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(EquipmentProxy.GetInstance.GetEquipmentVOByShowType(nBluePrintType, bIsSpecial, bIsEvent));
    }

    void Awake()
    {
        m_pSimpleVList = transform.Find("Panel/Mask/List").GetComponent<SimpleVList>();
    }

    public void OnInfoBtnClick()
    {
        ForgeBaseInfoView.Create().InitView("ForgeCoreEquipView@Button_Forge", "ForgeEquipInfoView@Text_Desc", true);
    }

    public void OnGetBtnClick()
    {
        // Event blueprints use the event chest shop ID from the parameter table, all others the
        // material chest shop ID.
        int nShopID = 0;
        if (m_bIsEvent)
        {
            nShopID = ParamConfProxy.instance.GetIntParam("equip_eventt_chest_func");
        }
        else
        {
            nShopID = ParamConfProxy.instance.GetIntParam("equip_material_chest_func");
        }

        ForgeQuickBuyView.Create().InitView(gameObject, nShopID, "ForgeCoreEquipView@Button_GetMaterial", "ForgeQuickBuyView@Notice1");
    }
}
