/*
 * Type-picker screen of the equipment forge. Create instantiates the prefab loaded from Resources
 * and returns its component, and InitView records the screen to return to. The equipment and
 * special equipment buttons each open a selection view and pass this screen's GameObject as its
 * previous view; the info button opens an info view.
 */
using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;

public class ForgeEquipTypeView : MonoBehaviour
{
	public ForgeEquipTypeView()
	{
	}

	#region ===== Public Function =====
	
	public static ForgeEquipTypeView Create()
	{
		GameObject pPrefab = Resources.Load<GameObject>("ui/forge/forgeequip/ForgeEquipTypeView");
		
		GameObject pRenderUI = Instantiate(pPrefab) as GameObject;
		
		ForgeEquipTypeView pForgeEquipTypeView = pRenderUI.GetComponent<ForgeEquipTypeView>();
		
		return pForgeEquipTypeView;
	}
	
	public void InitView(GameObject pPreView = null)
	{
		transform.GetComponent<PreView>().preView = pPreView;
	}
	
	public void OnEquipBtnClick()
	{
		ForgeEquipSelectEquipView.Create().InitView(gameObject);
	}
	
	public void OnSpecialEquipBtnClick()
	{
		ForgeEquipSelectSpecialEquipView.Create().InitView(gameObject);
	}
	
	public void OnInfoBtnClick()
	{
		ForgeBaseInfoView.Create().InitView("ForgeEquipTypeView@Info_Title", "ForgeEquipTypeView@Info_Desc", false);
	}
	#endregion
}
