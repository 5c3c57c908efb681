/*
 * Hides the Canvas of an assigned preView object 0.085 seconds after Start. When this component is
 * destroyed, it re-enables that Canvas if isBack is true, or otherwise destroys the preView
 * object.
 */
using UnityEngine;

public class PreView : MonoBehaviour
{
    public bool isBack = false;

    [HideInInspector]
    public GameObject preView;

    void Start()
    {
        if (preView != null)
        {
            Invoke("hide",0.085f);
        }
    }

    void hide ()
    {
        if (preView != null)
        {
            preView.GetComponent<Canvas>().enabled = false;
        }
    }

    void OnDestroy()
    {
        if (preView != null)
        {
            CancelInvoke("hide");
            if (isBack)
            {
                preView.GetComponent<Canvas>().enabled = true;
            }
            else
            {
                Destroy(preView);
            }
        }
        preView = null;
    }
}
