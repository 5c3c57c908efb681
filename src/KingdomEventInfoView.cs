/*
 * Create loads the "ui/event/KingdomEventInfoView" prefab from Resources, instantiates it with no
 * parent and returns its component. OnCloseBtnClick destroys that instance.
 */
using UnityEngine;

public class KingdomEventInfoView : MonoBehaviour 
{
    //--------------------------------------
    public static KingdomEventInfoView Create()
    {
        GameObject pPrefab = Resources.Load<GameObject>("ui/event/KingdomEventInfoView");
        GameObject pGameObject = GameObject.Instantiate(pPrefab) as GameObject;
        return pGameObject.GetComponent<KingdomEventInfoView>();
    }

    public void OnCloseBtnClick()
    {
        GameObject.Destroy(gameObject);
    }
}
