/*
 * A popup for picking an alliance emblem with ids 1 to 12. `create` builds it from the prefab.
 * `onClose` passes the selected row's int data to `onChoosed`, marks the PreView as going back,
 * and destroys the popup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;


public class ChooseAllianceIconView : MonoBehaviour
{
    public Action<int> onChoosed;
    public ChooseAllianceIconView()
    {
    }

    public static ChooseAllianceIconView create()
    {
        GameObject pre = Resources.Load<GameObject>("ui/alliance/ChooseAllianceIconView");
        GameObject vw = Instantiate(pre) as GameObject;
        return vw.GetComponent<ChooseAllianceIconView>();
    }
    
    public void onClose()
    {
        if (onChoosed != null)
        {
            // Needs a selected row whose data is an int; the cast throws otherwise.
            int sloganID = (int)transform.Find("mask/list").GetComponent<SimpleVList>().getSelectedRender().GetComponent<ARender>().data;
            onChoosed(sloganID);
        }
        GetComponent<PreView>().isBack = true;
        Destroy(gameObject);
        // The callback is cleared after `Destroy`, which takes effect later, so it cannot fire a
        // second time.
        onChoosed = null;
    }

    void Start()
    {
        List<object> dataProvider = new List<object>();
        for (int i = 1; i <= 12; i++)
        {
            dataProvider.Add(i);
        }
        transform.Find("mask/list").GetComponent<SimpleVList>().dataProvider = dataProvider;
    }
}
