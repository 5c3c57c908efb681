/*
 * Menu of normal equipment module types: each button opens a BluePrintSelectView for one EquipType
 * with the special flag off, passing this menu as its preview object. The special module button
 * instead passes type 0 with the event flag on, so that list is chosen by the event flag rather
 * than a module type.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ForgeEquipSelectEquipView : MonoBehaviour
{
    public static ForgeEquipSelectEquipView Create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/forge/forgeequip/ForgeEquipSelectEquipView");
        GameObject obj = GameObject.Instantiate(prefab) as GameObject;
        ForgeEquipSelectEquipView pView = obj.GetComponent<ForgeEquipSelectEquipView>();
        return pView;
    }

    public void InitView(GameObject pPreView = null)
    {
        // The PreView component receives the object this menu was opened from.
        transform.GetComponent<PreView>().preView = pPreView;
    }

    public void OnCoreModuleClick()
    {
        BluePrintSelectView.Create().InitView((int)EquipType.ET_CORE_MODULE, false, false, gameObject);
    }

    public void OnSupportModuleClick()
    {
        BluePrintSelectView.Create().InitView((int)EquipType.ET_SUPPORT_MODULE, false, false, gameObject);
    }

    public void OnLoadModuleClick()
    {
        BluePrintSelectView.Create().InitView((int)EquipType.ET_LOAD_MODULE, false, false, gameObject);
    }

    public void OnOutput1ModuleClick()
    {
        BluePrintSelectView.Create().InitView((int)EquipType.ET_OUTPUT_MODULE1, false, false, gameObject);
    }

    public void OnOutput2ModuleClick()
    {
        BluePrintSelectView.Create().InitView((int)EquipType.ET_OUTPUT_MODULE2, false, false, gameObject);
    }

    public void OnAdditionalModuleClick()
    {
        BluePrintSelectView.Create().InitView((int)EquipType.ET_ADDITIONAL_MODULE, false, false, gameObject);
    }

    public void OnSpecialModuleClick()
    {
        // Type 0 with the event flag set lists event blueprints, whose get button opens the event
        // chest shop.
        BluePrintSelectView.Create().InitView(0, false, true, gameObject);
    }

    public void OnInfoBtnClick()
    {
        ForgeBaseInfoView.Create().InitView("ForgeEquipTypeView@Info_Title1", "ForgeEquipTypeView@Info_Desc1", false);
    }
}
