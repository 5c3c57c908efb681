/*
 * Data holders for a resource-point config row and its drop entries. BattleSourceVO builds its
 * asset paths from type and resID. DropItemVO finds its icon and name by sending its id to the
 * config proxy that its type selects.
 */
using System.Collections.Generic;

public class BattleSourceVO
{
    public int id;
    public int type;
    public int resID;
    public string name = string.Empty;
    /// <summary>
    /// Both lists start empty, so readers such as BattleSourceView.refreshDrops can read Count
    /// without a null check.
    /// </summary>
    public List<DropItemVO> dropItems = new List<DropItemVO>();
    public List<DropItemVO> dropItemsAll = new List<DropItemVO>();

    /// <summary>
    /// Type 3, for example, gives "icon/resource/3".
    /// </summary>
    public string icon
    {
        get
        {
            return "icon/resource/" + type;
        }
    }

    /// <summary>
    /// resID 2, for example, gives "battle/source/2".
    /// </summary>
    public string sprite
    {
        get
        {
            return "battle/source/" + resID;
        }
    }
}

/// <summary>
/// The type field selects which table the id refers to.
/// </summary>
public class DropItemVO
{
    public int id;
    public int type;

    public string icon
    {
        get
        {
            // Type codes: 1 items, 11 equipment, 12 to 15 the four forge tables, 16 contribution
            // with a fixed icon that ignores id, 17 alliance gifts. Any other type gives null.
            if(type == 1)
            {
                return ItemConfProxy.GetInstance.GetItemVOByID(id).strIcon;
            }
            else if(type == 11)
            {
                return EquipmentProxy.GetInstance.GetEquipmentVOByID(id).strIcon;
            }
            else if(type == 12)
            {
                return ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(id).strIcon;
            }
            else if(type == 13)
            {
                return ForgePartConfProxy.GetInstance.GetForgePartVOByID(id).strIcon;
            }
            else if(type == 14)
            {
                return ForgeMaterialConfProxy.GetInstance.GetForgeMaterialVOByID(id).strIcon;
            }
            else if(type == 15)
            {
                return ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(id).strIcon;
            }
            else if(type == 16)
            {
                return "icon/other/contribution";
            }
            else if (type == 17)
            {
                return AllianceGiftConfProxy.GetInstance.GetAllianceGiftVOByID(id).strIcon;
            }
            else
            {
                return null;
            }
        }
    }

    public string name
    {
        get
        {
            // Uses the same type dispatch as icon. Type 16 reads a localized text, and unknown
            // types show "??".
            if (type == 1)
            {
                return ItemConfProxy.GetInstance.GetItemVOByID(id).strName;
            }
            else if (type == 11)
            {
                return EquipmentProxy.GetInstance.GetEquipmentVOByID(id).strName;
            }
            else if (type == 12)
            {
                return ForgeCoreConfProxy.GetInstance.GetForgeCoreVOByID(id).strName;
            }
            else if (type == 13)
            {
                return ForgePartConfProxy.GetInstance.GetForgePartVOByID(id).strName;
            }
            else if (type == 14)
            {
                return ForgeMaterialConfProxy.GetInstance.GetForgeMaterialVOByID(id).strName;
            }
            else if (type == 15)
            {
                return ForgeJewelConfProxy.GetInstance.GetForgeJewelVOByID(id).strName;
            }
            else if (type == 16)
            {
                return LM.getText("com@contribution");
            }
            else if (type == 17)
            {
                return AllianceGiftConfProxy.GetInstance.GetAllianceGiftVOByID(id).strName;
            }
            else
            {
                return "??";
            }
        }
    }
}
