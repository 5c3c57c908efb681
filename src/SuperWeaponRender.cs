/*
 * Shows one super weapon entry, chosen by type, and opens a view for it when clicked. The entry
 * listens for ON_SW_UPDATE on SWService and marks itself dirty. The next Update then redraws its
 * name, description, icon and build status, so several events in one frame cause only one redraw.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using data;

public class SuperWeaponRender : MonoBehaviour,IPointerClickHandler
{
	public int type;
	public void OnPointerClick( PointerEventData eventData )
	{
		UseSuperWeaponView view = null;
		// Types 2 and 3 open the use view only when the finished weapon has the same type as this
		// entry; every other click opens the detail view.
		if( SWService.instance.finishedWeapon != null && SWService.instance.finishedWeapon.type == 2 && type == 2 )
		{
			view = UseSuperWeaponView.create();
			view.data = new SWAdvancedVO(type);
			
			view.GetComponent<PreView> ().preView = this.transform.root.gameObject;
		}
		else if( SWService.instance.finishedWeapon != null && SWService.instance.finishedWeapon.type == 3 && type == 3 )
		{
			view = UseSuperWeaponView.create();
			view.data = new SWAdvancedVO(type);
			view.GetComponent<PreView> ().preView = this.transform.root.gameObject;
		}
		else
		{
			SuperWeaponDetailView tview = SuperWeaponDetailView.create();
			tview.data = new SWAdvancedVO(type);
			tview.GetComponent<PreView> ().preView = this.transform.root.gameObject;
		}
	}

	void Start()
	{
		SWService.instance.addEventListener("ON_SW_UPDATE",onChange);
		_invalidate = true;
		
		
	}

	void OnDestroy()
	{
		SWService.instance.removeEventListener("ON_SW_UPDATE",onChange);
	}

	void onChange(TEvent e)
	{
		_invalidate = true;
	}
	
	bool _invalidate = false;
	void Update () 
	{
		if(_invalidate)
			refreshView();
	}
	
	void refreshView()
	{
		_invalidate = false;
		
		SWAdvancedVO vo = new SWAdvancedVO(type);
		this.GetTText("baseInfo/nameTxt").text = vo.name;
		this.GetTText("baseInfo/descTxt").text = vo.simpleDesc;
		this.GetTImage("baseInfo/icon").sprite = TResources.loadSprite(vo.icon,"png");
		
		// Building status wins over finished status when both weapons have this type; with
		// neither, the status text is cleared.
		if(SWService.instance.buildingWeapon != null && SWService.instance.buildingWeapon.type == this.type)
		{
			this.GetTText("baseInfo/statusTxt").text = LM.getText("com@buildBuilding");
			this.GetTText("baseInfo/statusTxt").color = Color.red;
		}
		else if(SWService.instance.finishedWeapon != null && SWService.instance.finishedWeapon.type == this.type)
		{
			this.GetTText("baseInfo/statusTxt").text = LM.getText("com@finished");
			this.GetTText("baseInfo/statusTxt").color = Color.green;
		}
		else
		{
			this.GetTText("baseInfo/statusTxt").text =  string.Empty;
		}
	}
}
