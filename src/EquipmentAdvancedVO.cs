/*
 * Wraps one owned article record into the object the equipment views display. art_type 2 takes its
 * design from EquipmentProxy, art_type 1 builds a core-equipment EquipmentVO from forge core
 * config, and any other type throws. The item counts as equipped when the hero's equip list has an
 * entry with the same art_tab. That art_tab is also copied into tabID, which the inlay view sends
 * with its requests.
 */
using data;

public class EquipmentAdvancedVO {
    public ArticleInfo pArticleInfo;
    public EquipmentVO pEquipmentVO; 
    public bool isEquiped;
    public int tabID;
    public bool isselected;
    public bool isCoreEquipment;
    public EquipmentAdvancedVO(ArticleInfo pInfo)
    {
        pArticleInfo = pInfo;
        if (pInfo.art_type == 2)
        {
            isCoreEquipment = false;
            pEquipmentVO = EquipmentProxy.GetInstance.GetEquipmentVOByID(pArticleInfo.art_uid);
        }
        else if (pInfo.art_type == 1)
        {
            isCoreEquipment = true;
            pEquipmentVO = new EquipmentVO();
            pEquipmentVO.m_strName = GemEquipmentService.instance.getCoreNameByart_uid(pArticleInfo.art_uid);
            // Only forge items with item_type 1 fill in the design fields. If several match, each
            // overwrites the last, so the final one wins; if none match, only the name is set.
            foreach(ForgeItemInfo item in pArticleInfo.forge_item_info){
                if(item.item_type == 1){
                    ForgeCoreVO forgeCoreVO = ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(item.item_info.item_id);
                    pEquipmentVO.nComposeTargetID = forgeCoreVO.nComposeTargetID;
                    pEquipmentVO.nDescID = forgeCoreVO.nDescID;
                    pEquipmentVO.nID = forgeCoreVO.nID;
                    pEquipmentVO.nLevel = forgeCoreVO.nLevel;
                    pEquipmentVO.showType = forgeCoreVO.nShowType;
                    // Setting m_strIcon makes EquipmentVO.strIcon return this path instead of its
                    // default equipment icon path.
                    pEquipmentVO.m_strIcon = "icon/forge/core/" + ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(item.item_info.item_id).nResID;
                }
            }
        }
        else
        {
            throw new System.Exception("art_type错误：" + pInfo.art_type);
        }
        // Both a hero and a non-null equip list are needed; otherwise isEquiped keeps its default
        // false.
        if (HeroService.GetInstance.hasHero && LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_ != null)
        {
            foreach (DBHeroEquipItem item in LoginService.Instance.loginInfo.home_user_data.hero_info.equip_list_)
            {
                if (item.art_tab == pArticleInfo.art_tab)
                {
                    isEquiped = true;
                }
            }
        }
        tabID = pArticleInfo.art_tab;
    }
}
