/*
 * Destroys every view listed in the KeyManager's view order after a 0.085 s delay.
 */
using UnityEngine;
using System.Collections.Generic;

public class DestroyAllPopupViewsCommand : ACommand 
{
	public DestroyAllPopupViewsCommand ()
	{
	}
	
	public override void excute (object param = null)
	{
		GameObject keyManagerObject = GameObject.FindGameObjectWithTag("KeyManager");

		// The views are copied into a new list, so changes to viewOrders during the delay don't
		// change which views get destroyed. With no KeyManager the list stays empty.
		List<GameObject> viewList = new List<GameObject> ();

		if (keyManagerObject != null) {
			List<GameObject> list = keyManagerObject.GetComponent<KeyManager>().viewOrders;
			for (int i = 0; i < list.Count; i++) {
				viewList.Add(list[i]);
			}
		}

		DelayCall.call (destroyView, 0.085f, viewList);
	}

	private void destroyView(object param) {
		List<GameObject> viewList = param as List<GameObject>;
		for(int i = 0; i < viewList.Count; i++) {
			// Entries that are null or already destroyed are skipped.
			if(viewList[i] != null) {
				GameObject.Destroy(viewList[i]);
			}
		}
	}
}
