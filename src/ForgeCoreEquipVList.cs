/*
 * Creates a fresh ForgeCoreEquipRender1 for each list item: the prefab is instantiated under this
 * list's RectTransform and the item is assigned as its data.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ForgeCoreEquipVList : SimpleVList
{
	public ForgeCoreEquipVList() 
	{
	}

	protected override void onInit()
    {
        base.onInit( ) ;
        // Set after base.onInit, so any value the base sets there is overridden.
        reuseRenders = false;
    }

    protected override GameObject createRender( object pData , int nIndex = 0 )
    {
        GameObject pObj = ( GameObject )UnityEngine.Object.Instantiate( getRenderPrefab(pData ) );
        // Passing false keeps the prefab's local layout instead of its world position.
        pObj.GetComponent<RectTransform>( ).SetParent( gameObject.GetComponent<RectTransform>( ) , false ) ;
        ARender pRender = pObj.AddComponent<ForgeCoreEquipRender1>( );
        if (pRender != null) 
        {
            pRender.data = pData;
        }
        
        return pObj;
    }
}
