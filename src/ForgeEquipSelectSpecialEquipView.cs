/*
 * Same menu as the normal equipment selection, but every button opens BluePrintSelectView with the
 * special flag on, so each module type lists special equipment. The special module button passes
 * type 0 with both the special and event flags set, and the info button shows the same texts as
 * the normal menu.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ForgeEquipSelectSpecialEquipView : MonoBehaviour
{
    public static ForgeEquipSelectSpecialEquipView Create()
    {
        GameObject prefab = Resources.Load<GameObject>("ui/forge/forgeequip/ForgeEquipSelectSpecialEquipView");
        GameObject obj = GameObject.Instantiate(prefab) as GameObject;
        ForgeEquipSelectSpecialEquipView pView = obj.GetComponent<ForgeEquipSelectSpecialEquipView>();
        return pView;
    }

    public void InitView(GameObject pPreView = null)
    {
        transform.GetComponent<PreView>().preView = pPreView;
    }

    public void OnCoreModuleClick()
    {
        // The module buttons differ only in the EquipType cast to int; the second argument true
        // selects special equipment.
        BluePrintSelectView.Create().InitView((int)EquipType.ET_CORE_MODULE, true, false, gameObject);
    }

    public void OnSupportModuleClick()
    {
        BluePrintSelectView.Create().InitView((int)EquipType.ET_SUPPORT_MODULE, true, false, gameObject);
    }

    public void OnLoadModuleClick()
    {
        BluePrintSelectView.Create().InitView((int)EquipType.ET_LOAD_MODULE, true, false, gameObject);
    }

    public void OnOutput1ModuleClick()
    {
        BluePrintSelectView.Create().InitView((int)EquipType.ET_OUTPUT_MODULE1, true, false, gameObject);
    }

    public void OnOutput2ModuleClick()
    {
        BluePrintSelectView.Create().InitView((int)EquipType.ET_OUTPUT_MODULE2, true, false, gameObject);
    }

    public void OnAdditionalModuleClick()
    {
        BluePrintSelectView.Create().InitView((int)EquipType.ET_ADDITIONAL_MODULE, true, false, gameObject);
    }

    public void OnSpecialModuleClick()
    {
        // Both flags set: special event blueprints, with the event chest shop on the get button.
        BluePrintSelectView.Create().InitView(0, true, true, gameObject);
    }

    public void OnInfoBtnClick()
    {
        ForgeBaseInfoView.Create().InitView("ForgeEquipTypeView@Info_Title1", "ForgeEquipTypeView@Info_Desc1", false);
    }
}
