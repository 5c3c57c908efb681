/*
 * Opens the info panel when a stronghold entry is clicked and tells it which view to show, chosen
 * from the clicked object's name.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class StrongholdRender : ARender
{
		public override void onClickRender ()
		{
				GameObject infopanel = StrongRenderInfoView.create ().gameObject;
				// Points the panel back at this render's root object.
				infopanel.GetComponent<PreView> ().preView = this.transform.root.gameObject;
				
				// GameObject.ToString gives "name (UnityEngine.GameObject)", so each case depends
				// on the exact object name. Any other name opens the panel without setting an ID,
				// so no refresh is scheduled.
				switch (this.gameObject.ToString ()) {
				case "battleInfo (UnityEngine.GameObject)":
			
						infopanel.GetComponent<StrongRenderInfoView> ().buildingRsourceID = 0;
				
						break;
				case "res4factoryInfo (UnityEngine.GameObject)":
			
			
						infopanel.GetComponent<StrongRenderInfoView> ().buildingRsourceID = 4;
						// buildingType is set after the ID in the same call, before the deferred
						// refresh runs, so the refresh sees both values.
						infopanel.GetComponent<StrongRenderInfoView> ().buildingType = 12;
						break;
				case "res5factoryInfo (UnityEngine.GameObject)":
			
			
						infopanel.GetComponent<StrongRenderInfoView> ().buildingRsourceID = 5;
						infopanel.GetComponent<StrongRenderInfoView> ().buildingType = 16;
						break;
				case "res2factoryInfo (UnityEngine.GameObject)":
			
			
						infopanel.GetComponent<StrongRenderInfoView> ().buildingRsourceID = 2;
						infopanel.GetComponent<StrongRenderInfoView> ().buildingType = 13;
						break;
				case "res1factoryInfo (UnityEngine.GameObject)":
			
			
						infopanel.GetComponent<StrongRenderInfoView> ().buildingRsourceID = 1;
						infopanel.GetComponent<StrongRenderInfoView> ().buildingType = 14;
						break;
				case "res3factoryInfo (UnityEngine.GameObject)":
			
						infopanel.GetComponent<StrongRenderInfoView> ().buildingRsourceID = 3;
						infopanel.GetComponent<StrongRenderInfoView> ().buildingType = 15;
						break;
				}
		}

	
}
