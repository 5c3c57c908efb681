/*
 * Creates the loading overlay prefab under the given parent and returns it. The returned object is
 * the caller's only handle for removing it.
 */
using UnityEngine;
using UnityEngine.UI;

//加载界面
public class ViewLoadingView : MonoBehaviour {

    public static GameObject show(Transform parent) {
        GameObject loading = Resources.Load<GameObject>("ui/ViewLoadingView");
        GameObject obj = GameObject.Instantiate(loading) as GameObject;
        // Passing false keeps the prefab's local layout instead of its world position.
        obj.transform.SetParent(parent, false);
        return obj;
    }

    
   
}
