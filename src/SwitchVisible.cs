/*
 * Hides and shows through the CanvasGroup instead of SetActive, so the object stays active. Hidden
 * means alpha 0, no interaction and no raycasts. If a LayoutElement is present, it also ignores
 * layout so that parent layout groups close the gap. isVisible reads alpha, and switchVisble flips
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public class SwitchVisible : MonoBehaviour
{
    bool _orgInteractable=true;

    void Start()
    {
        // Interactable is read once in Start and restored on each show, so a later direct change
        // to it is replaced by the next setVisible(true).
        _orgInteractable = GetComponent<CanvasGroup>().interactable;
    }

    public void switchVisble()
    {
        setVisible(!isVisible);
    }

    public bool isVisible
    {
        get {
            // Any alpha above zero counts as visible, including a partial fade.
            return GetComponent<CanvasGroup>().alpha == 0 ? false : true;
        }
    }

    public void setVisible(bool value)
    {
        //doc:UI 忽略布局  http://unity3d.com/cn/learn/tutorials/topics/user-interface-ui/ui
        if (value)
        {
            if (GetComponent<LayoutElement>() != null)
            {
                GetComponent<LayoutElement>().ignoreLayout = false;
            }
            GetComponent<CanvasGroup>().interactable = _orgInteractable;
            GetComponent<CanvasGroup>().alpha = 1;
            GetComponent<CanvasGroup>().blocksRaycasts = true;
        }
        else
        {
            if (GetComponent<LayoutElement>() != null)
            {
                GetComponent<LayoutElement>().ignoreLayout = true;
            }
            GetComponent<CanvasGroup>().interactable = false;
            GetComponent<CanvasGroup>().alpha = 0;
            GetComponent<CanvasGroup>().blocksRaycasts = false;
        }

    }

}
